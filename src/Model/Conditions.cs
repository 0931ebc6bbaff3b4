namespace MyParts.Model
{
    /// <summary>
    /// Part Condition
    /// </summary>
    public enum Conditions
    {
        /// <summary>
        /// UNKNOWN has the value zero and is the default; NEW_AND_USED is a separate value and not
        /// a combination of flags.
        /// </summary>
        UNKNOWN,
        NEW,
        USED,
        NEW_AND_USED,
    }
}
