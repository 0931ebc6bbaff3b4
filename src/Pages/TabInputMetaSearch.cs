/*
 * A plain holder for a meta-search request: a command name and a part number.
 */
namespace MyParts.Pages
{
	public class TabInputMetaSearch
	{
		public const string INPUT_SEARCH_PART = "SearchPart";

		public string Command { get; set; } = null;

		public string PartNumber { get; set; } = null;

		public override string ToString()
		{
			return "Command: " + this.Command + ", PartNumber: " + this.PartNumber;
		}
	}
}
