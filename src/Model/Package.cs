using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;


namespace MyParts.Model
{

    public class Package : NotifyPropertyBase
    {

        #region *** Constants *** ///////////////////////////////////////////////////

        [NotMapped]
        [FormIgnore]
        public static readonly int DEFAULT_PACKAGE_ID = 1;

        #endregion

        #region *** Persistent Properties *** ///////////////////////////////////////

        [Key]
        [FormIgnore]
        public int PackageID { get; set; }

        [FormIgnore]
        [MaxLength(100)]
        public string NameKey { get; set; }

        [NotMapped]
        [FormRequired]
        [MaxLength(50)]
        [Filename(false)]
        [LabelTextId("LabelPackageName")]
        public string Name
        {
            get => DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME);
            set => DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value);
        }


        

        [FormIgnore]
        public string Alias { get; set; }

        [FormIgnore]
        [MaxLength(100)]
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [LabelTextId("LabelPackageDescription")]
        public string Description
        {
            get => DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION);
            set => DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value);
        }


        [Required]
        [LabelTextId("LabelPackageMounting")]
        public Mounts Mounting { get; set; }

        [Required]
        [Range(0, 5000)]
        [LabelTextId("LabelPackagePinCount")]
        public int PinCount { get; set; }

        [Range(0d, 100d)]
        [LabelTextId("LabelPackagePinPitch")]
        public double? PinPitch { get; set; }

        [FormIgnore]
        public string BodySize { get; set; }

        [NotMapped]
        [LabelTextId("LabelPackageBodySize")]
        [TooltipId("LabelPackageBodySizeTooltip")]
        public MinTypMax BodySizeObj
        {
            get => MinTypMax.Parse(BodySize, MinTypMax.DIMENSION_SEPARATOR);
            set
            {
                BodySize = value?.ToString();
                OnPropertyChanged("BodySizeObj");
            }
        }



        [MaxLength(250)]
        [LabelTextId("LabelPackageImagePath")]
        public string ImagePath { get; set; }

        [MaxLength(250)]
        [LabelTextId("LabelPackageDimensionsDrawingPath")]
        public string DimensionPath { get; set; }

        [RequiredKey]
        [LabelTextId("LabelPackageCategory")]
        public int PackageCategoryID { get; set; }

        #endregion

        #region *** Navigation Properties *** ///////////////////////////////////////

        [FormIgnore]
        public virtual PackageCategory PackageCategory { get; set; }

        [FormIgnore]
        public virtual ICollection<Part> Parts { get; set; }

        [FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } =
            new List<DbText>();

        #endregion

        #region *** Calculated Properties *** ///////////////////////////////////////

        [NotMapped]
        [FormIgnore]
        public string ComboName => Name;

        [NotMapped]
        [FormIgnore]
        public string FullImagePath => !string.IsNullOrEmpty(ImagePath) ? Path.Combine(AssetManager.AssetBaseDir, ImagePath) : null;

        [NotMapped]
        [FormIgnore]
        public string FullDimensionPath =>
            !string.IsNullOrEmpty(DimensionPath) ? Path.Combine(AssetManager.AssetBaseDir, DimensionPath) : null;

        [NotMapped]
        [FormIgnore]
        public bool IsDeletable => PackageID > DEFAULT_PACKAGE_ID;

        [NotMapped]
        [FormIgnore]
        public string PinPitchStr => PinPitch?.ToString() ?? StringUtil.STR_NULL_VALUE;

        [NotMapped]
        [LabelTextId("LabelPackagePartCount")]
        public int NoOfParts => Parts?.Count ?? 0;

        [NotMapped]
        [FormIgnore]
        public bool HasParts => Parts?.Count > 0;

        [NotMapped]
        [FormLeafType]
        [FormMinItems(0)]
        [LabelTextId("LabelPackageAlias")]
        public List<string> AliasList
        {
            get
            {
                if (string.IsNullOrEmpty(Alias))
                    return new List<string>();
                return new List<string>(StringUtil.SplitAndTrim(Alias, StringUtil.CH_COMMA));
            }
            set
            {
                if (value == null)
                {
                    Alias = null;
                }
                else
                {
                    Alias = string.Join(", ", value);
                }
            }
        }

        #endregion

        #region *** Match Methods *** ////////////////////////////////////////////////

        public bool IsMatch(string packageName)
        {
            if (string.IsNullOrWhiteSpace(packageName))
            {
                return false;
            }

            packageName = packageName.Trim();

            // Is the Part name the same?
            if (StringUtil.EqualsWithIgnoreCase(packageName, Name))
            {
                return true;
            }

            // Is the Part name the same after replacing slashes with dashes?
            string packageName1 = packageName.Replace(StringUtil.STR_SLASH, StringUtil.STR_DASH);
            if (StringUtil.EqualsWithIgnoreCase(packageName1, Name))
            {
                return true;
            }

            // Is the Part name the same after removing dashes?
            string packageName2 = packageName1.Replace(StringUtil.STR_DASH, string.Empty);
            string Name2        = Name?.Replace(StringUtil.STR_DASH, string.Empty);
            if (StringUtil.EqualsWithIgnoreCase(packageName2, Name2))
            {
                return true;
            }

            foreach (var alias in AliasList)
            {
                // Is the Name is the same as any alias?
                if (StringUtil.EqualsWithIgnoreCase(packageName, alias))
                {
                    return true;
                }

                // Is the Name is the same as any alias after replacing slashes with dashes?
                if (StringUtil.EqualsWithIgnoreCase(packageName1, alias))
                {
                    return true;
                }

                // Is the Name is the same as any alias after removing dashes?
                string alias2 = alias.Replace(StringUtil.STR_DASH, string.Empty);
                if (StringUtil.EqualsWithIgnoreCase(packageName2, alias2))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsContainsIn(string description)
        {
            if (string.IsNullOrWhiteSpace(description))
            {
                return false;
            }

            description = description.Replace(StringUtil.STR_COMMA, StringUtil.STR_SPACE).Trim();
            description = StringUtil.CH_SPACE + description + StringUtil.CH_SPACE;
            string Name_1 = StringUtil.CH_SPACE + Name + StringUtil.CH_SPACE;
            string Name_2 = StringUtil.CH_SPACE + Name + 'L' + StringUtil.CH_SPACE;

            // Is the Part name contained in the description?
            if (StringUtil.ContainsIgnoreCase(description, Name_1))
            {
                return true;
            }

            // Is the Part name following by "L" is contained in the description?
            if (StringUtil.ContainsIgnoreCase(description, Name_2))
            {
                return true;
            }

            // Is the Part name is contained in the description after replacing slashes with dashes
            string description1 = description.Replace(StringUtil.STR_SLASH, StringUtil.STR_DASH);
            if (StringUtil.ContainsIgnoreCase(description1, Name_1))
            {
                return true;
            }

            // Is the Part name following by "L" is contained in the description?
            if (StringUtil.ContainsIgnoreCase(description1, Name_2))
            {
                return true;
            }

            // Is the Name is contained in the description after removing dashes?
            string description2 = description1.Replace(StringUtil.STR_DASH, string.Empty);
            string Name2        = Name_1?.Replace(StringUtil.STR_DASH, string.Empty);
            if (StringUtil.ContainsIgnoreCase(description2, Name2))
            {
                return true;
            }

            string Name3 = StringUtil.STR_SPACE + PinCount + Name2.TrimStart();
            if (StringUtil.ContainsIgnoreCase(description2, Name3))
            {
                return true;
            }

            string Name4 = StringUtil.STR_SPACE + "PG" + Name2.TrimStart();
            if (StringUtil.ContainsIgnoreCase(description2, Name4))
            {
                return true;
            }

            foreach (var alias in AliasList)
            {
                string alias_1 = StringUtil.CH_SPACE + alias + StringUtil.CH_SPACE;
                string alias_2 = StringUtil.CH_SPACE + alias + 'L' + StringUtil.CH_SPACE;

                // Is the Name contained in the description?
                if (StringUtil.ContainsIgnoreCase(description, alias_1))
                {
                    return true;
                }

                // Is the Name following by "L" is contained in the description?
                if (StringUtil.ContainsIgnoreCase(description, alias_2))
                {
                    return true;
                }

                // Is the Name is contained in the description after replacing slashes with dashes?
                if (StringUtil.ContainsIgnoreCase(description1, alias_1))
                {
                    return true;
                }

                // Is the Name is contained in the description after removing dashes?
                string alias2 = alias_1.Replace(StringUtil.STR_DASH, string.Empty);
                if (StringUtil.ContainsIgnoreCase(description2, alias2))
                {
                    return true;
                }

                string alias3 = StringUtil.STR_SPACE + PinCount + alias2.TrimStart();
                if (StringUtil.ContainsIgnoreCase(description2, alias3))
                {
                    return true;
                }

                string alias4 = StringUtil.STR_SPACE + "PG" + alias2.TrimStart();
                if (StringUtil.ContainsIgnoreCase(description2, alias4))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }


}
