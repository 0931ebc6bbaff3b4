using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace MyParts.Model
{
    /// <summary>
    /// A parameter definition of a part category. Name and description are localized texts kept in
    /// DbTextList, not in columns of their own.
    /// </summary>
    public class PartCategoryParameter : NotifyPropertyBase
    {
        /// <summary>
        /// Shared storage format of DATE parameter values; Part parses with this pattern.
        /// </summary>
        public static readonly string DATE_PATTERN = "yyyy-MM-dd";

        [Key]
        [FormIgnore]
        public int PartCategoryParameterID { get; set; }

        /// <summary>
        /// Key in the parameter map of a part, so it should be unique within a category.
        /// </summary>
        [FormIgnore]
        [MaxLength(100)]
        /// <summary>
        /// Only used for predefined entries
        /// </summary>
        public string NameKey { get; set; }

        [NotMapped]
        [FormRequired]
        [MaxLength(100)]
        [LabelTextId("LabelPartCategoryParameterName")]
        public string Name
        {
            // Not mapped; reads and writes go through DbTextList, so the list must be loaded.
            get
            {
                return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME);
            }
            set
            {
                DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value);
            }
        }

        [NotMapped]
        [FormIgnore]
        public string NameInvariant
        {
            get
            {
                return DbTextUtil.GetInvariantDbText(DbTextList, DbColumnId.NAME);
            }
        }

        [FormIgnore]
        [MaxLength(100)]
        /// <summary>
        /// Only used for predefined entries
        /// </summary>
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [LabelTextId("LabelPartCategoryParameterDescription")]
        public string Description
        {
            get
            {
                return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION);
            }
            set
            {
                DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value);
            }
        }

        [NotMapped]
        [FormIgnore]
        public string DescriptionInvariant
        {
            get
            {
                return DbTextUtil.GetInvariantDbText(DbTextList, DbColumnId.DESCRIPTION);
            }
        }

        [Required]
        [LabelTextId("LabelPartCategoryParameterUnit")]
        public Units Unit { get; set; }

        /// <summary>
        /// Comma-separated storage of EnumValuesList.
        /// </summary>
        [FormIgnore]
        public string EnumValues { get; set; }

        // for serializing the mapped property itself
        [NotMapped]
        [FormLeafType]
        [FormMinItems(1)]
        [LabelTextId("LabelPartCategoryParameterEnumeration")]
        public List<string> EnumValuesList
        {
            // A new list comes back on every read, so changing the list in place is lost. Assign a
            // whole list to store it. Items are trimmed on read, and items containing commas split
            // into several items.
            get
            {
                if (string.IsNullOrEmpty(EnumValues))
                {
                    return new List<string>();
                }
                else
                {
                    return StringUtil.SplitAndTrim(EnumValues, StringUtil.CH_COMMA).ToList();
                }
            }

            set
            {
                // Null clears the stored values, while an empty list stores an empty string. Both
                // read back as an empty list.
                if (value != null)
                {
                    EnumValues = string.Join(StringUtil.STR_COMMA, value);
                }
                else
                {
                    EnumValues = null;
                }
            }
        }

        [MaxLength(100)]
        [LabelTextId("LabelPartCategoryParameterDefaultValue")]
        public string DefaultValue { get; set; }

        [LabelTextId("LabelPartCategoryMetaSearchParamID")]
        [TooltipId("LabelPartCategoryMetaSearchParamIDTooltip")]
        public MetaSearchParam MetaSearchParamID { get; set; }

        [Required]
        [LabelTextId("LabelPartCategoryName")]
        public int PartCategoryID { get; set; }

        [FormIgnore]
        public virtual PartCategory PartCategory { get; set; }

        [FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } = new List<DbText>();

        [Required]
        [LabelTextId("LabelPartCategoryParameterType")]
        public ParamTypes ParamType { get; set; } = ParamTypes.TEXT;
    }
}
