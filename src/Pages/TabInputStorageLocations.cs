using MyParts.Model;

namespace MyParts.Pages
{
    /// <summary>
    /// Input data for tab 'StorageLocations'.
    /// </summary>
    public class TabInputStorageLocations
    {
        /// <summary>
        /// These values are matched against Command, so renaming one changes the tab's behaviour
        /// for callers that pass the string directly.
        /// </summary>
        public const string INPUT_OPEN_ADD_STORAGE_LOCATION_DIALOG = "ShowAddStorageLocationDialog";
        public const string INPUT_SELECT_STORAGE_LOCATION = "SelectStorageLocation";
        public const string INPUT_GENERIC_FILTER_PART_NUMBER = "GenericFilterPartNumber";

        /// <summary>
        /// Command to execute. This is based on 'INPUT_' constants.
        /// </summary>
        public string Command { get; set; }
        /// <summary>
        /// Filter for Part Number. Manly used to start PARTS tab with a filter.
        /// </summary>
        public string PartFilter { get; set; }
        /// <summary>
        /// Select this storageLocation
        /// </summary>
        public int StorageLocationId { get; set; } = StorageLocation.DEFAULT_STORAGE_LOCATION_ID;

        public override string ToString()
        {
            // PartFilter is left out, so two inputs that differ only in their filter log the same
            // text.
            return "Command: " +  Command + ", StorageLocationId: " + StorageLocationId;
        }
    }
}
