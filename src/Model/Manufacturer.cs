/*
 * Manufacturer entity persisted through Entity Framework. Name and Description are not columns;
 * they are read and written through DbTextUtil against the owned DbTextList, keyed by a column id.
 * ShortName, URL and the two logo paths are plain columns. DtoAnnotations attributes steer form
 * generation: FormIgnore hides keys and navigation properties, and LabelTextId names the label
 * resource. The Gui region derives display text, absolute logo paths and the deletion and part
 * flags from stored data, and IsMatch compares a free manufacturer string against Name and
 * ShortName using rules that get looser as they go.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using MCore.Model;
using DtoAnnotations = MCore.Model.DtoAnnotations;
using MCore.Utils;

namespace MyParts.Model
{
    public class Manufacturer : NotifyPropertyBase
    {
        #region Database
        [Key]
        [DtoAnnotations.FormIgnore]
        public int ManufacturerID { get; set; }
    
        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string NameKey { get; set; }

        [NotMapped]     
        [DtoAnnotations.FormRequired]        
        [MaxLength(50)]
        [DtoAnnotations.Filename(false)]
        [DtoAnnotations.LabelTextId("LabelManufacturerName")]
        public string Name
        {
            // Name has no backing field, so every get and set goes to DbTextList with
            // DbColumnId.NAME.
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.NAME); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.NAME, value); }
        }

        [MaxLength(10)]
        [DtoAnnotations.LabelTextId("LabelManufacturerShortName")]
        public string ShortName { get; set; }
    
        [DtoAnnotations.FormIgnore]
        [MaxLength(100)]
        public string DescriptionKey { get; set; }

        [NotMapped]
        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelManufacturerDescription")]
        public string Description
        {
            get { return DbTextUtil.GetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION); }
            set { DbTextUtil.SetLocalizedDbText(DbTextList, DbColumnId.DESCRIPTION, value); }
        }

        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelManufacturerURL")]
        public string URL { get; set; }
    
        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelManufacturerLogoPath")]
        public string LogoPath { get; set; } // path is stored relative to the asset base dir.

        [MaxLength(250)]
        [DtoAnnotations.LabelTextId("LabelManufacturerICLogoPath")]
        public string ICLogoPath { get; set; } // path is stored relative to the asset base dir.

        /// <summary>
        /// Static and NotMapped, so one value is shared by all instances and is never stored;
        /// IsDeletable compares IDs against it.
        /// </summary>
        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public static readonly int DEFAULT_MANUFACTURER_ID = 1;

        [DtoAnnotations.FormIgnore]
        public virtual ICollection<Part> Parts { get; set; }

        /// <summary>
        /// Starts as an empty list so the Name and Description accessors have a collection to work
        /// on before any text exists.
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
                // Adds the short name in brackets when there is one: Name "Alpha" with ShortName
                // "AL" gives "Alpha (AL)", and an empty ShortName leaves Name alone.
                string result = Name;
                if (!string.IsNullOrEmpty(ShortName))
                    result += " (" + ShortName + ")";
                return result;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string FullLogoPath
        {
            get
            {
                // Stored paths are relative, so they are joined to AssetManager.AssetBaseDir here;
                // an empty or null LogoPath yields null rather than the bare base directory.
                if (!string.IsNullOrEmpty(LogoPath))
                    return Path.Combine(AssetManager.AssetBaseDir, LogoPath);
                return null;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public string FullICLogoPath
        {
            get
            {
                // Same rule as FullLogoPath, applied to ICLogoPath.
                if (!string.IsNullOrEmpty(ICLogoPath))
                    return Path.Combine(AssetManager.AssetBaseDir, ICLogoPath);
                return null;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool IsDeletable
        {
            get
            {
                // Only IDs above the default count as deletable: ID 1 gives false, ID 2 gives
                // true, and an unsaved entity with ID 0 also gives false.
                return ManufacturerID > DEFAULT_MANUFACTURER_ID;
            }
        }

        [DtoAnnotations.FormIgnore]
        [NotMapped]
        public bool HasParts
        {
            get
            {
                // With Parts null, the lifted comparison null > 0 is false, so a missing
                // collection reads as having no parts.
                return this.Parts?.Count > 0;
            }
        }

        [DtoAnnotations.LabelTextId("LabelManufacturerPartCount")]
        [NotMapped]
        public int NoOfParts
        {
            get
            {
                return Parts == null ? 0 : Parts.Count;
            }
        }

        public bool IsMatch(string manufacturer)
        {
            // The rules run from strict to loose and the first hit wins; an empty or null input
            // never matches.
            if (string.IsNullOrEmpty(manufacturer))
                return false;
            // Spells out the ampersand so that an input "A & B" becomes "A and B" and can match a
            // stored name written that way.
            manufacturer = manufacturer.Replace("&", "and");
            // Substring tests need the contained string to be at least five characters, so a short
            // input such as "ab" does not match every name that contains it. The next test
            // reverses the direction and checks whether the input contains the whole Name.
            if((manufacturer.Length >= 5) && StringUtil.ContainsIgnoreCase(this.Name, manufacturer))
                return true;
            if ((this.Name.Length >= 5) && StringUtil.ContainsIgnoreCase(manufacturer, this.Name))
                return true;
            if (StringUtil.EqualsWithIgnoreCase(manufacturer, this.Name))
                return true;
            // ShortName is only compared for equality, never by substring or edit distance.
            if (StringUtil.EqualsWithIgnoreCase(manufacturer, this.ShortName))
                return true;
            // Fuzzy fallback for names longer than six characters: a Damerau-Levenshtein distance
            // below 2 allows one insertion, deletion, substitution or adjacent swap. For example,
            // "Alhpaware" against Name "Alphaware" is one swap and matches.
            if((this.Name.Length > 6) && (DamerauLevenshtein.DamerauLevenshteinDistanceTo(this.Name.ToLower(), manufacturer.ToLower()) < 2))
                return true;            
            return false;
        }
        #endregion Gui
    }
}
