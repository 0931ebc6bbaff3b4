/*
 * Entity for one node of a project tree, with an optional parent, child projects, BOM entries,
 * attachments and history records. Name and Description are not columns: they are read and written
 * as localized texts in DbTextList. Unmapped properties derive display values: an image path with
 * a packaged fallback, a 200-pixel thumbnail, the creation date from history, and a combo name
 * built by walking up the parents. ID 1 marks the root project.
 */
using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Windows.Media.Imaging;

namespace MyParts.Model 
{
    public class Project : NotifyPropertyBase 
    {
        [Key]
        [FormIgnore]
        public int ProjectID { get; set; }

        [FormIgnore]
        [NotMapped]
        public static readonly int ROOT_PROJECT_ID = 1;

        [FormIgnore]
        [MaxLength(100)]
        public String NameKey { get; set; }

        [NotMapped]
        [FormRequired]
        [MaxLength(100)]
        [LabelTextId("LabelProjectName")]
        public String Name
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value); }
        }

        [FormIgnore]
        [MaxLength(100)]
        public String DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [LabelTextId("LabelProjectDescription")]
        public String Description
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value); }
        }

        [Required]
        [LabelTextId("LabelProjectIsGroup")]
        public bool IsGroup { get; set; }

        [Required]
        [LabelTextId("LabelProjectIsArchived")]
        public bool IsArchived { get; set; }

        [MaxLength(250)]
        [LabelTextId("LabelProjectImageFileName")]
        public String ProjectImageFileName { get; set; }

        [NotMapped]
        [FormIgnore]
        public String ProjectImageFullPath
        {
            get
            {
                // This packaged default image is used whenever ProjectImageFileName is null or
                // empty. Otherwise the path is built from the project's attachment subdirectory
                // and the file name.
                string fullPath = "pack://application:,,,/Images/project.png";
                if (!string.IsNullOrEmpty(ProjectImageFileName)) 
                {
                    var subdir = AssetManager.GetProjectAttachmentSubdir(this);
                    fullPath = AssetManager.GetAttachmentFullPath(AttachmentPlace.ProjectAttachment, subdir, ProjectImageFileName, false);
                }
                return fullPath;
            }
        }
        [NotMapped]
        [FormIgnore]
        public object ProjectThumbnailImage
        {
            get { 
                if (string.IsNullOrEmpty(ProjectImageFullPath))
                {
                    return null;
                }
                // Any failure to load or decode the image returns null instead of throwing, so a
                // missing or broken file simply shows no thumbnail.
                try 
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.UriSource = new Uri(ProjectImageFullPath);
                    // OnLoad reads the whole file during EndInit, so the file is not held open.
                    // IgnoreImageCache makes a replaced file at the same path show its new
                    // content, and the image is decoded 200 pixels wide.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.DecodePixelWidth = 200;
                    image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    image.EndInit();
                    // A frozen bitmap is read-only and can be used from threads other than the one
                    // that created it.
                    image.Freeze();
                    return image;
                } 
                catch (Exception) 
                {
                    return null;
                }
            }
        }

        [LabelTextId("LabelProjectNote")]
        public String Note { get; set; }

        [NotMapped]
        [FormIgnore]
        public static readonly string PROJECT_COMBO_SEPARATOR = " → ";

        [FormIgnore]
        public virtual Project ParentProject { get; set; }

        [NotMapped]
        [FormLeafType]
        [LabelTextId("LabelProjectParent")]
        public Project ParentProjectForm 
        { 
            get { return ParentProject; }
            set { ParentProject = value;}
        }

        [FormIgnore]
        public virtual ICollection<Project> ChildProjects { get; set; } // null: not fetched, empty: has no children

        /// <summary>
        /// Walks the tree depth-first, yielding each child before its own descendants. Example: A
        /// has children B and C, and B has child D, so A yields B, D, C. Any project whose
        /// ChildProjects is null contributes nothing.
        /// </summary>
        public IEnumerable<Project> DescendantProjects() 
        {
            if (ChildProjects == null) {
                yield break;
            }

            foreach (var child in ChildProjects) 
            {
                yield return child;
                foreach (var d in child.DescendantProjects()) 
                {
                    yield return d;
                }
            }
        }

        [FormIgnore]
        public virtual ICollection<ProjectBomEntry> BomEntries { get; set; }
        [FormIgnore]
        public virtual ICollection<ProjectAttachment> Attachments { get; set; }
        [FormIgnore]
        public virtual ICollection<ProjectHistory> History { get; set; }

        [NotMapped]
        [FormIgnore]
        public String CreateDate { get 
        {
            var culture = SettingsManager.Instance.GetFromLanguageCultureInfo();
            // Takes the first CREATED entry. If History is null or holds none, the
            // null-conditional chain gives null and the STR_DASH2 placeholder is returned.
            var created = History?.FirstOrDefault(h => h.EventType == ProjectHistoryEventType.CREATED)?.EventDateLocal
                .ToString(culture);
           
            return created ?? StringUtil.STR_DASH2;
        }}

        [NotMapped]
        [FormIgnore]
        public String ComboName { get {
            return GetHierarchicalName(PROJECT_COMBO_SEPARATOR);
        }}

        /// <summary>
        /// Recursively prefixes the names of all ancestors below the root, joined by the separator.
        /// Example: root(1) → Boards → Amplifier gives "Boards → Amplifier", while a project
        /// directly under the root gives only its own name. The empty check stops a separator from
        /// following an empty ancestor name.
        /// </summary>
        protected String GetHierarchicalName(string separator) 
        {
            string parentName = string.Empty;
            if (ParentProject != null && ParentProject.ProjectID != ROOT_PROJECT_ID) 
            {
                parentName = ParentProject.GetHierarchicalName(separator);
                if (!string.IsNullOrEmpty(parentName)) 
                {
                    parentName = parentName + separator;
                }        
            }
            return parentName + Name; 
        }

        #region Properties for UI binding

        /// <summary>
        /// These UI flags are plain auto-properties, so changing them raises no change
        /// notification.
        /// </summary>
        [NotMapped]
        [FormIgnore]
        public bool IsSelected {get;set;}

        [NotMapped]
        [FormIgnore]
        public bool IsExpanded {get;set;}

        /// <summary>
        /// True only for IDs above 1, so the root and any project still at ID 0 are not deletable.
        /// </summary>
        [NotMapped]
        [FormIgnore]
        public bool IsDeletable { get {  return ProjectID > ROOT_PROJECT_ID;}}
        #endregion

        /// <summary>
        /// Starts as an empty list so that Name and Description can be set on a new project before
        /// any texts are loaded.
        /// </summary>
        [FormIgnore]
        public virtual ICollection<DbText> DbTextList { get; set; } = new List<DbText>();
    }
}
