/*
 * Entity holding one text for one entity column in one language: LangCode up to 10 characters,
 * Text up to 250, and Edited marking texts written as user edits rather than imports.
 */
using System.ComponentModel.DataAnnotations;
using MCore.GuiElements.Util;
using MCore.Model.DtoAnnotations;

namespace MyParts.Model
{
    public class DbText : MCore.Model.NotifyPropertyBase
    {
        [Key]
        [FormIgnore]
        public int DbTextID { get; set; }

        [Required]
        [MaxLength(10)]
        public string LangCode { get; set; }

        [Required]
        public DbColumnId ColumnId { get; set; }

        [Required]
        [MaxLength(250)]
        public string Text { get; set; }

        [Required]
        public bool Edited { get; set; }
    }
}
