/*
 * Package category entity whose Name and Description live in the owned DbTextList and are reached
 * through DbTextUtil; Packages is the navigation to its packages. The Gui region builds a combo
 * label and decides whether the category can be deleted based on whether the default package
 * belongs to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using MCore.Model;
using DtoAnnotations = MCore.Model.DtoAnnotations;
using System.Linq;

namespace MyParts.Model
{
    public class PackageCategory : NotifyPropertyBase
    {
        /// <summary>
        /// Static and NotMapped, so the value is shared by all instances and never stored as a
        /// column.
        /// </summary>
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly int DEFAULT_PACKAGE_CATEGORY_ID = 1;

        #region Database
        [Key]
        [DtoAnnotations.FormIgnore]
        public int PackageCategoryID { get; set; }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string NameKey { get; set; }

        [NotMapped]
        [DtoAnnotations.FormRequired]
        [MaxLength(50)]
        [DtoAnnotations.LabelTextId("LabelPackageCategoryName")]
        public string Name
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value); }
        }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelPackageCategoryDescription")]
        public string Description
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value); }
        }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<Package> Packages { get; set; }

        /// <summary>
        /// Starts as an empty list so Name and Description have a collection to read and write on a
        /// new instance.
        /// </summary>
        [DtoAnnotations.FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } = new List<DbText>();
        #endregion Database

        #region Gui
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string ComboName
        {
            get
            {
                // Appends the description when present: Name "SMD" with Description "surface
                // mount" gives "SMD - surface mount", and without a description only Name is
                // shown.
                string result = Name;
                if(!string.IsNullOrEmpty(Description))
                    result += " - " + Description;
                return result;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsDeletable
        {
            get
            {
                // The category cannot be deleted while it holds the default package. A null
                // Packages collection counts as deletable.
                Package package = Packages?.FirstOrDefault(p => p.PackageID == Package.DEFAULT_PACKAGE_ID);
                if(package != null)
                    return  false;
                return true;
            }
        }
        #endregion Gui
    }
}
