/*
 * Entity for one named application setting: Name is required, at most 100 characters and unique by
 * index, while Value is an optional string with no declared length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MCore.GuiElements.Util;
using MCore.Model.DtoAnnotations;

namespace MyParts.Model
{
    public class Setting
    {
        [Key]
        [FormIgnore]
        public int SettingID { get; set; }

        [Required]
        [MaxLength(100)]
        [Index(IsUnique = true)]
        public string Name {get; set;}
        public string Value { get; set; }
    }
}
