/*
 * Entity for a file attached to a project, linked by ProjectID. It has a display name, a file name
 * and an attachment type that defaults to PDF. The static limits repeat the MaxLength values of
 * Name (50) and FileName (250) for code that checks lengths outside the attributes.
 */
using MCore.Model.DtoAnnotations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using log4net;
using MCore.Utils;

namespace MyParts.Model 
{
    public class ProjectAttachment 
    {
        [Key]
        [FormIgnore]
        [Required]
        public int ProjectAttachmentID { get; set; }

        [Required]
        [FormIgnore]
        public int ProjectID { get; set; }

        [FormIgnore]
        [NotMapped]
        public static readonly int ATT_NAME_MAX_LEN = 50;
        [FormIgnore]
        [NotMapped]
        public static readonly int ATT_FILENAME_MAX_LEN = 250;

        [Required]
        [MaxLength(50)]
        [LabelTextId("LabelPartAttachmentName")]
        public string Name { get; set; }

        [Required]
        [MaxLength(250)]
        [LabelTextId("LabelPartAttachmentFileName")]
        [Filename(false)]
        public string FileName { get; set; }

        [Required]
        [LabelTextId("LabelPartAttachmentType")]
        public AttachmentType Type { get; set; } = AttachmentType.PDF;
    }
}
