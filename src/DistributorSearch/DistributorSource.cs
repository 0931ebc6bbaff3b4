namespace MyParts.DistributorSearch
{
    public enum DistributorSource
    {
        /// <summary>
        /// The only member, so its implicit value is zero.
        /// </summary>
        LOMEX,
    }
}
