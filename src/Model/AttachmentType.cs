/*
 * Classifies attachments as PDF, image or text; UNKNOWN is the zero default.
 */
namespace MyParts.Model
{
    public enum AttachmentType
    {
        UNKNOWN,
        PDF,
        IMAGE,
        TEXT
    }
}
