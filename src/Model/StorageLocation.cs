/*
 * Storage location node in a self-referencing tree of places that hold parts, with Name and
 * Description stored in DbTextList through DbTextUtil. ParentLocation is the mapped link and is
 * hidden from forms, while ParentLocationForm exposes the same value to the form as a leaf
 * selector. GetHierarchicalName climbs parents to build a path that stops below the root location,
 * and ComboName and ExportName render that path with different separators. Two reserved IDs, for
 * the root and for the default location, govern IsRoot and IsDeletable.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using MCore.Model;
using DtoAnnotations = MCore.Model.DtoAnnotations;

namespace MyParts.Model
{
    public class StorageLocation : NotifyPropertyBase
    {
        #region Database
        [Key]
        [DtoAnnotations.FormIgnore]
        public int StorageLocationID { get; set; }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string NameKey { get; set; }

        [NotMapped]     
        [DtoAnnotations.FormRequired]
        [MaxLength(100)]
        [DtoAnnotations.LabelTextId("LabelStorageLocationName")]
        public string Name
        {
            get { return  DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value); }
        }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelStorageLocationDescription")]
        public string Description
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value); }
        }

        [DtoAnnotations.LabelTextId("LabelStorageLocationIsGroup")]
        [Required]
        public bool IsGroup{ get; set; }

        [DtoAnnotations.FormIgnore]
        public virtual StorageLocation ParentLocation { get; set; }	

        [NotMapped]
        [DtoAnnotations.FormLeafType]
        [DtoAnnotations.LabelTextId("LabelStorageLocationParent")]
        public StorageLocation ParentLocationForm { 
            // Pure pass-through, so a value chosen in a form changes ParentLocation directly.
            get { return ParentLocation; }
            set { ParentLocation = value; }
        }	

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<StorageLocation> ChildLocations { get; set; }

        public IEnumerable<StorageLocation> DescendantLocations()
        {
            // Yields nothing when ChildLocations is null; otherwise yields in pre-order, each
            // child before its own descendants.
            if (this.ChildLocations == null)
                yield break;
            foreach (var child in this.ChildLocations)
            {
                yield return child;								
                foreach (var d in child.DescendantLocations())
                    yield return d;														
            }
        }
	
        [DtoAnnotations.FormIgnore]
        public virtual ICollection<Part> Parts { get; set; }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } = new List<DbText>();
        #endregion Database

        #region Gui
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly string STORAGE_LOCATION_COMBO_SEPARATOR = " → ";

        /// <summary>
        /// Plain ASCII arrow without spaces for exports, while the combo separator uses a Unicode
        /// arrow with spaces.
        /// </summary>
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly string STORAGE_LOCATION_EXPORT_SEPARATOR = "->";

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly int ROOT_STORAGE_LOCATION_ID = 1;

        /// <summary>
        /// With the root at 1 and the default location at 2, these are the two IDs that IsDeletable
        /// protects.
        /// </summary>
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly int DEFAULT_STORAGE_LOCATION_ID = 2;

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string TreeItemPartCount
        {
            get
            {
                string result = string.Empty;
                // Groups show nothing; leaves show "(n)", where n is the direct part count, or
                // zero when Parts is null.
                if (!this.IsGroup)
                {
                    int partCount = this.Parts == null ? 0 : this.Parts.Count;
                    result += "(" + Convert.ToString(partCount) + ")";
                }
                return result;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string ComboName
        {
            get
            {
                return GetHierarchicalName(STORAGE_LOCATION_COMBO_SEPARATOR);
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string ExportName
        {
            get
            {
                return GetHierarchicalName(STORAGE_LOCATION_EXPORT_SEPARATOR);
            }
        }

        protected string GetHierarchicalName(string separator)
        {
            string parentName = string.Empty;
            // The root is excluded by its ID, not by having no parent. For Root(1) → Shelf A → Box
            // 3, Box 3 gives "Shelf A → Box 3" as ComboName and "Shelf A->Box 3" as ExportName,
            // and Shelf A gives just "Shelf A".
            if ((ParentLocation != null) && (ParentLocation.StorageLocationID != ROOT_STORAGE_LOCATION_ID))
            {
                parentName = ParentLocation.GetHierarchicalName(separator);
                if (!string.IsNullOrEmpty(parentName))
                    parentName += separator;
            }
            return parentName + Name;
        }         

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsSelected { get; set; }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsExpanded { get; set; }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsDeletable
        {
            get
            {
                // IDs 1 and 2 (root and default) and an unsaved 0 give false; ID 3 and above give
                // true.
                return StorageLocationID > DEFAULT_STORAGE_LOCATION_ID;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsRoot
        {
            get
            {
                // Decided by ID alone, whether or not ParentLocation is null.
                return StorageLocationID == ROOT_STORAGE_LOCATION_ID;
            }
        }
        #endregion Gui

    }
}
