using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.DistributorSearch;
using MyParts.MarkingCodeSearch;
using MyParts.Model;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MyParts.MetaSearch
{
    /// <summary>
    /// Meta-part search against the alltransistors site: scrapes the search result page into part
    /// descriptors, then loads parameters and datasheet links per part on demand. It has no
    /// distributor, so DistributorSourceId is NONE.
    /// </summary>
    class SearchMetaAlltransistors : IMetaPartSearch
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public MetaPartSource MetaSourceId { get; } = MetaPartSource.ALLTRANSISTORS;

        public DistributorSource DistributorSourceId { get; } = DistributorSource.NONE;

        private static readonly string CONST_BASE_URL = "https://alltransistors.com/";
        public string BaseUrl { get; } = CONST_BASE_URL;

        /// <summary>
        /// Relative hrefs and image sources on the detail and datasheet pages are resolved against
        /// this "scr/" folder, not against the site root.
        /// </summary>
        private static readonly string CONST_SCR_URL = CONST_BASE_URL + "scr/";

        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "search.php?search={0}";

        public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
        {
            Log.Debug("Alltransistor: meta part search for: " + searchString);

            List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

            // The search term is URL-encoded so spaces, slashes or ampersands in a part name
            // cannot break the query string.
            String url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            // OpenLink is only set when the caller has not already chosen one, so a link set
            // earlier in the same search is kept.
            if(progress.OpenLink == null)
            {
                progress.OpenLink = url;
            }

            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBREQUEST, url, progress, progress.Cts);
            // Cancellation is checked before the null test, so a cancelled download returns an
            // empty list instead of being reported as a failed download.
            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }

            if (htmlDoc == null)
            {
                Log.Warn("Alltransistor: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                // Returning null, unlike the empty list on cancel, tells the caller the search
                // itself failed.
                return null;
            }

            HtmlNodeCollection leaderNodes = htmlDoc.DocumentNode.SelectNodes("//ul[@class='leaders']");
            // The page is expected to hold four "leaders" lists in a fixed order (BJT, MOSFET,
            // IGBT, SCR). Fewer than four means the layout is not the one this parser knows, so
            // nothing is returned rather than misfiled parts.
            if (leaderNodes == null || leaderNodes?.Count < 4)
            {
                Log.Warn("Alltransistor: parsing of leader classes failed.");
                // Reporting WebProgress.PROGRESS_FAILED signals a parse failure to the progress
                // listener; the FailureCauses value is kept for download errors.
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            // The list index alone decides the category, so these four calls must stay aligned
            // with the page's list order.
            ParseListItem(leaderNodes[0], MetaSearchCategory.TRANSISTOR_BJT, resultList, searchString, searchMode, progress);
            ParseListItem(leaderNodes[1], MetaSearchCategory.TRANSISTOR_MOSFET, resultList, searchString, searchMode, progress);
            ParseListItem(leaderNodes[2], MetaSearchCategory.TRANSISTOR_IGBT, resultList, searchString, searchMode, progress);
            ParseListItem(leaderNodes[3], MetaSearchCategory.TRIGGER_SCR, resultList, searchString, searchMode, progress);

            return resultList;
        }

        /// <summary>
        /// Turns each list item of one category list into a MetaPartDescriptor and appends it to
        /// resultList. Items with fewer than two child nodes, such as whitespace text nodes, are
        /// skipped and not counted.
        /// </summary>
        private void ParseListItem(HtmlNode ul, MetaSearchCategory category, List<MetaPartDescriptor> resultList, String searchString, SearchMode searchMode, WebProgress progress)
        {
            foreach (HtmlNode node in ul.ChildNodes)
            {
                MetaPartDescriptor part = new MetaPartDescriptor();
                part.MetaSource = MetaSourceId;
                part.Category = category;
                switch (category)
                {
                    case MetaSearchCategory.TRANSISTOR_BJT: part.Description = "Bipolar transistor"; break;
                    case MetaSearchCategory.TRANSISTOR_MOSFET: part.Description = "Field effect transistor"; break;
                    case MetaSearchCategory.TRANSISTOR_IGBT: part.Description = "Insulated-gate bipolar transistor"; break;
                    case MetaSearchCategory.TRIGGER_SCR: part.Description = "Silicon controlled rectifier"; break;
                }

                HtmlNodeCollection liNodes = node.ChildNodes;
                if (liNodes.Count >= 2)
                {
                    // TotalRecords counts every well-formed item, including those dropped by the
                    // 100 cap or the name filter, so the caller can tell how many the site really
                    // listed.
                    progress.TotalRecords++;
                    // The cap counts the shared resultList across all four categories, so once 100
                    // parts are collected the later categories only add to TotalRecords.
                    if (resultList.Count < 100)
                    { 
                        // part.Name
                        HtmlNode nameNode = liNodes[0];
                        if (nameNode.ChildNodes.Count >= 1)
                        {
                            HtmlNode aNode = nameNode.ChildNodes[0];
                            string name = aNode.InnerHtml?.GetTrimmedUTF8();
                            // CheckPartNameMatch returns null or empty when the name does not fit
                            // the search mode; such items are skipped after they have already been
                            // counted.
                            name = MetaSearchUtil.CheckPartNameMatch(name, searchString, searchMode);
                            if(string.IsNullOrEmpty(name)) continue;

                            part.Name = name;
                            part.DetailsUrl = aNode.GetAttributeValue("href", "").GetTrimmedUTF8();

                            if (nameNode.ChildNodes.Count >= 2)
                            {
                                HtmlNode marking = nameNode.ChildNodes[1];
                                // The marking sits in a sibling node, so it is appended to the
                                // name here and split off again just below.
                                part.Name = part.Name + " " + marking.InnerHtml?.GetTrimmedUTF8();
                            }

                            // A name like "BC547 (Marking 1F)" becomes Name "BC547" and Marking
                            // "1F". The offset 8 is the length of "(Marking", and every ")" is
                            // removed from the rest.
                            if (!string.IsNullOrEmpty(part.Name) && part.Name.Contains("(Marking"))
                            {
                                int indexOf = part.Name.IndexOf("(Marking");
                                part.Marking = part.Name.Substring(indexOf + 8).Replace(")", "").Trim();
                                part.Name = part.Name.Substring(0, indexOf).Trim();
                            }
                        }

                        // part.Package
                        HtmlNode packageNode = liNodes[1];
                        if (packageNode.ChildNodes.Count >= 2)
                        {
                            // The package text is the second child of the package cell;
                            // non-breaking space entities are stripped before it is normalized.
                            string package = packageNode.ChildNodes[1].InnerHtml?.Replace("&nbsp;", "").Trim();
                            if (!string.IsNullOrEmpty(package))
                            {
                                part.Package = package;
                                // The dash is inserted first so GetPackageNameFromDescription sees
                                // the normalized form. When no name is mapped, the dashed text is
                                // kept.
                                part.Package = MarkingCodeUtil.PackageInsertDash(part.Package);
                                string packageName = MetaSearchUtil.GetPackageNameFromDescription(part.Package, part.Category);
                                if (packageName != null)
                                {
                                    part.Package = packageName;
                                }
                            }

                            if (packageNode.ChildNodes.Count >= 3)
                            {
                                HtmlNode packageImageNode = packageNode.ChildNodes[2];
                                if (packageImageNode.ChildNodes.Count >= 2)
                                {
                                    // The package image is only given as a CSS background, so the
                                    // URL is cut out of the style value "background-image:
                                    // url('...')". Any other style format goes through unchanged.
                                    string imageUrlString = packageImageNode.ChildNodes[1].GetAttributeValue("style", "")?.Replace("background-image: url('", "").Replace("')", "");
                                    if(!string.IsNullOrEmpty(imageUrlString))
                                    {
                                        part.PackageImageUrlList.Add(imageUrlString);
                                    }
                                }
                            }
                        }

                        Log.Debug("Add part: " + part);
                        resultList.Add(part);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the detail page of a part and fills in its parameters, a corrected category,
        /// datasheet links and description. Every error is logged and the part is returned with
        /// whatever was filled so far, so callers always get the same instance back.
        /// </summary>
        public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
        {
            try
            {
                HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBREQUEST, part.DetailsUrl);
                if (htmlDoc == null)
                {
                    Log.Warn("Metasearch: Cannot load details html.");
                    return part;
                }

                HtmlNode divZNode = htmlDoc.DocumentNode.SelectSingleNode("//div[@id='colLeft']//div[@class='z']");
                if (divZNode == null)
                {
                    Log.Warn("Metasearch: Z div not found.");
                    return part;
                }

                // InnerText flattens the parameter block into one line of "Label: value unit"
                // pairs. The replacements below turn section headings and repeated nbsp runs into
                // single spaces so the regexes in ParseParameters can rely on ": ?" and " ?"
                // spacing.
                string text = divZNode.InnerText;
                if (text != null)
                {
                    text = text.Replace(StringUtil.STR_LINE_FEED, StringUtil.STR_SPACE);
                    // Putting a separator before "Polarity:" keeps it from running into the text
                    // in front of it when the lines are joined.
                    text = text.Replace("Polarity:", "&nbsp;Polarity:");
                    text = text.Replace("Absolute Maximum Ratings", "&nbsp;");
                    text = text.Replace("Electrical Characteristics", "&nbsp;");
                    // Repeated three times: each pass halves a run of nbsp entities, so runs of up
                    // to eight collapse to one.
                    text = text.Replace("&nbsp;&nbsp;", "&nbsp;");
                    text = text.Replace("&nbsp;&nbsp;", "&nbsp;");
                    text = text.Replace("&nbsp;&nbsp;", "&nbsp;");
                    text = text.Replace("&nbsp;", StringUtil.STR_SPACE);
                    // The non-breaking hyphen is replaced both before and after GetTrimmedUTF8, so
                    // it becomes a plain dash whether it exists before or only after that
                    // conversion.
                    text = text.Replace('‑', StringUtil.CH_DASH);
                    text = text.GetTrimmedUTF8();
                    text = text.Replace('‑', StringUtil.CH_DASH);

                    // The search page files JFETs under the MOSFET list and triacs under the SCR
                    // list. Only the detail text tells them apart, so the category is corrected
                    // here, before ParseParameters picks its regex set by category.
                    if (part.Category == MetaSearchCategory.TRANSISTOR_MOSFET)
                    {
                        Match m = Regex.Match(text, @"Type of Transistor: ?(FET|JFET)");
                        if (m.Success)
                        {
                            part.Category = MetaSearchCategory.TRANSISTOR_JFET;
                            part.Description = "Junction Field effect transistor";
                        }
                    }
                    else if(part.Category == MetaSearchCategory.TRIGGER_SCR)
                    {
                        Match m = Regex.Match(text, @"Type: ?Triac");
                        if(m.Success)
                        {
                            part.Category = MetaSearchCategory.TRIGGER_TRIAC;
                            part.Description = "Silicon Bidirectional Thyristors";
                        }

                        // For thyristors the package from the detail text replaces the one from
                        // the search list. Unlike the search path, a null from
                        // GetPackageNameFromDescription here overwrites the package.
                        m = Regex.Match(text, @"Package: ?([A-Z0-9/\-]+)");
                        if(m.Success && m.Groups.Count == 2)
                        {
                            part.Package = m.Groups[1].Value;
                            part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Package, part.Category);
                        }
                    }

                    ParseParameters(text, part);
                }

                // The XPath starts with "//", so it searches the whole document, not only
                // divZNode.
                HtmlNodeCollection pdfNodes = divZNode.SelectNodes("//div[@class='zpdf']");
                if(pdfNodes != null)
                {
                    foreach (HtmlNode pdfNode in pdfNodes)
                    {
                        ParseDatasheets(pdfNode, part, progress);
                    }
                }
                else
                {
                    // Older page layout without "zpdf" blocks: one datasheet is reached through
                    // the anchor whose alt is "<name> datasheet". This only matches when part.Name
                    // is exactly the site's name and holds no apostrophe.
                    string xpath = "//a[@alt='" + part.Name + " datasheet']";
                    HtmlNodeCollection datasheetNodes = divZNode.SelectNodes(xpath);
                    if (datasheetNodes != null)
                    {
                        string datasheetImageUrl = null;
                        HtmlNode imgNode = datasheetNodes[0].SelectSingleNode("./img");
                        if (imgNode != null)
                        {
                            datasheetImageUrl = imgNode?.GetAttributeValue("src", null);
                            if(!string.IsNullOrEmpty(datasheetImageUrl))
                            {
                                datasheetImageUrl = CONST_SCR_URL + datasheetImageUrl;
                            }
                        }
                        progress.Report(50);
                        string datasheetUrl = CONST_SCR_URL + datasheetNodes[0].GetAttributeValue("href", "");

                        // Wait one second between page requests to the same site;
                        // LoadDatasheetLink shows the site answering "Too Many Requests".
                        await Task.Delay(1000);
                        htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBREQUEST, datasheetUrl, progress, progress.Cts);
                        if (progress.Cts.IsCancellationRequested)
                        {
                            return part;
                        }
                        string lastLink = htmlDoc?.DocumentNode?.SelectSingleNode("//iframe")?.GetAttributeValue("src", "");
                        // The iframe src is expected to begin with a 10-character prefix before
                        // the file name, so the file name is taken from offset 10 on. Shorter
                        // values are ignored.
                        if (lastLink != null && lastLink.Length > 10)
                        {
                            string fileName = lastLink?.Substring(10);
                            MetaPartDatasheet dl = new MetaPartDatasheet() { MetaSource = MetaSourceId, Name = part.Name, FileName = fileName, Link = CONST_SCR_URL + lastLink, PreviewImageUrl = datasheetImageUrl };
                            part.DatasheetLinks.Add(dl);
                        }
                    }

                    xpath = "//h4";
                    HtmlNodeCollection h4Nodes = divZNode.SelectNodes(xpath);
                    // The description is the node right after the h4 whose text is exactly
                    // "Description"; a heading with extra whitespace does not match.
                    HtmlNode descNode = h4Nodes?.FirstOrDefault(h => string.Equals(h.InnerText, "Description"));
                    if (descNode != null)
                    {
                        HtmlNode nextNode = descNode.NextSibling;
                        if (nextNode != null)
                        {
                            part.DetailsDescription = nextNode.InnerText.GetUTF8();
                        }
                    }
                }
                // Sorting by name groups datasheets of the same manufacturer and orders the
                // numbered duplicates made in ParseDatasheets.
                part.DatasheetLinks = part.DatasheetLinks.OrderBy(link => link.Name).ToList();
            }
            catch (Exception e)
            {
                Log.Warn("Cannot get part details: " + e.Message);
            }

            return part;
        }

        /// <summary>
        /// Pulls known parameters out of the flattened detail text by regex, one set per category.
        /// Each pattern captures the label as group 1 and the number as group 2; a missing label
        /// just leaves that parameter out.
        /// </summary>
        private void ParseParameters(string text, MetaPartDescriptor part)
        {
            if (string.IsNullOrEmpty(text)) return;

            switch (part.Category)
            {
                case MetaSearchCategory.TRANSISTOR_BJT:
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Material of Transistor): ?([a-zA-Z]+)", MetaSearchParam.TRANSISTOR_BJT_MATERIAL, null);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Polarity): ?([a-zA-Z]+)", MetaSearchParam.TRANSISTOR_BJT_POLARITY, null);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector Power Dissipation \(Pc\)): ?([0-9.]+) ?W", MetaSearchParam.TRANSISTOR_BJT_PD_MAX, "W");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector-Base Voltage \|Vcb\|): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_BJT_UCB, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector-Emitter Voltage \|Vce\|): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_BJT_UCE, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Emitter-Base Voltage \|Veb\|): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_BJT_UEB, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector Current \|Ic max\|): ?([0-9.]+) ?A", MetaSearchParam.TRANSISTOR_BJT_IC_MAX, "A");
                    // "[°C|℃]" is a character class that matches one character, either '°', 'C',
                    // '|' or '℃', so both "150 °C" and "150℃" are accepted.
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Max. Operating Junction Temperature \(Tj\)): ?([0-9.]+) ?[°C|℃]", MetaSearchParam.TRANSISTOR_BJT_TJ_MAX, "°C");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MIN, @"(Transition Frequency \(ft\)): ?([0-9.]+) ?MHz", MetaSearchParam.TRANSISTOR_BJT_FT, "MHz");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Collector Capacitance \(Cc\)): ?([0-9.]+) ?pF", MetaSearchParam.TRANSISTOR_BJT_COLLECTOR_CAP, "pF");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MIN, @"(Forward Current Transfer Ratio \(hFE\), MIN): ?([0-9.]+)", MetaSearchParam.TRANSISTOR_BJT_HFE, null);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Noise Figure, dB): ?([0-9.]+)", MetaSearchParam.TRANSISTOR_BJT_NOISE_FIGURE, null);
                    break;

                case MetaSearchCategory.TRANSISTOR_MOSFET:
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Type of Control Channel): ?([a-zA-Z-]+)", MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL, null, true);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Power Dissipation): ?([0-9.]+) ?W", MetaSearchParam.TRANSISTOR_MOSFET_PD_MAX, "W");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain-Source Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_MOSFET_UDS, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Gate-Source Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_MOSFET_UGS, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Gate-Threshold Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_MOSFET_UGS_THRESHOLD, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain Current): ?([0-9.]+) ?A", MetaSearchParam.TRANSISTOR_MOSFET_ID_MAX, "A");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Junction Temperature): ?([0-9.]+) ?[°C|℃]", MetaSearchParam.TRANSISTOR_MOSFET_TJ_MAX, "°C");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Total Gate Charge): ?([0-9.]+) ?nC", MetaSearchParam.TRANSISTOR_MOSFET_GATE_CHARGE, "nC");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Rise Time): ?([0-9.]+) ?nS", MetaSearchParam.TRANSISTOR_MOSFET_RISE_TIME, "nS");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Output Capacitance): ?([0-9.]+) ?pF", MetaSearchParam.TRANSISTOR_MOSFET_COSS, "pF");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain-Source On-State Resistance): ?([0-9.]+) ?Ohm", MetaSearchParam.TRANSISTOR_MOSFET_RDS_ON, "Ohm");
                    break;

                case MetaSearchCategory.TRANSISTOR_JFET:
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Type of Control Channel): ?([a-zA-Z-]+)", MetaSearchParam.TRANSISTOR_JFET_CHANNEL, null, true);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Power Dissipation): ?([0-9.]+) ?W", MetaSearchParam.TRANSISTOR_JFET_PD_MAX, "W");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain-Source Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_JFET_UDS, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Gate-Source Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_JFET_UGS, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MIN, @"(Minimum Gate-to-Source Cutoff Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_JFET_UGS_MIN_CUTOFF, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain Current): ?([0-9.]+) ?A", MetaSearchParam.TRANSISTOR_JFET_ID_MAX, "A");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Junction Temperature): ?([0-9.]+) ?[°C|℃]", MetaSearchParam.TRANSISTOR_JFET_TJ_MAX, "°C");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Output Capacitance): ?([0-9.]+) ?pF", MetaSearchParam.TRANSISTOR_JFET_COSS, "pF");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Drain-Source On-State Resistance): ?([0-9.]+) ?Ohm", MetaSearchParam.TRANSISTOR_JFET_RDS_ON, "Ohm");
                    break;

                case MetaSearchCategory.TRANSISTOR_IGBT:
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Type of IGBT Channel): ?([a-zA-Z]+)", MetaSearchParam.TRANSISTOR_IGBT_STRUCT, null);
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Power Dissipation): ?([0-9.]+) ?W", MetaSearchParam.TRANSISTOR_IGBT_PD_MAX, "W");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector-Emitter Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_IGBT_UCE, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Collector-Emitter saturation Voltage)(?:, ?typ)?: ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_IGBT_UCE_SAT, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Gate-Emitter Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_IGBT_UGE, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum G-E Threshold Voltage): ?([0-9.]+) ?V", MetaSearchParam.TRANSISTOR_IGBT_UGE_THRESHOLD, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Collector Current): ?([0-9.]+) ?A", MetaSearchParam.TRANSISTOR_IGBT_IC_MAX, "A");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum Junction Temperature): ?([0-9.]+) ?[°C|℃]", MetaSearchParam.TRANSISTOR_IGBT_TJ_MAX, "°C");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Rise Time)(?:, ?typ)?: ?([0-9.]+) ?nS", MetaSearchParam.TRANSISTOR_IGBT_RISE_TIME, "nS");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Output Capacitance)(?:, ?typ)?: ?([0-9.]+) ?pF", MetaSearchParam.TRANSISTOR_IGBT_CC, "pF");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Total Gate Charge): ?([0-9.]+) ?nC", MetaSearchParam.TRANSISTOR_IGBT_GATE_CHARGE, "nC");
                    break;

                case MetaSearchCategory.TRIGGER_SCR:
                    // The lazy "[A-Za-z0-9/\(\)]*?" skips a symbol token like "(Vdrm)" between the
                    // label and the colon. It cannot span spaces, so the symbol must be one word.
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum repetitive peak and off-state voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_SCR_UDRM, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum RMS on-state current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?A", MetaSearchParam.TRIGGER_SCR_IT_RMS, "A");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Peak on-state voltage drop) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_SCR_UT, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Triggering gate current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?mA", MetaSearchParam.TRIGGER_SCR_IGT, "mA");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Triggering gate voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_SCR_UGT, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Holding current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?mA", MetaSearchParam.TRIGGER_SCR_IH, "mA");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Critical repetitive rate of rise of on-state current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?A/µs", MetaSearchParam.TRIGGER_SCR_DIDT, "A/µs");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Critical rate of rise of off-state voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V/µs", MetaSearchParam.TRIGGER_SCR_DUDT, "V/µs");
                    break;
                case MetaSearchCategory.TRIGGER_TRIAC:
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum repetitive peak and off-state voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_TRIAC_UDRM, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Maximum RMS on-state current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?A", MetaSearchParam.TRIGGER_TRIAC_IT_RMS, "A");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Peak on-state voltage drop) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_TRIAC_UT, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Triggering gate current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?mA", MetaSearchParam.TRIGGER_TRIAC_IGT, "mA");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Triggering gate voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V", MetaSearchParam.TRIGGER_TRIAC_UGT, "V");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.TYP, @"(Holding current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?mA", MetaSearchParam.TRIGGER_TRIAC_IH, "mA");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Critical repetitive rate of rise of on-state current) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?A/µs", MetaSearchParam.TRIGGER_TRIAC_DIDT, "A/µs");
                    GetParameter(part, text, MetaPartParameter.MetaPartParameterType.MAX, @"(Critical rate of rise of off-state voltage) [A-Za-z0-9/\(\)]*?: ?([0-9.]+) ?V/µs", MetaSearchParam.TRIGGER_TRIAC_DUDT, "V/µs");
                    break;
            }
        }

        /// <summary>
        /// Adds one parameter when regexText matches with exactly two capture groups; patterns with
        /// more or fewer groups are ignored. Only the first match in the text is used.
        /// </summary>
        private void GetParameter(MetaPartDescriptor part, String parameterText, MetaPartParameter.MetaPartParameterType type, String regexText, MetaSearchParam paramId, String unit, bool removeSpace = false)
        {
            Match match = Regex.Match(parameterText, regexText);
            if (match.Success && match.Groups.Count == 3)
            {
                String description = match.Groups[1].Value;
                String value = match.Groups[2].Value;
                if (removeSpace)
                {
                    // removeSpace is meant for values that can hold spaces, such as the channel
                    // type.
                    value = value?.Replace(" ", "");
                }
                MetaPartParameter ep = new MetaPartParameter();
                ep.Id = paramId;
                ep.Description = description;
                ep.Value = value;
                ep.Unit = unit;
                ep.Type = type;
                part.Parameters.Add(ep);
            }
        }

        /// <summary>
        /// Turns the first link in one "zpdf" block into a datasheet entry and registers its
        /// manufacturer. Errors are logged so one malformed block does not stop the others.
        /// </summary>
        private void ParseDatasheets(HtmlNode div, MetaPartDescriptor part, WebProgress progress)
        {
            try
            {
                HtmlNodeCollection links = div.SelectNodes(".//a");
                if (links?.Count > 0)
                {
                    string datasheetLink = links[0].GetAttributeValue("href", "");

                    MetaPartDatasheet datasheet = ConvertDatasheetLink(datasheetLink);
                    if (datasheet != null)
                    {
                        HtmlNodeCollection imgNodes = div.SelectNodes("./p/a/img");
                        if (imgNodes?.Count > 0)
                        {
                            datasheet.PreviewImageUrl = imgNodes[0].GetAttributeValue("src", null);
                        }

                        // Entries are named after the manufacturer, so duplicates get a counter:
                        // "Vishay", "Vishay 2", "Vishay 3". The loop reruns the lookup after each
                        // rename until the name is free.
                        int index = 1;
                        string name = datasheet.Name;
                        while (part.DatasheetLinks.FirstOrDefault(dl => string.Equals(datasheet.Name, dl.Name)) != null)
                        {
                            index++;
                            datasheet.Name = name + StringUtil.CH_SPACE + index;
                        }

                        part.DatasheetLinks.Add(datasheet);
                        part.AddManufacturer(datasheet.Manufacturer);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn("Cannot parse datasheet links: " + e.Message);
            }
        }

        /// <summary>
        /// Splits a pdfviewer link into manufacturer and file name from its "url" and "title" query
        /// values. Returns null when the link does not have exactly one '?'. Link stays null until
        /// LoadDatasheetLink resolves the PDF address.
        /// </summary>
        private MetaPartDatasheet ConvertDatasheetLink(string pdfDatailsLink)
        {
            //https://www.alltransistors.com/pdfviewer.php?url=-4000-4099-http://components-global-com.s3.amazonaws.com/new_data_global/DS/DS1067.PDF&title=International_Rectifier_IRF520PBF_1067
            //https://www.alltransistors.com/pdfviewer.php?url=-4900-4999-http://components101.com/sites/default/files/component_datasheet/BC546.pdf&title=BC546_BC548_65.5KB
            //https://www.alltransistors.com/pdfviewer.php?url=-13400-13499-http://components101.com/sites/default/files/component_datasheet/BC548.pdf&title=NPN_Epitaxial_Silicon_Transistor_BC548BTF_15.4KB

            if (pdfDatailsLink?.StartsWith("//") == true)
            {
                pdfDatailsLink = "https:" + pdfDatailsLink;
            }
            string[] items = pdfDatailsLink?.Split('?');
            if (items != null && items.Length == 2)
            {
                try
                {
                    string[] parameters = items[1].Split('&');
                    // The value is expected as "url=...&title=...". A '=' or '&' inside the
                    // embedded URL shifts the parts, and a missing title throws, which the catch
                    // below turns into null.
                    string[] urlItems = parameters[0].Split('=');
                    string[] titleItems = parameters[1].Split('=');

                    string fname = urlItems[1];
                    string name = titleItems[1];
                    // The whole title with underscores as spaces is used as the manufacturer key,
                    // so only titles made of just a manufacturer name hit the special cases below.
                    string manufacturer = name?.Trim(StringUtil.CH_UNDERLINE); 

                    manufacturer = manufacturer?.Replace(StringUtil.CH_UNDERLINE, StringUtil.CH_SPACE);

                    switch (manufacturer)
                    {
                        case "international rectifier": manufacturer = "IRF"; break;
                        case "st": case "cdil": manufacturer = manufacturer.ToUpper(); break;
                        // Other names get title case, e.g. "VISHAY" becomes "Vishay". An empty
                        // name would throw in Substring and end up as a null result.
                        default: manufacturer = manufacturer?.Substring(0, 1).ToUpper() + manufacturer?.Substring(1).ToLower(); break;
                    }

                    manufacturer = MetaSearchUtil.MapManufacturerName(manufacturer);

                    return new MetaPartDatasheet()
                    {
                        MetaSource = MetaSourceId,
                        Name = manufacturer,
                        FileName = name?.Trim(StringUtil.CH_UNDERLINE) + StringUtil.CH_UNDERLINE + fname,
                        Link = null,    //url is loaded later
                        DetailsLink = pdfDatailsLink,
                        Manufacturer = manufacturer
                    };
                }
                catch (Exception e)
                {
                    Log.Warn("Cannot convert datasheet viewer link to MetaPartDatasheet:" + pdfDatailsLink + " EXC: " + e.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the direct PDF address of a datasheet entry from its viewer page. Returns true
        /// at once when Link is already set and false when there is no DetailsLink. On success the
        /// viewer page is stored as Referer for the PDF download.
        /// </summary>
        public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
        {
            try
            {
                if (linkInfo.Link != null) return true;
                if (linkInfo.DetailsLink == null) return false;

                // Cookies and Referer from the entry are sent along with the request.
                HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBREQUEST, linkInfo.DetailsLink, progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);
                if (progress.Cts.IsCancellationRequested)
                {
                    return false;
                }

                if (htmlDoc == null)
                {
                    Log.Warn("Alltransistors: Cannot load pdfPage html.");
                    return false;
                }

                // A rate-limited page still parses as HTML, so it is caught by its text and leaves
                // Link null so a later call can try again.
                if (htmlDoc?.DocumentNode?.InnerText?.Contains("Too Many Requests") == true)
                {
                    Log.Warn("Alltransistors: Too Many Requests");
                    return false;
                }

                string xpath = "//span[contains(text(), 'Open as PDF')]";
                // The address sits in the data-link attribute of the "Open as PDF" span. A missing
                // span gives null, but a span without the attribute gives "", which passes the
                // null check.
                string link = htmlDoc?.DocumentNode?.SelectSingleNode(xpath)?.GetAttributeValue("data-link", "");

                if (link == null)
                {
                    Log.Warn("Alltransistors: Cannot parse pdflink.");
                    return false;
                }

                // Protocol-relative addresses are given https so they can be downloaded directly.
                if (link.StartsWith("//"))
                {
                    link = "https:" + link;
                }

                linkInfo.Link = link;
                linkInfo.Referer = linkInfo.DetailsLink;
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot parse datasheet links: " + e.Message);
            }

            return false;
        }
    }
}
