namespace MyParts.DistributorSearch
{
    public enum DistributorSource
    {
        /// <summary>
        /// No distributor. It comes first, so it is the value (zero) of every source that leaves
        /// DistributorSourceId unset.
        /// </summary>
        NONE,
        LOMEX,
    }
}
