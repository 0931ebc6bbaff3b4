using MCore.Model.DtoAnnotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyParts.Model
{
    /// <summary>
    /// One value of a part for one parameter defined by its category, stored as text and converted
    /// by the part's ParametersMap.
    /// </summary>
    public class PartParameter
    {
        [Key]
        [Required]
        [FormIgnore]
        public int PartParameterID { get; set; }

        [MaxLength(250)]
        [LabelTextId("LabelPartParameterValue")]
        public string Value { get; set; }

        [Required]
        [LabelTextId("LabelPartParameter")]
        public int PartCategoryParameterID { get; set; }

        [FormIgnore]
        public virtual PartCategoryParameter PartCategoryParameter { get; set; }
    }
}
