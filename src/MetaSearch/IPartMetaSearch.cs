/*
 * Declares the contract for part searches that return MetaPartDescriptor lists, then fill in one
 * part's details and datasheet link in later calls, and the enum naming the meta sources.
 */
using MyParts.DistributorSearch;
using MyParts.WebScraping;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MyParts.MetaSearch
{
    /// <summary>
    /// Has no access modifier, so the interface is internal to its assembly.
    /// </summary>
    interface IMetaPartSearch
    {
        MetaPartSource MetaSourceId { get; }
        /// <summary>
        /// Holds DistributorSource.NONE, which is zero, for sources that are not distributors.
        /// </summary>
        DistributorSource DistributorSourceId { get; }
        string BaseUrl { get; }
        Task<IList<MetaPartDescriptor>> SearchPartAsync(string partName, SearchMode searchMode, WebProgress progress);
        Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress);
        Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress);
    }

    /// <summary>
    /// Search
    /// </summary>
    public enum MetaPartSource
    {
        ALLTRANSISTORS,
        ALLDATASHEET,
        DATASHEET4U,
        DATASHEETARCHIVE,
        DATASHEETHK,
        DIGCHIP,
        LCSC,
        QDATASHEET,
        TUBEDATA,
        DATASHEETCATALOG,
        SEMICONDUCTORSES,
        /// <summary>
        /// The Lomex distributor search, which also has to name a meta source.
        /// </summary>
        DISTI_LOMEX,
    }

}
