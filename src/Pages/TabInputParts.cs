/*
 * Holds the input for the parts tab: a command, a part category id that defaults to the root
 * category, and a free-text part filter, together with constant keys that name the tab's category
 * and filter inputs.
 */
using MyParts.Model;

namespace MyParts.Pages
{
    /// <summary>
    /// Input parameters of tab 'DefineParts'
    /// </summary>
    public class TabInputParts
	{
		public const string INPUT_SELECT_PART_CATEGORY = "SelectPartCategory";
		public const string INPUT_GENERIC_FILTER_PART_NUMBER = "GenericFilterPartNumber";
		public const string INPUT_FILTER_PACKAGE = "FilterPackage";
		public const string INPUT_FILTER_MANUFACTURER = "FilterManufacturer";
		public const string INPUT_FILTER_STORAGE_LOCATION = "FilterStorageLocation";
		public string Command { get; set; }
		/// <summary>
		/// Without an explicit id, the input points at the root part category.
		/// </summary>
		public int PartCategoryId { get; set; } = PartCategory.ROOT_PART_CATEGORY_ID;
		public string PartFilter { get; set; }

		/// <summary>
		/// Null Command or PartFilter values appear as empty text, because string concatenation
		/// treats null as empty.
		/// </summary>
		public override string ToString()
		{
			return "Command: " + this.Command + ", PartCategoryId: " + this.PartCategoryId + ", PartFilter: " + this.PartFilter;
		}
	}
}
