namespace MyParts.Model.Enums
{
    /// <summary>
    /// Shows where get attachment to display it in the AttachmentForm
    /// </summary>
    public enum AttachmentPlace
    {
        /// <summary>
        /// Selects the record that the AttachmentForm loads the attachment from, either a part or a
        /// project.
        /// </summary>
        PartAttachment,
        ProjectAttachment
    }
}
