/*
 * Holds a distributor-search request as a command and a part number; ToString puts both on one
 * labelled line.
 */
namespace MyParts.Pages
{
    public class TabInputDistributorSearch
    {
        public const string INPUT_SEARCH_PART = "SearchPart";

        public string Command { get; set; }
        public string PartNumber { get; set; }

        public override string ToString()
        {
            return $"Command: {Command}, PartNumber: {PartNumber}";
        }
    }
}
