namespace MyParts.Pages
{
    /// <summary>
    /// Indicates how an attachment file should be fitted to the attachments control
    /// when it was loaded first time.
    /// </summary>
    public enum AttachmentsFitMode
    {
        /// <summary>
        /// FitHeight has the value zero and is the default fit.
        /// </summary>
        FitHeight,
        FitWidth
    }
}
