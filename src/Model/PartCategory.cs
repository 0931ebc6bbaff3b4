/*
 * Part category node in a self-referencing tree. ParentCategory and ChildCategories link the
 * nodes, Parts and Parameters hang off each category, and Name and Description are kept in
 * DbTextList through DbTextUtil. DescendantCategories walks the subtree lazily and depth first,
 * while GetHierarchicalName climbs parent links to build a breadcrumb name that leaves out the
 * top-most node. The Gui region adds a tri-state check box: setting IsChecked pushes a definite
 * value down to every descendant, then each ancestor recomputes its own state from its children,
 * so the tree stays consistent in both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using MCore.Model;
using DtoAnnotations = MCore.Model.DtoAnnotations;

namespace MyParts.Model
{
    public class PartCategory : NotifyPropertyBase
    {
        #region Database
        [Key]
        [DtoAnnotations.FormIgnore]
        public int PartCategoryID { get; set; }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string NameKey { get; set; }

        [NotMapped]
        [DtoAnnotations.FormRequired]
        [MaxLength(100)]
        [DtoAnnotations.Filename(false)]
        [DtoAnnotations.LabelTextId("LabelPartCategoryName")]
        public string Name
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value); }
        }

        [NotMapped]
        [DtoAnnotations.FormIgnore]
        public string NameInvariant
        {
            // Read-only; asks DbTextUtil for the invariant text of the NAME column rather than the
            // localized one.
            get { return DbTextUtil.GetInvariantDbText(DbTextList, DbColumnId.NAME); }
        }

        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelPartCategoryDescription")]
        public string Description
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value); }
        }

        [DtoAnnotations.LabelTextId("LabelPartCategoryMetaSearchCategory")]
        [DtoAnnotations.TooltipId("LabelPartCategoryMetaSearchCategoryTooltip")]
        public MetaSearchCategory MetaSearchCategoryID { get; set; }

        [DtoAnnotations.LabelTextId("LabelPartCategoryIsGroup")]
        [Required]
        public bool IsGroup { get; set; }

        [DtoAnnotations.FormLeafType]
        [DtoAnnotations.LabelTextId("LabelPartCategoryParent")]
        public PartCategory ParentCategory { get; set; }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<PartCategory> ChildCategories { get; set; }

        public IEnumerable<PartCategory> DescendantCategories()
        {
            // Yields nothing when ChildCategories is null; otherwise yields in pre-order, each
            // child before its own descendants. A node with children B (which has child C) and D
            // yields B, C, D.
            if (this.ChildCategories == null)
                yield break;
            foreach (var child in this.ChildCategories)
            {
                yield return child;
                foreach (var d in child.DescendantCategories())
                    yield return d;
            }
        }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<PartCategoryParameter> Parameters { get; set; }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<Part> Parts { get; set; }

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } = new List<DbText>();
        #endregion Database

        #region Gui
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly int ROOT_PART_CATEGORY_ID = 1;

        /// <summary>
        /// Starts checked, so a freshly built tree shows every category selected until something
        /// changes it.
        /// </summary>
        private bool? isChecked = true;

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string TreeItemPartCount
        {
            get
            {
                string result = string.Empty;
                // Groups show no count; leaves show their direct part count in brackets, such as
                // "(3)", or "(0)" when Parts is null.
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
                return GetHierarchicalName(" → ");
            }
        }      

        protected string GetHierarchicalName(string separator)
        {
            string parentName = string.Empty;
            // The top-most ancestor is left out because recursion only happens when the parent
            // itself has a parent. For Root → Electronics → Resistors, Resistors yields
            // "Electronics → Resistors" and Electronics yields just "Electronics".
            if (ParentCategory != null)
            {
                if (ParentCategory.ParentCategory != null)
                {
                    parentName = ParentCategory.GetHierarchicalName(separator);
                    if (!string.IsNullOrEmpty(parentName))
                        parentName += separator;
                }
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
                // Only the root (ID 1) and any unsaved ID 0 give false; every higher ID is
                // deletable.
                return this.PartCategoryID > ROOT_PART_CATEGORY_ID;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool? IsChecked
        {
            get { return isChecked; }
            set { this.SetIsChecked(value, true, true); }
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Returning on an unchanged value ends the mutual recursion between SetIsChecked and
            // VerifyCheckState once the tree settles.
            if (value == this.isChecked)
                return;
            this.isChecked = value;
            // A null (mixed) state is never pushed down, because it would wipe out the children's
            // individual states. Children get updateParent false so this parent is not re-verified
            // once per child while it is itself being changed.
            if (updateChildren && this.isChecked.HasValue && this.ChildCategories != null)
            {
                foreach (var child in this.ChildCategories)
                    child.SetIsChecked(this.isChecked, true, false);
            }
            // Runs after the children are updated, so the parent sees their new states when it
            // recomputes.
            if (updateParent && this.ParentCategory != null)
                this.ParentCategory.VerifyCheckState();
            this.OnPropertyChanged("IsChecked");
        }

        private void VerifyCheckState()
        {
            if (this.ChildCategories == null)
                return;
            // The parent takes the common state of all children, or null as soon as two differ.
            // Children true, true, false give null, and an empty collection also leaves null.
            bool? state = null;
            int count = 0;
            foreach (var child in this.ChildCategories)
            {
                bool? childState = child.IsChecked;
                if (count++ == 0)
                    state = childState;
                else if (state != childState)
                {
                    state = null;
                    break;
                }
            }
            // updateChildren is false so the computed state does not overwrite the children it
            // came from; updateParent is true so the change keeps climbing toward the top.
            this.SetIsChecked(state, false, true);
        }
        #endregion Gui
    }
}
