/*
 * Defines the contract for asynchronous marking-code lookups and the enum naming their sources; a
 * search takes a code, a SearchMode and a WebProgress and returns descriptors, and datasheet links
 * load separately.
 */
using MyParts.WebScraping;
using System.Threading.Tasks;

namespace MyParts.MarkingCodeSearch
{
    public interface IMarkingCodeSearch
    {
        string BaseUrl { get; }
        MarkingCodeSource SourceId { get; }
        Task<System.Collections.Generic.IList<MarkingCodeDescriptor>> SearchMarkingCodeAsync(string markingCode, SearchMode searchMode, WebProgress progress, bool getThemAll);
        /// <summary>
        /// Loads into the given MarkingCodeDatasheet and reports success as a bool.
        /// </summary>
        Task<bool> LoadDatasheetLink(MarkingCodeDatasheet linkInfo, WebProgress progress);
    }

    /// <summary>
    /// Search
    /// </summary>
    public enum MarkingCodeSource
    {
        ALLDATASHEET,
        ALLTRANSISTORS,
        CAXAPA,
        ELECTRONICA_PT,
        HOTENDA,
        KYTELABS,
        REPAIRCOMPANION,
        SMANUALS,
        SMDMARK,
        SMDMARKINGCODES,
        TEXASINSTRUMENT,
        YOONEEDONE,
    }

}
