/*
 * Holds the application settings as one object whose properties carry label resource keys through
 * LabelTextId, and most of them also carry Required. The nine properties with backing fields send
 * every write through the base class's SetProperty. The culture name and the two sample values are
 * plain auto-properties that bypass it.
 */
using MCore.GuiElements.Common;
using MCore.Model;
using MCore.Model.DtoAnnotations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MyParts.Pages;

namespace MyParts.Model
{
    public class SettingsHolder : NotifyPropertyBase
    {
        /// <summary>
        /// Defaults to the dashboard tab id from App. The enum and bool fields below that have no
        /// initializer start at their type's default value. The row separator mode starts at Lines
        /// and the language at "en".
        /// </summary>
        private string _generalStartupPage = App.TAB_ID_DASHBOARD;
        private TabStripLocation _generalTabStripLocation;
        private AttachmentsFitMode _generalAttachmentsInitialFit;
        private bool _tableUseAlternateColors;
        private bool _tableUseHeaderSeparatorRow;
        private MDataGridBorderMode _tableBorderMode;
        private MDataGridRowSeparatorMode _tableRowSeparatorMode = MDataGridRowSeparatorMode.Lines;
        private string _regionalLanguage = "en";
        private DisplayFormatsSource _displayFormatsSource;

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsStartupPage))]
        public string GeneralStartupPage
        {
            get => _generalStartupPage;
            // The field is passed by reference so the base class can update the backing field
            // itself. Every backed property below follows the same pattern.
            set => SetProperty(ref _generalStartupPage, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsTabStripLocation))]
        public TabStripLocation GeneralTabStripLocation
        {
            get => _generalTabStripLocation;
            set => SetProperty(ref _generalTabStripLocation, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsAttachmentsInitialFit))]
        public AttachmentsFitMode GeneralAttachmentsInitialFit
        {
            get => _generalAttachmentsInitialFit;
            set => SetProperty(ref _generalAttachmentsInitialFit, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsTableUseAlternateColors))]
        public bool TableUseAlternateColors
        {
            get => _tableUseAlternateColors;
            set => SetProperty(ref _tableUseAlternateColors, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsTableUseHeaderSeparatorLine))]
        public bool TableUseHeaderSeparatorRow
        {
            get => _tableUseHeaderSeparatorRow;
            set => SetProperty(ref _tableUseHeaderSeparatorRow, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsTableBorderMode))]
        public MDataGridBorderMode TableBorderMode
        {
            get => _tableBorderMode;
            set => SetProperty(ref _tableBorderMode, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsTableRowSeparatorMode))]
        public MDataGridRowSeparatorMode TableRowSeparatorMode
        {
            get => _tableRowSeparatorMode;
            set => SetProperty(ref _tableRowSeparatorMode, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsLanguage))]
        public string RegionalLanguage
        {
            get => _regionalLanguage;
            set => SetProperty(ref _regionalLanguage, value);
        }

        [Required]
        [LabelTextId(nameof(Localization.LabelSettingsDisplayFormats))]
        public DisplayFormatsSource DisplayFormatsSource
        {
            get => _displayFormatsSource;
            set => SetProperty(ref _displayFormatsSource, value);
        }

        /// <summary>
        /// Unlike the properties above, this one and the two sample values are auto-properties.
        /// Assigning them does not go through SetProperty, and none of them carries a Required
        /// attribute. The default is the invariant culture's name.
        /// </summary>
        [LabelTextId(nameof(Localization.LabelSettingsCultureInfoName))]
        public string CultureInfoName { get; set; } = CultureInfo.InvariantCulture.Name;

        [LabelTextId(nameof(Localization.LabelSettingsSampleNumber))]
        public double SampleNumber { get; set; } = 123456.78;

        /// <summary>
        /// DateTime.Today is read when each instance is constructed, so the sample date is the
        /// local date at that moment with a zero time part.
        /// </summary>
        [LabelTextId(nameof(Localization.LabelSettingsSampleDate))]
        public DateTime SampleDate { get; set; } = DateTime.Today;
    }
}
