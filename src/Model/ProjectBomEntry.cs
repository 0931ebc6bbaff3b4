/*
 * Entity for one bill-of-materials line of a project, linked by ProjectID. It holds a component
 * name, its quantity, the designators it is placed at and a description. Every text field is
 * required and length-limited for both the database and the generated form.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using log4net;
using MCore.Model.DtoAnnotations;
using MCore.Utils;

namespace MyParts.Model 
{
    public class ProjectBomEntry
    {
        [Key]
        [FormIgnore]
        [Required]
        public int ProjectBomEntryID { get; set; }

        [Required]
        [FormIgnore]
        public int ProjectID { get; set; }

        /// <summary>
        /// The quantity must lie between 0 and 1,000,000 inclusive, and forms start it at 0.
        /// </summary>
        [Required]
        [Range(0, 1000000)]
        [Default("0")]
        [LabelTextId("LabelProjectBomEntryQuantity")]
        public int Quantity { get; set; }

        [Required]
        [MaxLength(50)]
        [LabelTextId("LabelProjectBomEntryComponentName")]
        public string Component { get; set; }

        [Required]
        [MaxLength(250)]
        [LabelTextId("LabelProjectBomEntryDesignators")]
        public string Designators { get; set; }

        [Required]
        [MaxLength(250)]
        [LabelTextId("LabelProjectBomEntryDescription")]
        public string Description { get; set; }
    }
}
