using MCore.Model.DtoAnnotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyParts.Model
{
    /// <summary>
    /// Represents attachments belonging to one electronic part like a datasheet PDF.
    /// </summary>
    public class PartAttachment
    {
        /// <summary>
        /// Kept equal to the MaxLength on Name.
        /// </summary>
        [NotMapped]
        [FormIgnore]
        public static readonly int ATT_NAME_MAX_LEN = 50;

        /// <summary>
        /// Kept equal to the MaxLength on FileName.
        /// </summary>
        [NotMapped]
        [FormIgnore]
        public static readonly int ATT_FILENAME_MAX_LEN = 250;

        [Key]
        [Required]
        [FormIgnore]
        /// <summary>
        /// The unique ID of this attachment.
        /// </summary>
        public int PartAttachmentID { get; set; }

        [Required]
        [FormIgnore]
        /// <summary>
        /// The ID of the referencing part.
        /// </summary>
        public int PartID { get; set; }

        [Required]
        [MaxLength(50)]
        [LabelTextId("LabelPartAttachmentName")]
        /// <summary>
        /// The name of the attachment.
        /// </summary>
        public string Name { get; set; }

        [Required]
        [MaxLength(250)]
        [Filename(false)]
        [LabelTextId("LabelPartAttachmentFileName")]
        /// <summary>
        /// The full file name of the attachment with extension.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Not stored in the database. It is only set while a new file still has to be copied into
        /// the attachment directory.
        /// </summary>
        [FormIgnore]
        [NotMapped]
        /// <summary>
        /// The full qualified path of the original file. Used to delegate the file copy operation to the form component.
        /// </summary>
        public string SourceFileName { get; set; }

        [Required]
        [LabelTextId("LabelPartAttachmentType")]
        public AttachmentType Type { get; set; } = AttachmentType.PDF;
    }
}
