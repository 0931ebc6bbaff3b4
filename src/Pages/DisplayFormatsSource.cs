namespace MyParts.Pages
{
    /// <summary>
    /// Source of the format settings.
    /// </summary>
    public enum DisplayFormatsSource
    {
        /// <summary>
        /// FromSelectedLanguage has the value zero and is the default source.
        /// </summary>
        FromSelectedLanguage,
        FromWindowsDefault,
        Invariant
    }
}
