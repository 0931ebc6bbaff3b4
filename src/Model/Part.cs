using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace MyParts.Model
{
    public class Part
    {
        [Key]
        [FormIgnore]
        public int PartID { get; set; }

        /// <summary>
        /// Used in the attachment subdirectory name, so it must stay valid as part of a file name.
        /// </summary>
        [Required]
        [MaxLength(50)]
        [Filename(true)]
        [LabelTextId("LabelPartName")]
        public string Name { get; set; }

        [MaxLength(100)]
        [LabelTextId("LabelPartManufacturerName")]
        public string ManufacturerPartName { get; set; }

        [MaxLength(100)]
        [LabelTextId("LabelPartMarking")]
        public string Marking { get; set; }

        [MaxLength(250)]
        [LabelTextId("LabelPartDescription")]
        public string Description { get; set; }

        [RequiredKey]
        [LabelTextId("LabelPartCategoryName")]
        public int PartCategoryID { get; set; }

        [FormIgnore]
        public virtual PartCategory PartCategory { get; set; }

        [Required]
        [LabelTextId("LabelPartManufacturer")]
        public int ManufacturerID { get; set; }

        [FormIgnore]
        public virtual Manufacturer Manufacturer { get; set; }

        [Required]
        [LabelTextId("LabelPartPackage")]
        public int PackageID { get; set; }

        [FormIgnore]
        public virtual Package Package { get; set; }

        /// <summary>
        /// Null when the package is not loaded.
        /// </summary>
        [NotMapped]
        [FormIgnore]
        /// <summary>
        /// For search purpose: the name of the associated package.
        /// </summary>
        public string PackageName => Package?.Name;

        [Required]
        [LabelTextId("LabelPartMounting")]
        public Mounts Mounting { get; set; }

        [Required]
        [LabelTextId("LabelPartStorageLocation")]
        public int StorageLocationID { get; set; }

        [FormIgnore]
        public virtual StorageLocation StorageLocation { get; set; }

        [Required]
        [Default("0")]
        [Range(0, 1000000)]
        [LabelTextId("LabelPartStockLevel")]
        public int StockLevel { get; set; }

        [Required]
        [Default("0")]
        [Range(0, 1000000)]
        [LabelTextId("LabelPartMinStockLevel")]
        public int MinStockLevel { get; set; }

        [Required]
        [LabelTextId("LabelPartCondition")]
        public Conditions Condition { get; set; }

        [MaxLength(5000)]
        [LabelTextId("LabelPartNote")]
        public string Note { get; set; }

        [FormIgnore]
        public virtual ICollection<PartParameter> Parameters { get; set; }

        /// <summary>
        /// Cached conversion result. It stays stale after changes to parameters or category until
        /// ResetParametersMap is called.
        /// </summary>
        private Dictionary<string, object> _parameterMap;

        /// <summary>
        /// Lazily creates a map of the parameter values using the associated category definitions.
        /// </summary>
        [FormIgnore]
        [NotMapped]
        public Dictionary<string, object> ParametersMap
        {
            // Keys are NameKey of the category parameters. Dictionary.Add throws when two
            // parameters of one category share a NameKey, including two null keys.
            get
            {
                if (_parameterMap == null)
                {
                    _parameterMap = new Dictionary<string, object>();

                    // Without a loaded category the map stays empty and is still cached, so a
                    // later category load needs a reset.
                    if (PartCategory != null)
                    {
                        // for each category parameter
                        foreach (PartCategoryParameter paramCategory in PartCategory.Parameters)
                        {
                            var name = paramCategory.NameKey;

                            // find associated PartParameter by its category parameter ID
                            var strVal = Parameters?.FirstOrDefault((p) => p.PartCategoryParameterID == paramCategory.PartCategoryParameterID)?.Value;

                            object val = strVal;

                            // if there is a value, convert it
                            if (strVal != null)
                            {
                                switch (paramCategory.ParamType)
                                {
                                    case ParamTypes.NUMBER:
                                        DoubleUtil.TryParseInvariant(strVal, out double dVal);
                                        val = dVal;
                                        break;

                                    case ParamTypes.MIN_MAX_RANGE:
                                        val = MinMaxRange.Parse(strVal);
                                        break;

                                    case ParamTypes.MIN_TYP_MAX:
                                        val = MinTypMax.Parse(strVal);
                                        break;

                                    case ParamTypes.BOOLEAN:
                                        bool.TryParse(strVal, out bool bVal);
                                        val = bVal;
                                        break;

                                    case ParamTypes.DATE:
                                        // Dates must match DATE_PATTERN exactly, with the current
                                        // culture as format provider.
                                        System.DateTime.TryParseExact(strVal, PartCategoryParameter.DATE_PATTERN, null, System.Globalization.DateTimeStyles.None, out System.DateTime dt);
                                        val = dt;
                                        break;

                                    case ParamTypes.DIMENSION:
                                        val = MinTypMax.Parse(strVal, MinTypMax.DIMENSION_SEPARATOR);
                                        break;
                                }
                            }
                            else
                            {
                                // parameter not set: create default values in map
                                switch (paramCategory.ParamType)
                                {
                                    case ParamTypes.ENUMERATION:
                                        val = paramCategory.DefaultValue;
                                        break;

                                    case ParamTypes.BOOLEAN:
                                        val = false;
                                        break;
                                }
                            }

                            _parameterMap.Add(name, val);
                        }
                    }
                }

                return _parameterMap;
            }
        }

        /// <summary>
        /// Resets the parameter map regarding of it is valid or not.
        /// </summary>
        public void ResetParametersMap()
        {
            _parameterMap = null;
        }

        [FormIgnore]
        public virtual ICollection<PartAttachment> Attachments { get; set; }
    }
}
