/*
 * Looks up a part marking on a vendor's web part-lookup page and turns the rows of its result
 * table into MarkingCodeDescriptor objects for the caller of SearchMarkingCodeOnlineAsync. The
 * search method builds the query URL and downloads the page with the PluginPuppeteer method. It
 * checks for cancellation, a missing document and the no-results message, then passes the table
 * rows to ParseTableItem. ParseTableItem keeps only rows whose marking cell matches the search,
 * and it maps each row's package code and pin count through the static PackageIdToNameDictionary.
 * Both methods report failures through the shared WebProgress object and return null for them,
 * while cancellation and a page with no hits give an empty list. GetPackageListForDictionary is a
 * separate routine: it fetches the vendor's package catalogue pages by category and writes JSON
 * files plus initializer text from which that dictionary can be rebuilt.
 */
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.MarkingCodeSearch
{
    // Texas Instruments 
    class SearchMarkingTexasInstrument : SearchMarkingBase
    {
        // ---- public ----
        public override string BaseUrl { get; } = CONST_BASE_URL;
        /// <summary>
        /// Every descriptor built in ParseTableItem is tagged with this value through AddSource, so
        /// results from this class can be told apart from those of other marking sources.
        /// </summary>
        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.TEXASINSTRUMENT;

        // ---- private ----
        private static readonly ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static readonly fields are initialized in textual order, so this must stay above
        /// CONST_SEARCH_URL, which concatenates it. Moved below, it would still be null at that
        /// point, and the search template would lose its base address. BaseUrl copies this value
        /// when each instance is created.
        /// </summary>
        private static readonly string CONST_BASE_URL = @"https://www.ti.com/packaging/en/docs/partlookup.tsp";
        /// <summary>
        /// The {0} placeholder receives the URL-encoded search string through string.Format in
        /// SearchMarkingCodeOnlineAsync. The template must therefore keep exactly one placeholder
        /// and no other braces, or the format call would throw or misplace the query.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "?partmarking={0}";

        //
        public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            // The raw, unencoded search string is logged, so the log line can be matched against
            // what the user typed rather than against the escaped query.
            Log.Debug("Texas: marking search for: " + searchString);

            // Starts as an empty list so the early exits for cancellation and for a page with no
            // hits return an empty result. Null is kept for download and parse failures, and
            // callers can tell the two cases apart.
            IList<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            // WebUtility.UrlEncode escapes characters that are not safe in a query and turns a
            // space into a plus sign. A search for "AB 12" is therefore sent as partmarking=AB+12,
            // and characters such as "&" cannot break the query into extra parameters.
            string url = string.Format(CONST_SEARCH_URL, System.Net.WebUtility.UrlEncode(searchString));
            // The link is only filled in when none is set yet. A value already stored on the
            // shared progress object is kept, and this search's URL is recorded only when the
            // progress object is fresh.
            if (null == progress.OpenLink)
            {
                progress.OpenLink = url;
            }

            // -----------------
            var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.PluginPuppeteer, url, progress, progress.Cts);
            // This check comes before the null test, so a download that ended because of
            // cancellation returns the empty list quietly instead of being reported as a failed
            // download.
            if (progress.Cts.IsCancellationRequested)
            {
                // The caller sees an empty list and no failure cause is reported for a cancelled
                // search.
                return resultList;
            }
            // A null document after a download that was not cancelled is treated as a download
            // failure. The cause is reported on the progress object and null is returned, which
            // the caller can tell apart from an empty list of hits.
            if (htmlDoc == null)
            {
                Log.Warn("Texas: htmlDoc is null.");
                // The cause is reported before returning, because the null return value alone does
                // not say why the search failed.
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // 検索をヒットしなかった場合は該当するものはないと判断
            var node = htmlDoc.DocumentNode;
            // Comparing with true folds the null that the null-conditional chain yields, for a
            // missing node or missing text, into false. Only a page that really contains the
            // no-results message takes this exit.
            if (true == node?.InnerText?.Contains("No search results found."))
            {
                // An empty list here means the lookup ran and found nothing. Returning before the
                // table query keeps the missing result table on such a page from being reported as
                // a parser error.
                return resultList;
            }

            // パーツ詳細のテーブルを取得する
            string dataNodeXPath = "//table[@id=\"resultstable\"]/tbody/tr";

            // HtmlAgilityPack's SelectNodes returns null, not an empty collection, when the XPath
            // matches nothing, which is why the next check compares with null. The path takes only
            // rows inside the tbody of the table whose id is resultstable.
            var htmlRows = htmlDoc.DocumentNode.SelectNodes(dataNodeXPath);
            // Reaching here means the page was neither the no-results page nor one with the
            // expected table, so the layout is taken as unknown and reported as a parser error
            // with a null result.
            if (null == htmlRows)
            {
                Log.Warn("Texas: parsing of result table failed.");
                // ParseTableItem reports the same PARSER_ERROR cause for a row that is too short.
                // From the cause alone, a caller cannot tell a missing table from a malformed row;
                // only the log warnings differ.
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return null;
            }

            // The parser's result replaces the empty list. It is null when any row had too few
            // cells, and that null is passed through to the caller after the progress update
            // below.
            resultList = ParseTableItem(htmlRows, searchString, searchMode, progress, getThemAll);

            // This runs for both a parsed list and a null parse result, so progress reaches 100
            // even after ParseTableItem has already reported a parser failure.
            progress.Report(100);

            // The value is returned as is: null after a parse failure, otherwise a list of matched
            // rows that may be empty.
            return resultList;
        }

        // 簡易的な検索結果のパース
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlAgilityPack.HtmlNodeCollection htmlRows, string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            // Collects one descriptor per row that passes the marking match. Rows that do not
            // match are left out, so the list can be empty even when the table had rows.
            List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            // Rows are handled in page order, and the result list keeps that order.
            foreach (var htmlRow in htmlRows)
            {
                // A fresh descriptor is built for each row. It is only added to the result if the
                // marking cell matches; otherwise it is dropped at the end of the iteration.
                MarkingCodeDescriptor markingCodeDescriptor = new MarkingCodeDescriptor();
                markingCodeDescriptor.AddSource(SourceId);
                // The list is cleared before the fixed manufacturer name is added. Each descriptor
                // therefore ends up with exactly that one manufacturer entry, whatever the
                // constructor or AddSource may have put there.
                markingCodeDescriptor.ManufacturerList.Clear();
                markingCodeDescriptor.ManufacturerList.Add("Texas Instruments");

                // Only direct td children of the row are selected. If the row is null or has no td
                // cells, the result is null and the count check below fails.
                var cells = htmlRow?.SelectNodes("td");
                // Comparing a nullable count with >= yields false when cells is null, so rows
                // without cells fall into the else branch. At least five cells are needed because
                // the description is read from index 4. A row with four cells makes the whole
                // method return null, which drops the rows already collected.
                if (cells?.Count >= 5)
                {
                    // Columns are read by position: part type at 0, marking at 1, orderable
                    // package text at 2 and description at 4. The cell at index 3 is not read.
                    // Only the cell count is checked, so if the page reordered its columns, wrong
                    // text would go into these fields without any failure being reported.
                    var htmlPartTypeNode = cells[0];
                    var htmlMarkingNode = cells[1];
                    var htmlOrderableNode = cells[2];
                    var htmlDescriptionNode = cells[4];

                    // マーキングコード
                    var markingCodeList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(htmlMarkingNode?.InnerHtml?.GetTrimmedUTF8()?.Replace("<br>", StringUtil.STR_LINE_FEED), searchString, searchMode, StringUtil.CH_LINE_FEED, getThemAll);
                    // On the line above, each <br> in the marking cell's inner HTML is turned into
                    // a line feed. A cell listing several markings is then split on line feeds,
                    // and each marking is tested against the search string under the given search
                    // mode and the getThemAll flag. When that helper gives null, the row is
                    // skipped without a failure report. Only rows with a non-null marking list
                    // produce a descriptor.
                    if (markingCodeList != null)
                    {
                        // The matched markings are stored on the descriptor. The part type,
                        // description and package data below are only filled in for rows that got
                        // this far.
                        markingCodeDescriptor.MergeMarkings(markingCodeList);

                        // パーツ種別
                        markingCodeDescriptor.PartType = htmlPartTypeNode?.InnerText?.GetTrimmedUTF8();

                        // The description is taken from InnerHtml rather than InnerText, unlike
                        // the part type above. Any markup left in the cell therefore reaches
                        // BeautifyDescription, which gets the trimmed text to clean up.
                        var descriptionString = htmlDescriptionNode?.InnerHtml?.GetTrimmedUTF8();
                        // A null or empty description cell adds nothing, so the descriptor does
                        // not get a blank description entry.
                        if (!string.IsNullOrEmpty(descriptionString))
                        {
                            // BeautifyDescription only receives non-empty text, and its output,
                            // not the raw cell, is what gets merged.
                            descriptionString = MarkingCodeUtil.BeautifyDescription(descriptionString);
                            // The description is wrapped in a one-item list because
                            // MergeDescriptions takes a list, like the other Merge calls on the
                            // descriptor.
                            markingCodeDescriptor.MergeDescriptions(new List<string>() { descriptionString });
                        }

                        // パッケージ
                        List<string> packageList = new List<string>();
                        // These lists are filled from the orderable cell below. They are handed to
                        // the Merge calls even when left empty, for example when the cell does not
                        // split into two parts.
                        List<int> pinCountList = new List<int>();
                        List<string> pinImageUrlList = new List<string>();
                        // The orderable cell's text is split on the bar character. The
                        // null-conditional chain yields null for a missing cell or missing text,
                        // and the next check treats that like a wrong token count.
                        string[] orderableTokens = htmlOrderableNode?.InnerText?.SplitAndTrim("|");
                        // Exactly two tokens are expected, package code then pin count. Text such
                        // as "D|8" gives "D" and "8". A cell with no bar, or with two bars, adds
                        // neither a package nor a pin count.
                        if ((null != orderableTokens) && (2 == orderableTokens.Length))
                        {
                            // The pin count token is used twice: as text in the lookup key and as
                            // a parsed number below. A zero-padded token such as "08" would
                            // therefore miss an entry stored as "X|8" in the key lookup, yet still
                            // parse to the pin count 8.
                            var packageCode = orderableTokens[0];
                            var pinCountString = orderableTokens[1];
                            // The key is rebuilt in the same "code|pins" form the dictionary uses,
                            // so one code with different pin counts maps to separate entries. For
                            // example, "DBV|3" gives "SOT-23-3" and "DBV|5" gives "SOT-23-5".
                            var mappingKey = packageCode + "|" + pinCountString;
                            // The lookup is case-sensitive under the default string comparer. When
                            // the pair is missing from the table, the bare package code is stored
                            // instead. A package added to the vendor's catalogue later still shows
                            // up, only without a family name or pin suffix.
                            if (PackageIdToNameDictionary.TryGetValue(mappingKey, out var packageName))
                            {
                                // 多すぎるので適当に変える
                                if (packageName.StartsWith("PDIP-"))
                                {
                                    // Only names that begin with "PDIP-" are shortened. "NE|16",
                                    // stored as "PDIP-16", is shown as "DIP-16", while "CDIP-14"
                                    // and "SDIP-8" keep their names because they do not start with
                                    // that prefix.
                                    packageName = packageName.Replace("PDIP-", "DIP-");
                                }
                                // Replace acts on any occurrence of the text. "LP|3", stored as
                                // "TO-92-3", becomes "TO-92", whereas two-pin "TO-92-2" entries
                                // are left as they are.
                                packageName = packageName.Replace("TO-92-3", "TO-92");
                                // The adjusted name is the only package entry for the row, so one
                                // orderable cell never yields more than one package.
                                packageList.Add(packageName);
                            }
                            else
                            {
                                // 新しいものが追加されていた場合の対応
                                packageList.Add(packageCode);
                            }
                            // The pin count is parsed from its token whether or not the dictionary
                            // lookup succeeded. An unknown package still gets a pin count when the
                            // token is a valid integer, while a token such as "8a" adds none.
                            if (Int32.TryParse(pinCountString, out var pinCount))
                            {
                                // At most one pin count is added per row, matching the single
                                // package entry.
                                pinCountList.Add(pinCount);
                            }
                        }

                        // The three Merge calls run for every matched row. They pass empty lists
                        // when the orderable cell could not be split into a code and a pin count.
                        markingCodeDescriptor.MergePackages(packageList);
                        markingCodeDescriptor.MergePinCounts(pinCountList);
                        markingCodeDescriptor.MergePackageImageUrls(pinImageUrlList);
                        // Only rows that reached this point are returned, in page order.
                        resultList.Add(markingCodeDescriptor);
                    }
                }
                else
                {
                    // This branch handles a row with fewer than five td cells, or with none at
                    // all.
                    Log.Warn("Texas: table format changed. Skip parsing.");
                    // The failure is reported here before returning. The caller still calls
                    // Report(100) afterwards and returns this method's null.
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    // Returning null here throws away the descriptors already built for earlier
                    // rows. A single short row anywhere in the table turns the whole search into a
                    // parser failure.
                    return null;
                }
            }

            // An empty list comes back when the table had rows but none matched. The caller passes
            // it on just like the no-results case.
            return resultList;
        }

        // パッケージ情報の取得
        // テキサスさんは検索結果のパッケージ情報をIDとして格納している
        // 逆引きできない。。。
        // 実際のパッケージ情報が格納された辞書が何処かにあると思うので、そちらから取得するようにする
        // 
        // 直で辞書json更新するのではなく、出力が出たらログにメッセージを出して終わることにする
        private async void GetPackageListForDictionary(WebProgress progress)
        {
            // packageIdを組み合わせキーにした、packageName|PinCountの辞書を格納するDictionary
            Dictionary<string, string> idToPackageMap = new Dictionary<string, string>();
            // category名をキーにした、packageName|PinCountの情報を抜き出す前のhtmlを格納する文字列
            Dictionary<string, string> catToJsonMap = new Dictionary<string, string>();

            // カテゴリリストの確保
            List<string> packageCategoryList = new List<string>()
            {
                "BGA", "CFP", "COF", "DIP", "DSBGA", "LGA", "LCC", "Module"
                // MEMO: NFBGAはJEDECでは定義されていない規格
                //       Texas固有のもの
                , "PGA", "QFN", "QFP", "SO", "SON", "TO", "uCSP"
            };

            // もみもみする
            int totalCnt = 0;
            // The categories are fetched one after another, and each download is awaited before
            // the next one starts. The id-to-name map and the JSON map collect results across all
            // categories and are only written out after the loop completes.
            foreach (var packageCat in packageCategoryList)
            {
                // The category name goes into the query of the package search page after URL
                // encoding, and one request is made per category.
                string url = string.Format("https://www.ti.com/packaging/docs/searchtipackages.tsp?packageName={0}", System.Net.WebUtility.UrlEncode(packageCat));

                // -----------------
                var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.PluginPuppeteer, url, progress, progress.Cts);
                // Cancellation ends the whole run at once. Because the files are written after the
                // loop, nothing is written for the categories already fetched.
                if (progress.Cts.IsCancellationRequested)
                {
                    return;
                }

                // 記載しているjsonの切り出しを行う
                // とりあえず強引でもいいので、jsonを取り出す所まで作成
                var returnString = htmlDoc?.DocumentNode?.InnerHtml;
                // A download that gives no document or no HTML also aborts the whole run rather
                // than skipping the category, so no output files are produced.
                if (returnString == null)
                {
                    return;
                }

                // var json_parsed = $.parseJSON(JSON.stringify(
                const string JSON_CAPTURE_BEGIN_STRING = "var json_parsed = $.parseJSON(JSON.stringify(";
                // }));
                const string JSON_CAPTURE_END_STRING = "}));";
                // => }

                int indexOfJsonBegin = returnString.IndexOf(JSON_CAPTURE_BEGIN_STRING);
                // The page is expected to embed its package data in a script assignment that
                // starts with this marker. Without the marker the run stops, again writing
                // nothing.
                if (indexOfJsonBegin < 0)
                {
                    return;
                }
                // Moving past the marker makes the captured text start right after the opening
                // parenthesis of stringify. The marker text is 45 characters long, so a marker
                // found at 1000 makes the capture start at 1045.
                indexOfJsonBegin = indexOfJsonBegin + JSON_CAPTURE_BEGIN_STRING.Length;
                // The end marker is searched for from the capture start. Any "}));" earlier in the
                // page is ignored, and the first one after the data is taken.
                int indexOfJsonEnd = returnString.IndexOf(JSON_CAPTURE_END_STRING, indexOfJsonBegin);
                // A page with the start marker but no end marker after it also stops the whole
                // run.
                if (indexOfJsonEnd < 0)
                {
                    return;
                }
                // The length includes one extra character, so the closing brace at the start of
                // the end marker is kept and the object is complete. With the start at 1045 and
                // "}));" at 1200, the length is 1200 - 1045 + 1 = 156, covering positions 1045
                // through 1200 and ending with the "}".
                string subString = returnString.Substring(indexOfJsonBegin, (indexOfJsonEnd - indexOfJsonBegin + 1));
                // The raw JSON text is kept per category for the debug files written after the
                // loop. The category names in the list are distinct, so no entry replaces another.
                catToJsonMap[packageCat] = subString;

                // JObject.Parse throws a JsonReaderException when the captured text is not a valid
                // JSON object, and this method does not catch it.
                JObject o = JObject.Parse(subString);
                // The package records are expected as an array under the top-level "list" property
                // of the captured object.
                var listJson = o.GetValue("list") as JArray;
                // Each category's record count is logged, and the running sum is logged as a total
                // after the loop so it can be compared with a known count.
                Log.Debug(string.Format("Category {0} contains: {1}", packageCat, listJson.Count));
                // The total counts every record, duplicates included, so it can exceed the number
                // of distinct keys that end up in the map.
                totalCnt += listJson.Count;
                // The foreach casts each element to JObject, so an array element that is not an
                // object throws InvalidCastException.
                foreach (JObject listItem in listJson)
                {
                    // The values under "dgn", "pType" and "pnC" are used as package code, package
                    // type name and pin count. The "as JValue" cast gives null when a property is
                    // missing or holds an array or object.
                    JValue idJson = listItem.GetValue("dgn") as JValue;
                    JValue nameJson = listItem.GetValue("pType") as JValue;
                    JValue pincountJson = listItem.GetValue("pnC") as JValue;

                    // The key matches the "code|pins" form that the search parser builds. With dgn
                    // "D", pType "SOIC" and pnC "8", the key is "D|8" and the value "SOIC-8", the
                    // same pair stored in PackageIdToNameDictionary. A missing field becomes an
                    // empty string in the concatenation, so a missing pin count gives "D|".
                    var mappingKey = idJson?.ToString() + "|" + pincountJson?.ToString();
                    // The value joins the type name and pin count with a hyphen, the form used by
                    // the table's values. Names are not altered here, so "PDIP-" and "TO-92-3"
                    // names are written in full and only shortened when the search parser reads
                    // them.
                    var newValue = nameJson?.ToString() + "-" + pincountJson?.ToString();
                    // The same key can appear more than once, within a category or across
                    // categories. The warning shows both the new and the existing value so the
                    // clash can be checked by hand.
                    if (idToPackageMap.ContainsKey(mappingKey))
                    {
                        // The warning is logged before the assignment below, while the earlier
                        // value is still in the map.
                        Log.Warn("Already exist: New " + mappingKey + " = " + newValue + "   --->   Map " + mappingKey + " = " + idToPackageMap[mappingKey]);
                    }
                    // Unlike Add, assignment through the indexer does not throw on a duplicate
                    // key, so the last record seen for a key wins.
                    idToPackageMap[mappingKey] = newValue;
                }
            }

            // 合計取得件数の確認
            Log.Warn(string.Format("Total count: {0} (as of 2025-10-12 the total count was 2569)", totalCnt));

            // 出力が出来たのでデバッグ的にjsonを出力してみる
            foreach (var jsonStringData in catToJsonMap)
            {
                // Each category's JSON is written to a file named after the category in the
                // current working directory. File.WriteAllText replaces any existing file of the
                // same name.
                File.WriteAllText("TexasInstrument_" + jsonStringData.Key + ".json", jsonStringData.Value);
            }

            // The using block flushes and closes the writer even if a write throws. The file is
            // created in the current working directory and replaces an existing one.
            using (StreamWriter outputFile = new StreamWriter("TexasInstrument_mapping.txt"))
            {
                // The text written is C# source for a dictionary initializer with the same name
                // and type as PackageIdToNameDictionary, so it can be pasted over that field to
                // refresh the table.
                outputFile.WriteLine(@"        public static Dictionary<string, string> PackageIdToNameDictionary = new Dictionary<string, string>()");
                outputFile.WriteLine(@"        {");
                // Entries come out in the map's enumeration order, one per line, rather than
                // several to a line as in the field below.
                foreach (var mapping in idToPackageMap)
                {
                    // In a verbatim string a doubled quote writes one quote. The key "D|8" with
                    // the value "SOIC-8" therefore produces the line { "D|8", "SOIC-8" }, indented
                    // by twelve spaces and ending in a comma.
                    outputFile.WriteLine(@"            { """ + mapping.Key + @""", """ + mapping.Value + @""" },");
                }
                // Closes the initializer, so the emitted block is a complete field declaration.
                outputFile.WriteLine(@"        };");
            }
        }

        /// <summary>
        /// Maps "code|pins" keys to display names in "family-pins" form. ParseTableItem reads it
        /// and shortens a few names before use. The collection initializer adds entries through
        /// Add, so an edit that repeats a key makes static initialization throw, and the class
        /// fails on first use. Keys compare case-sensitively. The field is public, static and not
        /// read-only, so code in the same assembly can change the shared table while searches are
        /// reading it.
        /// </summary>
        public static Dictionary<string, string> PackageIdToNameDictionary = new Dictionary<string, string>()
        {
            { "ZWQ|144", "BGA-144" }, { "ZKB|256", "BGA-256" }, { "ZJZ|176", "BGA-176" }, { "ZER|484", "BGA-484" }, { "ZEL|289", "BGA-289" },
            { "ZDP|272", "BGA-272" }, { "ZDU|376", "BGA-376" }, { "GDY|289", "BGA-289" }, { "GJZ|176", "BGA-176" }, { "GFN|256", "BGA-256" },
            { "ZWL|96", "BGA-96" }, { "ZDY|289", "BGA-289" }, { "ZEN|196", "BGA-196" }, { "GDP|272", "BGA-272" }, { "GDH|256", "BGA-256" },
            { "GDU|376", "BGA-376" }, { "ZFE|256", "BGA-256" }, { "ZEW|780", "BGA-780" }, { "ZDH|256", "BGA-256" }, { "ZEU|324", "BGA-324" },
            { "NXA|292", "BGA-292" }, { "ZVA|64", "BGA-64" }, { "NSE|208", "BGA-208" }, { "ZXF|544", "BGA-544" }, { "GDU|352", "BGA-352" },
            { "GDQ|484", "BGA-484" }, { "GKQ|896", "BGA-896" }, { "GFX|352", "BGA-352" }, { "ZXZ|632", "BGA-632" }, { "ZAK|143", "BGA-143" },
            { "GFU|560", "BGA-560" }, { "GDU|324", "BGA-324" }, { "ZDW|376", "BGA-376" }, { "GHQ|432", "BGA-432" }, { "GGE|352", "BGA-352" },
            { "ZXF|520", "BGA-520" }, { "ZXF|388", "BGA-388" }, { "ZFF|419", "BGA-419" }, { "ZXF|632", "BGA-632" }, { "GPG|672", "BGA-672" },
            { "GGD|256", "BGA-256" }, { "NWD|324", "BGA-324" }, { "ZDW|388", "BGA-388" }, { "GDQ|288", "BGA-288" }, { "ZDQ|288", "BGA-288" },
            { "GDJ|252", "BGA-252" }, { "GNP|520", "BGA-520" }, { "ZXZ|676", "BGA-676" }, { "ZDB|376", "BGA-376" }, { "ZHR|376", "BGA-376" },
            { "ZER|324", "BGA-324" }, { "ZDQ|324", "BGA-324" }, { "GDH|208", "BGA-208" }, { "ZDT|680", "BGA-680" }, { "GDQ|420", "BGA-420" },
            { "ZPG|672", "BGA-672" }, { "ZEA|196", "BGA-196" }, { "ZDH|208", "BGA-208" }, { "ZER|432", "BGA-432" }, { "ZDB|484", "BGA-484" },
            { "GFW|388", "BGA-388" }, { "ZDU|432", "BGA-432" }, { "GWM|385", "BGA-385" }, { "ZXF|676", "BGA-676" }, { "ZED|388", "BGA-388" },
            { "ZKY|388", "BGA-388" }, { "ZHR|484", "BGA-484" }, { "ZED|496", "BGA-496" }, { "ZXF|456", "BGA-456" }, { "GKN|352", "BGA-352" },
            { "ZDU|324", "BGA-324" }, { "GKQ|792", "BGA-792" }, { "GNH|480", "BGA-480" }, { "ZDQ|420", "BGA-420" }, { "GND|276", "BGA-276" },
            { "ZXZ|456", "BGA-456" }, { "ZJR|256", "BGA-256" }, { "ZDU|484", "BGA-484" }, { "GPG|432", "BGA-432" }, { "NWC|560", "BGA-560" },
            { "ZDB|288", "BGA-288" }, { "GGH|352", "BGA-352" }, { "ZXF|496", "BGA-496" }, { "ZXZ|544", "BGA-544" }, { "GND|352", "BGA-352" },
            { "GGP|352", "BGA-352" }, { "ZDB|388", "BGA-388" }, { "GJQ|256", "BGA-256" }, { "GDU|484", "BGA-484" }, { "ZPG|600", "BGA-600" },
            { "GFN|292", "BGA-292" }, { "ZDR|288", "BGA-288" }, { "ZDR|484", "BGA-484" }, { "GDW|420", "BGA-420" }, { "GDS|388", "BGA-388" },
            { "ZPC|516", "BGA-516" }, { "ZDQ|484", "BGA-484" }, { "ZDB|324", "BGA-324" }, { "ZEQ|484", "BGA-484" }, { "ZES|484", "BGA-484" },
            { "GGN|256", "BGA-256" }, { "GNP|600", "BGA-600" }, { "GGC|388", "BGA-388" }, { "ZDJ|256", "BGA-256" }, { "NSC|256", "BGA-256" },
            { "ZND|352", "BGA-352" }, { "ZED|484", "BGA-484" }, { "ZWM|385", "BGA-385" }, { "ZDU|352", "BGA-352" }, { "ZPV|289", "BGA-289" },
            { "ZDW|484", "BGA-484" }, { "GFT|352", "BGA-352" }, { "ZDW|324", "BGA-324" }, { "GGQ|432", "BGA-432" }, { "GDQ|324", "BGA-324" },
            { "ZES|324", "BGA-324" }, { "GNT|289", "BGA-289" }, { "ZJZ|160", "BGA-160" }, { "GDW|324", "BGA-324" }, { "ZPC|456", "BGA-456" },
            { "GPG|600", "BGA-600" }, { "GDW|376", "BGA-376" }, { "ZES|376", "BGA-376" }, { "GVM|289", "BGA-289" }, { "NWA|169", "BGA-169" },
            { "GDW|484", "BGA-484" }, { "ZPG|520", "BGA-520" }, { "GGR|432", "BGA-432" }, { "ZDJ|252", "BGA-252" }, { "GFM|225", "BGA-225" },
            { "NSA|16", "BGA-16" }, { "ZKB|208", "BGA-208" }, { "ZND|276", "BGA-276" }, { "GJZ|160", "BGA-160" }, { "ZDW|420", "BGA-420" },
            { "ZXZ|520", "BGA-520" }, { "GFN|316", "BGA-316" }, { "GGR|520", "BGA-520" }, { "GGS|600", "BGA-600" }, { "ZDB|420", "BGA-420" },
            { "NSB|25", "BGA-25" }, { "ZFE|208", "BGA-208" }, { "SAE|343", "BGA-343" }, { "ZPG|432", "BGA-432" }, { "GLM|352", "BGA-352" },
            { "GLW|340", "BGA-340" }, { "GKP|672", "BGA-672" }, { "GJY|256", "BGA-256" }, { "GPV|289", "BGA-289" }, { "ZEQ|580", "BGA-580" },
            { "GFN|272", "BGA-272" }, { "GEA|196", "BGA-196" }, { "ZDC|676", "BGA-676" }, { "ZPC|352", "BGA-352" }, { "GKP|520", "BGA-520" },
            { "ZER|376", "BGA-376" }, { "GHQ|520", "BGA-520" }, { "ZED|676", "BGA-676" }, { "GFV|352", "BGA-352" }, { "GPG|520", "BGA-520" },
            { "ZER|352", "BGA-352" }, { "GKZ|272", "BGA-272" }, { "GFS|313", "BGA-313" }, { "ZHR|324", "BGA-324" }, { "ZPC|388", "BGA-388" },
            { "ZDL|305", "BGA-305" }, { "ZDR|420", "BGA-420" }, { "ZWD|100", "BGA-100" }, { "ZET|256", "BGA-256" }, { "ZEV|484", "BGA-484" },
            { "GDH|252", "BGA-252" }, { "GNP|432", "BGA-432" }, { "NWB|452", "BGA-452" }, { "ZDR|324", "BGA-324" },
            { "GGT|112", "BGA MICROSTAR-112" }, { "GHK|216", "BGA MICROSTAR-216" }, { "GHH|175", "BGA MICROSTAR-175" }, { "GHK|306", "BGA MICROSTAR-306" },
            { "ZKF|114", "BGA MICROSTAR-114" }, { "ZHH|175", "BGA MICROSTAR-175" }, { "GZA|291", "BGA MICROSTAR-291" }, { "ZGW|201", "BGA MICROSTAR-201" },
            { "GGB|100", "BGA MICROSTAR-100" }, { "ZPH|181", "BGA MICROSTAR-181" }, { "GHV|181", "BGA MICROSTAR-181" }, { "GKF|114", "BGA MICROSTAR-114" },
            { "GHK|209", "BGA MICROSTAR-209" }, { "GHH|131", "BGA MICROSTAR-131" }, { "ZHC|176", "BGA MICROSTAR-176" }, { "GGW|201", "BGA MICROSTAR-201" },
            { "ZZG|289", "BGA MICROSTAR-289" }, { "ZHZ|151", "BGA MICROSTAR-151" }, { "ZGU|144", "BGA MICROSTAR-144" }, { "GZG|176", "BGA MICROSTAR-176" },
            { "ZGW|176", "BGA MICROSTAR-176" }, { "GGM|100", "BGA MICROSTAR-100" }, { "ZHC|196", "BGA MICROSTAR-196" }, { "ZPH|205", "BGA MICROSTAR-205" },
            { "GZY|285", "BGA MICROSTAR-285" }, { "ZHH|159", "BGA MICROSTAR-159" }, { "ZZA|293", "BGA MICROSTAR-293" }, { "GZG|241", "BGA MICROSTAR-241" },
            { "GPH|125", "BGA MICROSTAR-125" }, { "GJJ|163", "BGA MICROSTAR-163" }, { "ZZA|291", "BGA MICROSTAR-291" }, { "GKE|96", "BGA MICROSTAR-96" },
            { "ZGW|240", "BGA MICROSTAR-240" }, { "ZHK|257", "BGA MICROSTAR-257" }, { "GZZ|201", "BGA MICROSTAR-201" }, { "ZZZ|201", "BGA MICROSTAR-201" },
            { "ZHK|288", "BGA MICROSTAR-288" }, { "GHK|288", "BGA MICROSTAR-288" }, { "GGW|240", "BGA MICROSTAR-240" }, { "GZA|257", "BGA MICROSTAR-257" },
            { "GGM|80", "BGA MICROSTAR-80" }, { "ZGV|64", "BGA MICROSTAR-64" }, { "GPH|241", "BGA MICROSTAR-241" }, { "GGV|63", "BGA MICROSTAR-63" },
            { "GGU|144", "BGA MICROSTAR-144" }, { "ZZG|254", "BGA MICROSTAR-254" }, { "GGB|144", "BGA MICROSTAR-144" }, { "GHJ|201", "BGA MICROSTAR-201" },
            { "GHG|209", "BGA MICROSTAR-209" }, { "GZG|254", "BGA MICROSTAR-254" }, { "ZPH|125", "BGA MICROSTAR-125" }, { "GHC|176", "BGA MICROSTAR-176" },
            { "GFZ|62", "BGA MICROSTAR-62" }, { "GHA|256", "BGA MICROSTAR-256" }, { "ZKE|96", "BGA MICROSTAR-96" }, { "GGT|100", "BGA MICROSTAR-100" },
            { "GZG|257", "BGA MICROSTAR-257" }, { "GPH|173", "BGA MICROSTAR-173" }, { "GHC|196", "BGA MICROSTAR-196" }, { "ZHK|209", "BGA MICROSTAR-209" },
            { "GGW|176", "BGA MICROSTAR-176" }, { "GHB|79", "BGA MICROSTAR-79" }, { "GGU|169", "BGA MICROSTAR-169" }, { "ZHC|175", "BGA MICROSTAR-175" },
            { "GJJ|167", "BGA MICROSTAR-167" }, { "ZGW|208", "BGA MICROSTAR-208" }, { "GHK|257", "BGA MICROSTAR-257" }, { "ZHH|179", "BGA MICROSTAR-179" },
            { "GPH|205", "BGA MICROSTAR-205" }, { "GGW|208", "BGA MICROSTAR-208" }, { "GHH|179", "BGA MICROSTAR-179" }, { "GGF|100", "BGA MICROSTAR-100" },
            { "ZZG|241", "BGA MICROSTAR-241" }, { "GZA|293", "BGA MICROSTAR-293" }, { "ZGU|169", "BGA MICROSTAR-169" }, { "ZHK|216", "BGA MICROSTAR-216" },
            { "GHB|64", "BGA MICROSTAR-64" }, { "GGB|128", "BGA MICROSTAR-128" }, { "ZHH|157", "BGA MICROSTAR-157" }, { "GJJ|84", "BGA MICROSTAR-84" },
            { "GGV|64", "BGA MICROSTAR-64" }, { "GJG|209", "BGA MICROSTAR-209" }, { "GJG|257", "BGA MICROSTAR-257" }, { "GJJ|124", "BGA MICROSTAR-124" },
            { "GKV|257", "BGA MICROSTAR-257" }, { "ZHK|306", "BGA MICROSTAR-306" }, { "GZY|256", "BGA MICROSTAR-256" }, { "GZG|289", "BGA MICROSTAR-289" },
            { "ZGM|100", "BGA MICROSTAR-100" }, { "GGF|144", "BGA MICROSTAR-144" }, { "GPH|181", "BGA MICROSTAR-181" }, { "ZZA|257", "BGA MICROSTAR-257" },
            { "ZPH|241", "BGA MICROSTAR-241" }, { "ZPH|173", "BGA MICROSTAR-173" }, { "GHZ|151", "BGA MICROSTAR-151" }, { "ZHH|144", "BGA MICROSTAR-144" },
            { "ZQE|80", "BGA MICROSTAR JUNIOR-80" }, { "ZRC|98", "BGA MICROSTAR JUNIOR-98" }, { "ZRQ|36", "BGA MICROSTAR JUNIOR-36" }, { "ZXY|20", "BGA MICROSTAR JUNIOR-20" },
            { "ZRB|157", "BGA MICROSTAR JUNIOR-157" }, { "ZQW|113", "BGA MICROSTAR JUNIOR-113" }, { "ZQZ|120", "BGA MICROSTAR JUNIOR-120" }, { "GQS|24", "BGA MICROSTAR JUNIOR-24" },
            { "GRE|63", "BGA MICROSTAR JUNIOR-63" }, { "GQL|52", "BGA MICROSTAR JUNIOR-52" }, { "ZQZ|96", "BGA MICROSTAR JUNIOR-96" }, { "GRD|54", "BGA MICROSTAR JUNIOR-54" },
            { "ZQW|143", "BGA MICROSTAR JUNIOR-143" }, { "GQE|64", "BGA MICROSTAR JUNIOR-64" }, { "ZRE|63", "BGA MICROSTAR JUNIOR-63" }, { "GQZ|100", "BGA MICROSTAR JUNIOR-100" },
            { "ZQE|64", "BGA MICROSTAR JUNIOR-64" }, { "ZQZ|100", "BGA MICROSTAR JUNIOR-100" }, { "GRG|83", "BGA MICROSTAR JUNIOR-83" }, { "GXY|20", "BGA MICROSTAR JUNIOR-20" },
            { "ZSP|120", "BGA MICROSTAR JUNIOR-120" }, { "ZRL|96", "BGA MICROSTAR JUNIOR-96" }, { "ZQE|67", "BGA MICROSTAR JUNIOR-67" }, { "GQZ|96", "BGA MICROSTAR JUNIOR-96" },
            { "GQW|109", "BGA MICROSTAR JUNIOR-109" }, { "ZQL|52", "BGA MICROSTAR JUNIOR-52" }, { "ZQN|20", "BGA MICROSTAR JUNIOR-20" }, { "GQZ|120", "BGA MICROSTAR JUNIOR-120" },
            { "GRF|195", "BGA MICROSTAR JUNIOR-195" }, { "ZQZ|72", "BGA MICROSTAR JUNIOR-72" }, { "GQC|48", "BGA MICROSTAR JUNIOR-48" }, { "GQW|143", "BGA MICROSTAR JUNIOR-143" },
            { "ZRD|54", "BGA MICROSTAR JUNIOR-54" }, { "ZQE|50", "BGA MICROSTAR JUNIOR-50" }, { "GSL|63", "BGA MICROSTAR JUNIOR-63" }, { "ZQW|118", "BGA MICROSTAR JUNIOR-118" },
            { "ZQL|56", "BGA MICROSTAR JUNIOR-56" }, { "GQZ|72", "BGA MICROSTAR JUNIOR-72" }, { "ZQW|109", "BGA MICROSTAR JUNIOR-109" }, { "ZSW|71", "BGA MICROSTAR JUNIOR-71" },
            { "ZQE|48", "BGA MICROSTAR JUNIOR-48" }, { "ZRC|103", "BGA MICROSTAR JUNIOR-103" }, { "ZSL|63", "BGA MICROSTAR JUNIOR-63" }, { "ZQY|15", "BGA MICROSTAR JUNIOR-15" },
            { "GRF|184", "BGA MICROSTAR JUNIOR-184" }, { "GXU|12", "BGA MICROSTAR JUNIOR-12" }, { "ZSP|72", "BGA MICROSTAR JUNIOR-72" }, { "ZXU|12", "BGA MICROSTAR JUNIOR-12" },
            { "GQE|71", "BGA MICROSTAR JUNIOR-71" }, { "ZSW|55", "BGA MICROSTAR JUNIOR-55" }, { "ZRG|83", "BGA MICROSTAR JUNIOR-83" }, { "GQV|8", "BGA MICROSTAR JUNIOR-8" },
            { "ZRC|95", "BGA MICROSTAR JUNIOR-95" }, { "GQW|113", "BGA MICROSTAR JUNIOR-113" }, { "ZQV|8", "BGA MICROSTAR JUNIOR-8" }, { "ZQE|71", "BGA MICROSTAR JUNIOR-71" },
            { "ZQS|24", "BGA MICROSTAR JUNIOR-24" }, { "GSP|120", "BGA MICROSTAR JUNIOR-120" }, { "ZQC|48", "BGA MICROSTAR JUNIOR-48" }, { "GQY|15", "BGA MICROSTAR JUNIOR-15" },
            { "ZQL|59", "BGA MICROSTAR JUNIOR-59" }, { "GQN|20", "BGA MICROSTAR JUNIOR-20" }, { "GQE|80", "BGA MICROSTAR JUNIOR-80" }, { "GQL|56", "BGA MICROSTAR JUNIOR-56" },
            { "GEM|192", "CBGA-192" }, { "GNM|144", "CBGA-144" }, { "GLK|567", "CBGA-567" },
            { "GDZ|2401", "CFCBGA-2401" }, { "GDZ|2377", "CFCBGA-2377" }, { "GDZ|2271", "CFCBGA-2271" }, { "ALR|144", "CFCBGA-144" }, { "GLP|429", "CFCBGA-429" }, { "GDZ|2400", "CFCBGA-2400" },
            { "GJH|516", "FCBGA-516" }, { "GTK|1680", "FCBGA-1680" }, { "GNZ|480", "FCBGA-480" }, { "ZNZ|532", "FCBGA-532" }, { "GHY|480", "FCBGA-480" },
            { "GTM|2377", "FCBGA-2377" }, { "GLT|1216", "FCBGA-1216" }, { "GPN|672", "FCBGA-672" }, { "GLT|1432", "FCBGA-1432" }, { "GPP|1497", "FCBGA-1497" },
            { "ZMV|324", "FCBGA-324" }, { "GJL|420", "FCBGA-420" }, { "GJU|600", "FCBGA-600" }, { "GJL|352", "FCBGA-352" }, { "GTK|1912", "FCBGA-1912" },
            { "GPP|872", "FCBGA-872" }, { "AND|1063", "FCBGA-1063" }, { "GJH|420", "FCBGA-420" }, { "NVB|672", "FCBGA-672" }, { "ZMW|1061", "FCBGA-1061" },
            { "GJT|600", "FCBGA-600" }, { "CYE|760", "FCBGA-760" }, { "GTG|1156", "FCBGA-1156" }, { "GDN|580", "FCBGA-580" }, { "AAS|625", "FCBGA-625" },
            { "GPY|676", "FCBGA-676" }, { "GMY|1089", "FCBGA-1089" }, { "GPN|480", "FCBGA-480" }, { "GPW|1432", "FCBGA-1432" }, { "GLF|787", "FCBGA-787" },
            { "GJU|672", "FCBGA-672" }, { "GPW|1216", "FCBGA-1216" }, { "GTU|480", "FCBGA-480" }, { "GTM|2401", "FCBGA-2401" }, { "GTJ|1456", "FCBGA-1456" },
            { "GTN|900", "FCBGA-900" }, { "GHT|836", "FCBGA-836" }, { "GTP|676", "FCBGA-676" }, { "GJU|520", "FCBGA-520" }, { "GHS|256", "FCBGA-256" },
            { "CMW|1061", "FCBGA-1061" }, { "GJL|480", "FCBGA-480" }, { "GJU|736", "FCBGA-736" }, { "ZTZ|737", "FCBGA-737" }, { "ZUN|561", "FCBGA-561" },
            { "GTW|1657", "FCBGA-1657" }, { "GLS|288", "FCBGA-288" }, { "GLC|587", "FCBGA-587" }, { "CMY|1089", "FCBGA-1089" }, { "GLD|787", "FCBGA-787" },
            { "GPY|420", "FCBGA-420" }, { "GPZ|520", "FCBGA-520" }, { "ACL|256", "FCBGA-256" }, { "GUT|529", "FCBGA-529" }, { "GTK|1936", "FCBGA-1936" },
            { "GDN|1156", "FCBGA-1156" }, { "GLZ|548", "FCBGA-548" }, { "GPP|1056", "FCBGA-1056" }, { "GJL|452", "FCBGA-452" }, { "GJL|532", "FCBGA-532" },
            { "GJU|768", "FCBGA-768" }, { "CMV|324", "FCBGA-324" }, { "GTA|1292", "FCBGA-1292" }, { "CYE|784", "FCBGA-784" }, { "CMM|297", "FCBGA-297" },
            { "ZTZ|697", "FCBGA-697" }, { "GPU|1056", "FCBGA-1056" }, { "CMG|289", "FCBGA-289" }, { "GDV|400", "FCBGA-400" }, { "CMP|360", "FCBGA-360" },
            { "GJU|432", "FCBGA-432" }, { "GTH|1521", "FCBGA-1521" }, { "GMV|324", "FCBGA-324" }, { "GPY|352", "FCBGA-352" }, { "GJU|961", "FCBGA-961" },
            { "GPP|1433", "FCBGA-1433" }, { "GUN|561", "FCBGA-561" }, { "GHY|420", "FCBGA-420" }, { "GHT|740", "FCBGA-740" }, { "GPZ|736", "FCBGA-736" },
            { "GJL|676", "FCBGA-676" }, { "ZNZ|480", "FCBGA-480" }, { "GTL|2116", "FCBGA-2116" }, { "GPU|1497", "FCBGA-1497" }, { "GNZ|532", "FCBGA-532" },
            { "GPY|480", "FCBGA-480" }, { "GPZ|672", "FCBGA-672" }, { "GPN|1156", "FCBGA-1156" }, { "GLT|1657", "FCBGA-1657" }, { "GPZ|432", "FCBGA-432" },
            { "GMW|1061", "FCBGA-1061" }, { "GPW|1657", "FCBGA-1657" }, { "CMM|295", "FCBGA-295" }, { "CMP|357", "FCBGA-357" }, { "GTP|900", "FCBGA-900" },
            { "GPY|452", "FCBGA-452" }, { "ZYR|676", "FCBGA-676" }, { "GTJ|1657", "FCBGA-1657" }, { "GTL|2092", "FCBGA-2092" }, { "ZMZ|784", "FCBGA-784" },
            { "NSD|256", "FCBGA-256" }, { "AAS|488", "FCBGA-488" }, { "GTA|1284", "FCBGA-1284" }, { "GTE|400", "FCBGA-400" }, { "GPN|580", "FCBGA-580" },
            { "GPP|768", "FCBGA-768" }, { "GLS|384", "FCBGA-384" }, { "GTY|520", "FCBGA-520" }, { "NVC|196", "FCBGA-196" }, { "GDN|672", "FCBGA-672" },
            { "GPY|532", "FCBGA-532" }, { "GPZ|600", "FCBGA-600" }, { "GPZ|961", "FCBGA-961" }, { "GTJ|1681", "FCBGA-1681" }, { "GTD|361", "FCBGA-361" },
            { "GTQ|520", "FCBGA-520" }, { "GHY|676", "FCBGA-676" }, { "GHL|169", "FCBGA-169" }, { "CYE|712", "FCBGA-712" }, { "GPZ|768", "FCBGA-768" },
            { "GDN|480", "FCBGA-480" }, { "GPU|872", "FCBGA-872" }, { "ABF|367", "FCBGA-367" }, { "ACK|256", "FCBGA-256" }, { "ACF|256", "FCBGA-256" },
            { "CYG|1031", "FCBGA-1031" }, { "AMH|466", "FCBGA-466" }, { "CYE|684", "FCBGA-684" }, { "ALZ|770", "FCBGA-770" }, { "CYP|841", "FCBGA-841" },
            { "GTS|288", "FCBGA-288" }, { "CLZ|532", "FCBGA-532" }, { "CUT|529", "FCBGA-529" }, { "ZUT|529", "FCBGA-529" }, { "ZNZ|548", "FCBGA-548" },
            { "GLZ|532", "FCBGA-532" }, { "ABB|196", "FCBGA-196" }, { "AMW|594", "FCBGA-594" }, { "ZDK|548", "FCBGA-548" }, { "ALM|433", "FCBGA-433" },
            { "ALJ|256", "FCBGA-256" }, { "AAJ|324", "FCBGA-324" }, { "ALF|827", "FCBGA-827" }, { "ALV|441", "FCBGA-441" }, { "AMC|441", "FCBGA-441" },
            { "ABC|760", "FCBGA-760" }, { "AMB|484", "FCBGA-484" }, { "ABJ|400", "FCBGA-400" }, { "ALK|400", "FCBGA-400" }, { "ALY|1414", "FCBGA-1414" },
            { "GJC|352", "FCBGA-352" }, { "GNZ|352", "FCBGA-352" }, { "ZTS|288", "FCBGA-288" }, { "CTR|144", "FCBGA-144" }, { "ZLZ|532", "FCBGA-532" },
            { "GNZ|548", "FCBGA-548" }, { "GTZ|697", "FCBGA-697" }, { "GTZ|737", "FCBGA-737" }, { "GTF|676", "FCBGA-676" }, { "ZMY|1089", "FCBGA-1089" },
            { "GJC|452", "FCBGA-452" }, { "GTC|1284", "FCBGA-1284" }, { "GHU|256", "FCBGA-256" }, { "GHY|352", "FCBGA-352" }, { "GPU|768", "FCBGA-768" },
            { "ZNZ|352", "FCBGA-352" },
            { "CBJ|450", "FCCSP-450" }, { "ABZ|760", "FCCSP-760" }, { "CBF|401", "FCCSP-401" }, { "AAP|164", "FCCSP-164" }, { "ABM|98", "FCCSP-98" },
            { "ALL|298", "FCCSP-298" }, { "AAP|169", "FCCSP-169" }, { "GDK|532", "FCCSP-532" }, { "CBL|547", "FCCSP-547" }, { "AMD|484", "FCCSP-484" },
            { "CBB|547", "FCCSP-547" }, { "ANH|289", "FCCSP-289" }, { "CBJ|401", "FCCSP-401" }, { "ALL|311", "FCCSP-311" }, { "CBU|980", "FCCSP-980" },
            { "AAP|168", "FCCSP-168" }, { "ANF|484", "FCCSP-484" }, { "ANB|373", "FCCSP-373" }, { "ALU|135", "FCCSP-135" }, { "GNY|384", "FCCSP-384" },
            { "AMK|425", "FCCSP-425" }, { "ALW|425", "FCCSP-425" }, { "GDK|548", "FCCSP-548" }, { "CBC|515", "FCCSP-515" }, { "CBD|538", "FCCSP-538" },
            { "ALP|180", "FCCSP-180" }, { "ABW|135", "FCCSP-135" }, { "ACB|332", "FCCSP-332" }, { "AAV|144", "FCCSP-144" }, { "ABV|135", "FCCSP-135" },
            { "ACD|784", "FCCSP-784" }, { "ABM|101", "FCCSP-101" }, { "ABL|161", "FCCSP-161" }, { "ALT|266", "FCCSP-266" }, { "ALX|293", "FCCSP-293" },
            { "ABY|625", "FCCSP-625" }, { "CBP|515", "FCCSP-515" }, { "CUS|423", "FCCSP-423" }, { "CBB|515", "FCCSP-515" }, { "AAZ|225", "FCCSP-225" },
            { "NMR|157", "NFBGA-157" }, { "ZAJ|137", "NFBGA-137" }, { "ZAS|120", "NFBGA-120" }, { "ZEJ|256", "NFBGA-256" }, { "ZVF|216", "NFBGA-216" },
            { "ZWS|153", "NFBGA-153" }, { "ZWF|225", "NFBGA-225" }, { "ZFC|4", "NFBGA-4" }, { "GWS|153", "NFBGA-153" }, { "NZQ|96", "NFBGA-96" },
            { "NMD|36", "NFBGA-36" }, { "NMK|56", "NFBGA-56" }, { "ZVL|325", "NFBGA-325" }, { "ZWG|241", "NFBGA-241" }, { "GVF|209", "NFBGA-209" },
            { "ZAH|80", "NFBGA-80" }, { "NZJ|376", "NFBGA-376" }, { "ZVF|209", "NFBGA-209" }, { "ZCJ|176", "NFBGA-176" }, { "ZVN|289", "NFBGA-289" },
            { "GVF|216", "NFBGA-216" }, { "GVL|318", "NFBGA-318" }, { "ZXL|120", "NFBGA-120" }, { "ZCG|255", "NFBGA-255" }, { "NMM|120", "NFBGA-120" },
            { "GVW|87", "NFBGA-87" }, { "GWQ|144", "NFBGA-144" }, { "ZCH|164", "NFBGA-164" }, { "GST|72", "NFBGA-72" }, { "ZNR|253", "NFBGA-253" },
            { "ZVM|256", "NFBGA-256" }, { "ZXX|209", "NFBGA-209" }, { "GDG|208", "NFBGA-208" }, { "NZM|168", "NFBGA-168" }, { "ZAB|353", "NFBGA-353" },
            { "NZP|25", "NFBGA-25" }, { "ZCA|143", "NFBGA-143" }, { "NZL|144", "NFBGA-144" }, { "ZKL|192", "NFBGA-192" }, { "ZCU|289", "NFBGA-289" },
            { "ZEK|324", "NFBGA-324" }, { "ZCT|256", "NFBGA-256" }, { "GBB|144", "NFBGA-144" }, { "ZAS|83", "NFBGA-83" }, { "ZAS|101", "NFBGA-101" },
            { "GWF|205", "NFBGA-205" }, { "GVF|253", "NFBGA-253" }, { "ZVF|288", "NFBGA-288" }, { "ZXL|121", "NFBGA-121" }, { "NZN|224", "NFBGA-224" },
            { "ZVF|224", "NFBGA-224" }, { "ZVL|318", "NFBGA-318" }, { "ZVL|293", "NFBGA-293" }, { "ZAY|167", "NFBGA-167" }, { "ZXH|64", "NFBGA-64" },
            { "ZAJ|168", "NFBGA-168" }, { "ZCE|338", "NFBGA-338" }, { "ZVL|289", "NFBGA-289" }, { "ZVW|87", "NFBGA-87" }, { "ZWT|257", "NFBGA-257" },
            { "ZCE|285", "NFBGA-285" }, { "ZCH|139", "NFBGA-139" }, { "ZAH|48", "NFBGA-48" }, { "ZCN|491", "NFBGA-491" }, { "NMJ|96", "NFBGA-96" },
            { "ZBH|120", "NFBGA-120" }, { "ZXH|48", "NFBGA-48" }, { "GVX|80", "NFBGA-80" }, { "ZCZ|324", "NFBGA-324" }, { "ZCR|144", "NFBGA-144" },
            { "ZCE|361", "NFBGA-361" }, { "ZBV|289", "NFBGA-289" }, { "ZWT|209", "NFBGA-209" }, { "ZAL|176", "NFBGA-176" }, { "ZBA|48", "NFBGA-48" },
            { "ZAJ|144", "NFBGA-144" }, { "NME|20", "NFBGA-20" }, { "ZEB|196", "NFBGA-196" }, { "ZBH|96", "NFBGA-96" }, { "ZWT|289", "NFBGA-289" },
            { "ZXH|80", "NFBGA-80" }, { "ZXN|209", "NFBGA-209" }, { "ZAY|196", "NFBGA-196" }, { "NZC|64", "NFBGA-64" }, { "NZH|196", "NFBGA-196" },
            { "NMC|114", "NFBGA-114" }, { "ZWV|195", "NFBGA-195" }, { "GVL|354", "NFBGA-354" }, { "NML|15", "NFBGA-15" }, { "GWE|350", "NFBGA-350" },
            { "ZAJ|115", "NFBGA-115" }, { "GWE|289", "NFBGA-289" }, { "ZWV|159", "NFBGA-159" }, { "ZWG|205", "NFBGA-205" }, { "GVL|325", "NFBGA-325" },
            { "ZWS|145", "NFBGA-145" }, { "GCE|361", "NFBGA-361" }, { "GVL|293", "NFBGA-293" }, { "GWE|325", "NFBGA-325" }, { "ZVL|354", "NFBGA-354" },
            { "GRH|176", "NFBGA-176" }, { "ZAH|67", "NFBGA-67" }, { "GWG|241", "NFBGA-241" }, { "NMA|103", "NFBGA-103" }, { "NZF|128", "NFBGA-128" },
            { "GCE|338", "NFBGA-338" }, { "ZCR|108", "NFBGA-108" }, { "GWS|145", "NFBGA-145" }, { "ZXQ|424", "NFBGA-424" }, { "ZJB|160", "NFBGA-160" },
            { "GVF|288", "NFBGA-288" }, { "ZDG|354", "NFBGA-354" }, { "ZVF|253", "NFBGA-253" }, { "GVF|224", "NFBGA-224" }, { "GBF|114", "NFBGA-114" },
            { "NZE|128", "NFBGA-128" }, { "NMR|169", "NFBGA-169" }, { "ZWS|169", "NFBGA-169" }, { "ZVB|176", "NFBGA-176" }, { "ZXL|96", "NFBGA-96" },
            { "ZCA|113", "NFBGA-113" }, { "GWT|361", "NFBGA-361" }, { "ZAX|25", "NFBGA-25" }, { "GWT|288", "NFBGA-288" }, { "GBE|201", "NFBGA-201" },
            { "GVL|289", "NFBGA-289" }, { "ZST|72", "NFBGA-72" }, { "NZG|160", "NFBGA-160" }, { "ZEC|36", "NFBGA-36" }, { "GCA|113", "NFBGA-113" },
            { "ZEZ|201", "NFBGA-201" }, { "ZWT|337", "NFBGA-337" }, { "ZAY|179", "NFBGA-179" }, { "GBA|100", "NFBGA-100" }, { "ZLS|36", "NFBGA-36" },
            { "ZCG|159", "NFBGA-159" }, { "ZBL|135", "NFBGA-135" }, { "ZCE|337", "NFBGA-337" }, { "ZWA|11", "NFBGA-11" }, { "NZK|49", "NFBGA-49" },
            { "ZXS|216", "NFBGA-216" }, { "NMU|83", "NFBGA-83" }, { "NMA|98", "NFBGA-98" }, { "NMH|196", "NFBGA-196" }, { "NMK|52", "NFBGA-52" },
            { "ZDN|491", "NFBGA-491" }, { "ZWS|144", "NFBGA-144" }, { "GCZ|324", "NFBGA-324" }, { "ZWT|361", "NFBGA-361" }, { "GBB|179", "NFBGA-179" },
            { "ZWT|288", "NFBGA-288" }, { "ZRH|176", "NFBGA-176" }, { "NZN|225", "NFBGA-225" }, { "ZCF|135", "NFBGA-135" }, { "NMN|12", "NFBGA-12" },
            { "GBC|240", "NFBGA-240" }, { "ZWS|100", "NFBGA-100" }, { "ZAY|175", "NFBGA-175" }, { "ZXH|50", "NFBGA-50" }, { "ZCH|196", "NFBGA-196" },
            { "GWS|144", "NFBGA-144" }, { "NMF|100", "NFBGA-100" }, { "ZXG|64", "NFBGA-64" }, { "ZBF|135", "NFBGA-135" }, { "NZD|100", "NFBGA-100" },
            { "ZAV|240", "NFBGA-240" }, { "NZB|60", "NFBGA-60" }, { "NMB|8", "NFBGA-8" }, { "ZCE|298", "NFBGA-298" }, { "GWT|337", "NFBGA-337" },
            { "ZAW|100", "NFBGA-100" }, { "ZBX|260", "NFBGA-260" }, { "ZAV|289", "NFBGA-289" }, { "ZAY|144", "NFBGA-144" }, { "ZAV|201", "NFBGA-201" },
            { "GXG|64", "NFBGA-64" }, { "GCE|337", "NFBGA-337" }, { "ZCQ|144", "NFBGA-144" }, { "ZJA|167", "NFBGA-167" }, { "NZA|49", "NFBGA-49" },
            { "ZAS|87", "NFBGA-87" },
            { "ZBD|401", "POP-BGA-401" }, { "ZBE|360", "POP-BGA-360" }, { "ZAE|343", "POP-BGA-343" },
            { "NYA|25", "csBGA-25" }, { "NYC|49", "csBGA-49" }, { "NYB|36", "csBGA-36" },
            { "HKJ|8", "CFP-8" }, { "HFG|100", "CFP-100" }, { "HFG|132", "CFP-132" }, { "HFG|172", "CFP-172" }, { "HFG|196", "CFP-196" },
            { "HFG|164", "CFP-164" }, { "HFG|68", "CFP-68" }, { "HFG|76", "CFP-76" }, { "HFH|256", "CFP-256" }, { "HFH|288", "CFP-288" },
            { "HFH|320", "CFP-320" }, { "HFH|352", "CFP-352" }, { "HS|100", "CFP-100" }, { "HT|84", "CFP-84" }, { "HT|132", "CFP-132" },
            { "HV|68", "CFP-68" }, { "W|14", "CFP-14" }, { "W|16", "CFP-16" }, { "W|20", "CFP-20" }, { "W|24", "CFP-24" },
            { "WN|100", "CFP-100" }, { "U|30", "CFP-30" }, { "HFN|408", "CFP-408" }, { "HFP|132", "CFP-132" }, { "HBC|68", "CFP-68" },
            { "HKK|10", "CFP-10" }, { "HKN|14", "CFP-14" }, { "HKP|84", "CFP-84" }, { "HKQ|8", "CFP-8" }, { "NAR|20", "CFP-20" },
            { "NBA|48", "CFP-48" }, { "NBB|68", "CFP-68" }, { "NBC|128", "CFP-128" }, { "NAD|16", "CFP-16" }, { "NAD|10", "CFP-10" },
            { "NAD|14", "CFP-14" }, { "NAF|20", "CFP-20" }, { "NAQ|24", "CFP-24" }, { "WD|48", "CFP-48" }, { "WD|56", "CFP-56" },
            { "HT|172", "CFP-172" }, { "HT|196", "CFP-196" }, { "HFG|64", "CFP-64" }, { "U|10", "CFP-10" }, { "HKS|16", "CFP-16" },
            { "HKY|34", "CFP-34" }, { "HBH|14", "CFP-14" }, { "HKU|10", "CFP-10" }, { "HFT|22", "CFP-22" }, { "HKH|20", "CFP-20" },
            { "HFG|36", "CFP-36" }, { "NAC|14", "CFP-14" }, { "NAC|10", "CFP-10" }, { "NAC|16", "CFP-16" }, { "HKR|16", "CFP-16" },
            { "HFG|84", "CFP-84" }, { "HLB|30", "CFP-30" }, { "HFG|52", "CFP-52" }, { "HBL|14", "CFP-14" },
            { "HKT|16", "CFP (HSL)-16" }, { "HBE|64", "CFP (HSL)-64" }, { "HBP|64", "CFP (HSL)-64" }, { "HFR|14", "CFP (HSL)-14" }, { "HBX|48", "CFP (HSL)-48" },
            { "HBD|64", "CFP (HSL)-64" }, { "HKX|8", "CFP (HSL)-8" },
            { "HFQ|84", "CFP (TBAR)-84" }, { "HKV|28", "CFP (TBAR)-28" }, { "HFS|100", "CFP (TBAR)-100" },
            { "JND|20", "CDIP-20" }, { "JTA|24", "CDIP-24" }, { "J|18", "CDIP-18" }, { "J|32", "CDIP-32" }, { "JK|24", "CDIP-24" },
            { "NFE|16", "CDIP-16" }, { "J|24", "CDIP-24" }, { "JTB|28", "CDIP-28" }, { "JL|20", "CDIP-20" }, { "JNC|32", "CDIP-32" },
            { "J|14", "CDIP-14" }, { "J|16", "CDIP-16" }, { "JNA|24", "CDIP-24" }, { "J|40", "CDIP-40" }, { "JTC|28", "CDIP-28" },
            { "J|28", "CDIP-28" }, { "JG|8", "CDIP-8" }, { "JT|24", "CDIP-24" }, { "JT|28", "CDIP-28" }, { "JW|24", "CDIP-24" },
            { "NAB|8", "CDIP-8" }, { "J|20", "CDIP-20" },
            { "JDE|14", "CDIP BB-14" }, { "JDG|18", "CDIP BB-18" },
            { "JDJ|28", "CDIP SB-28" }, { "JDC|32", "CDIP SB-32" }, { "JD|28", "CDIP SB-28" }, { "NAY|48", "CDIP SB-48" }, { "JDL|24", "CDIP SB-24" },
            { "JVF|16", "CDIP SB-16" }, { "JDK|28", "CDIP SB-28" }, { "JD|16", "CDIP SB-16" }, { "NAL|28", "CDIP SB-28" }, { "JVD|16", "CDIP SB-16" },
            { "JDN|24", "CDIP SB-24" }, { "JD|14", "CDIP SB-14" }, { "JD|64", "CDIP SB-64" }, { "JDJ|8", "CDIP SB-8" }, { "JD|18", "CDIP SB-18" },
            { "JD|40", "CDIP SB-40" }, { "JVE|16", "CDIP SB-16" }, { "JVG|32", "CDIP SB-32" }, { "JD|8", "CDIP SB-8" }, { "JD|24", "CDIP SB-24" },
            { "JDD|32", "CDIP SB-32" }, { "NAK|14", "CDIP SB-14" }, { "JDB|18", "CDIP SB-18" }, { "JVB|16", "CDIP SB-16" }, { "JDM|24", "CDIP SB-24" },
            { "JVA|16", "CDIP SB-16" }, { "JD|52", "CDIP SB-52" }, { "JD|48", "CDIP SB-48" }, { "JD|20", "CDIP SB-20" }, { "JDB|20", "CDIP SB-20" },
            { "JD|22", "CDIP SB-22" }, { "NAZ|24", "CDIP SB-24" },
            { "NVA|7", "PDIP-7" }, { "NFG|16", "PDIP-16" }, { "N|20", "PDIP-20" }, { "NE|16", "PDIP-16" }, { "NVF|8", "PDIP-8" },
            { "NVE|10", "PDIP-10" }, { "N|14", "PDIP-14" }, { "N|18", "PDIP-18" }, { "NTC|8", "PDIP-8" }, { "P|8", "PDIP-8" },
            { "NE|20", "PDIP-20" }, { "N|16", "PDIP-16" }, { "NSQ|14", "PDIP-14" }, { "NVJ|16", "PDIP-16" }, { "NFJ|40", "PDIP-40" },
            { "N|64", "PDIP-64" }, { "NTA|24", "PDIP-24" }, { "NVG|12", "PDIP-12" }, { "N|40", "PDIP-40" }, { "N|32", "PDIP-32" },
            { "NAM|24", "PDIP-24" }, { "NFF|14", "PDIP-14" }, { "NFL|24", "PDIP-24" }, { "NTG|24", "PDIP-24" }, { "N|52", "PDIP-52" },
            { "NFK|18", "PDIP-18" }, { "NT|24", "PDIP-24" }, { "N|28", "PDIP-28" }, { "NTD|28", "PDIP-28" }, { "NFH|20", "PDIP-20" },
            { "NVP|29", "PDIP-29" }, { "N|48", "PDIP-48" }, { "NVL|16", "PDIP-16" }, { "NVM|22", "PDIP-22" }, { "NT|28", "PDIP-28" },
            { "N|24", "PDIP-24" }, { "NBG|16", "PDIP-16" }, { "NVQ|22", "PDIP-22" }, { "NEV|8", "SDIP-8" },
            { "YFF|6", "DSBGA-6" }, { "YFP|25", "DSBGA-25" }, { "YFF|16", "DSBGA-16" }, { "YBG|6", "DSBGA-6" }, { "YZP|8", "DSBGA-8" },
            { "YQW|24", "DSBGA-24" }, { "YBG|36", "DSBGA-36" }, { "YZP|6", "DSBGA-6" }, { "YFX|12", "DSBGA-12" }, { "YZV|4", "DSBGA-4" },
            { "YBJ|8", "DSBGA-8" }, { "YFF|64", "DSBGA-64" }, { "YCJ|16", "DSBGA-16" }, { "YCH|4", "DSBGA-4" }, { "YPD|4", "DSBGA-4" },
            { "YZR|20", "DSBGA-20" }, { "YFQ|12", "DSBGA-12" }, { "YZR|12", "DSBGA-12" }, { "YFF|36", "DSBGA-36" }, { "YKA|6", "DSBGA-6" },
            { "YCH|8", "DSBGA-8" }, { "YZR|9", "DSBGA-9" }, { "YKB|16", "DSBGA-16" }, { "YFP|20", "DSBGA-20" }, { "YZU|5", "DSBGA-5" },
            { "YZG|12", "DSBGA-12" }, { "YFQ|9", "DSBGA-9" }, { "YKB|8", "DSBGA-8" }, { "YBJ|12", "DSBGA-12" }, { "YZB|4", "DSBGA-4" },
            { "YZF|8", "DSBGA-8" }, { "YZL|28", "DSBGA-28" }, { "YPG|49", "DSBGA-49" }, { "YZK|24", "DSBGA-24" }, { "YFQ|16", "DSBGA-16" },
            { "YFC|12", "DSBGA-12" }, { "YZF|81", "DSBGA-81" }, { "YFP|36", "DSBGA-36" }, { "YPB|8", "DSBGA-8" }, { "YFR|14", "DSBGA-14" },
            { "YPB|4", "DSBGA-4" }, { "YBH|6", "DSBGA-6" }, { "YZF|42", "DSBGA-42" }, { "YPA|8", "DSBGA-8" }, { "YKA|5", "DSBGA-5" },
            { "YZH|16", "DSBGA-16" }, { "YFD|6", "DSBGA-6" }, { "YZR|6", "DSBGA-6" }, { "YPH|6", "DSBGA-6" }, { "YFX|8", "DSBGA-8" },
            { "YQE|12", "DSBGA-12" }, { "YZK|25", "DSBGA-25" }, { "YZT|4", "DSBGA-4" }, { "YFQ|8", "DSBGA-8" }, { "YZT|6", "DSBGA-6" },
            { "YFD|16", "DSBGA-16" }, { "YAH|6", "DSBGA-6" }, { "YPD|16", "DSBGA-16" }, { "YFQ|18", "DSBGA-18" }, { "YFQ|20", "DSBGA-20" },
            { "YFP|6", "DSBGA-6" }, { "YFP|4", "DSBGA-4" }, { "YFF|15", "DSBGA-15" }, { "YFF|49", "DSBGA-49" }, { "YFF|40", "DSBGA-40" },
            { "YZF|24", "DSBGA-24" }, { "YBJ|16", "DSBGA-16" }, { "YZF|15", "DSBGA-15" }, { "YFF|35", "DSBGA-35" }, { "YPG|36", "DSBGA-36" },
            { "YZT|12", "DSBGA-12" }, { "YKE|4", "DSBGA-4" }, { "YFU|15", "DSBGA-15" }, { "YFF|30", "DSBGA-30" }, { "YFF|56", "DSBGA-56" },
            { "YZR|4", "DSBGA-4" }, { "YFQ|6", "DSBGA-6" }, { "YFP|28", "DSBGA-28" }, { "YZP|12", "DSBGA-12" }, { "YZR|42", "DSBGA-42" },
            { "YBG|56", "DSBGA-56" }, { "YFU|10", "DSBGA-10" }, { "YBJ|9", "DSBGA-9" }, { "YZF|9", "DSBGA-9" }, { "YFF|9", "DSBGA-9" },
            { "YFF|42", "DSBGA-42" }, { "YFQ|30", "DSBGA-30" }, { "YZD|8", "DSBGA-8" }, { "YZR|30", "DSBGA-30" }, { "YPD|9", "DSBGA-9" },
            { "YZR|8", "DSBGA-8" }, { "YFZ|12", "DSBGA-12" }, { "YPC|4", "DSBGA-4" }, { "YFV|130", "DSBGA-130" }, { "YCG|36", "DSBGA-36" },
            { "YPA|28", "DSBGA-28" }, { "YZR|18", "DSBGA-18" }, { "YFF|4", "DSBGA-4" }, { "YFF|25", "DSBGA-25" }, { "YKA|4", "DSBGA-4" },
            { "YFF|20", "DSBGA-20" }, { "YZT|8", "DSBGA-8" }, { "YZR|5", "DSBGA-5" }, { "YFP|8", "DSBGA-8" }, { "YFP|16", "DSBGA-16" },
            { "YFQ|4", "DSBGA-4" }, { "YBG|8", "DSBGA-8" }, { "YZR|36", "DSBGA-36" }, { "YFQ|25", "DSBGA-25" }, { "YPA|10", "DSBGA-10" },
            { "YFV|34", "DSBGA-34" }, { "YPA|14", "DSBGA-14" }, { "YZR|16", "DSBGA-16" }, { "YPA|6", "DSBGA-6" }, { "YZP|5", "DSBGA-5" },
            { "YFF|12", "DSBGA-12" }, { "YZC|6", "DSBGA-6" }, { "YZS|36", "DSBGA-36" }, { "YZR|25", "DSBGA-25" }, { "YZP|36", "DSBGA-36" },
            { "YCK|9", "DSBGA-9" }, { "YZP|10", "DSBGA-10" }, { "YFF|5", "DSBGA-5" }, { "YFF|28", "DSBGA-28" }, { "YZP|20", "DSBGA-20" },
            { "YTA|5", "DSBGA-5" }, { "YFR|34", "DSBGA-34" }, { "YKA|32", "DSBGA-32" }, { "YPG|56", "DSBGA-56" }, { "YPC|6", "DSBGA-6" },
            { "YEP|6", "DSBGA-6" }, { "YPE|4", "DSBGA-4" }, { "YFF|8", "DSBGA-8" }, { "YBH|81", "DSBGA-81" }, { "YEA|5", "DSBGA-5" },
            { "YZR|100", "DSBGA-100" }, { "YZZ|6", "DSBGA-6" }, { "YEL|30", "DSBGA-30" }, { "YFV|63", "DSBGA-63" }, { "YFF|48", "DSBGA-48" },
            { "YKA|24", "DSBGA-24" }, { "YFZ|49", "DSBGA-49" }, { "YBG|81", "DSBGA-81" }, { "YBG|16", "DSBGA-16" }, { "YFD|12", "DSBGA-12" },
            { "YPG|48", "DSBGA-48" }, { "YBG|40", "DSBGA-40" }, { "YFP|64", "DSBGA-64" }, { "YPJ|8", "DSBGA-8" }, { "YFF|155", "DSBGA-155" },
            { "YPG|80", "DSBGA-80" }, { "YQB|100", "DSBGA-100" }, { "YZF|6", "DSBGA-6" }, { "YKA|42", "DSBGA-42" }, { "YPH|25", "DSBGA-25" },
            { "YET|5", "DSBGA-5" }, { "YBH|4", "DSBGA-4" }, { "YFF|46", "DSBGA-46" }, { "YFK|5", "DSBGA-5" }, { "YFQ|64", "DSBGA-64" },
            { "YQB|169", "DSBGA-169" }, { "YFP|81", "DSBGA-81" }, { "YBG|42", "DSBGA-42" }, { "YFV|116", "DSBGA-116" }, { "YZY|5", "DSBGA-5" },
            { "YPA|12", "DSBGA-12" }, { "YFF|99", "DSBGA-99" }, { "YCK|6", "DSBGA-6" }, { "YZE|14", "DSBGA-14" }, { "YFF|126", "DSBGA-126" },
            { "YFZ|30", "DSBGA-30" }, { "YFC|30", "DSBGA-30" }, { "YET|8", "DSBGA-8" }, { "YZL|30", "DSBGA-30" }, { "YFZ|4", "DSBGA-4" },
            { "YZR|24", "DSBGA-24" }, { "YKB|64", "DSBGA-64" }, { "YET|4", "DSBGA-4" }, { "YBJ|6", "DSBGA-6" }, { "YFF|108", "DSBGA-108" },
            { "YPB|5", "DSBGA-5" }, { "YBG|54", "DSBGA-54" }, { "YBG|30", "DSBGA-30" }, { "YFP|72", "DSBGA-72" }, { "YZP|16", "DSBGA-16" },
            { "YFC|6", "DSBGA-6" }, { "YEC|6", "DSBGA-6" }, { "YPG|196", "DSBGA-196" }, { "YFZ|36", "DSBGA-36" }, { "YKD|64", "DSBGA-64" },
            { "YKB|49", "DSBGA-49" }, { "YPG|100", "DSBGA-100" }, { "YFV|107", "DSBGA-107" }, { "YZP|15", "DSBGA-15" }, { "YFV|173", "DSBGA-173" },
            { "YFP|9", "DSBGA-9" }, { "YKM|4", "DSBGA-4" }, { "YHD|256", "DSBGA-256" }, { "YFF|112", "DSBGA-112" }, { "YFD|4", "DSBGA-4" },
            { "YFF|144", "DSBGA-144" }, { "YFF|165", "DSBGA-165" }, { "YZR|81", "DSBGA-81" }, { "YZQ|5", "DSBGA-5" }, { "YZE|4", "DSBGA-4" },
            { "YFP|42", "DSBGA-42" }, { "YZE|15", "DSBGA-15" }, { "YFC|8", "DSBGA-8" }, { "YEQ|5", "DSBGA-5" }, { "YPF|16", "DSBGA-16" },
            { "YFD|8", "DSBGA-8" }, { "YFZ|6", "DSBGA-6" }, { "YQA|6", "DSBGA-6" }, { "YZR|169", "DSBGA-169" }, { "YFD|20", "DSBGA-20" },
            { "YZR|64", "DSBGA-64" }, { "YEH|16", "DSBGA-16" }, { "YFZ|25", "DSBGA-25" }, { "YKC|4", "DSBGA-4" }, { "YFF|80", "DSBGA-80" },
            { "YCK|4", "DSBGA-4" }, { "YQB|90", "DSBGA-90" }, { "YBG|72", "DSBGA-72" }, { "YFF|24", "DSBGA-24" }, { "YCH|25", "DSBGA-25" },
            { "YZJ|20", "DSBGA-20" }, { "YQD|24", "DSBGA-24" }, { "YFF|77", "DSBGA-77" }, { "YZF|100", "DSBGA-100" }, { "YFQ|49", "DSBGA-49" },
            { "YFV|152", "DSBGA-152" }, { "YPD|8", "DSBGA-8" }, { "YFG|8", "DSBGA-8" }, { "YPG|42", "DSBGA-42" }, { "YFV|151", "DSBGA-151" },
            { "YFR|24", "DSBGA-24" }, { "YPG|169", "DSBGA-169" }, { "YQB|196", "DSBGA-196" }, { "YQB|42", "DSBGA-42" }, { "YKA|30", "DSBGA-30" },
            { "YFF|29", "DSBGA-29" }, { "YBG|32", "DSBGA-32" }, { "YFF|110", "DSBGA-110" }, { "YFZ|9", "DSBGA-9" }, { "YBG|138", "DSBGA-138" },
            { "YPG|28", "DSBGA-28" }, { "YKG|6", "DSBGA-6" }, { "YQB|144", "DSBGA-144" }, { "YHC|6", "DSBGA-6" }, { "YFP|30", "DSBGA-30" },
            { "YCJ|6", "DSBGA-6" }, { "YKA|12", "DSBGA-12" }, { "YZF|71", "DSBGA-71" }, { "YCG|15", "DSBGA-15" }, { "YFV|126", "DSBGA-126" },
            { "YFX|14", "DSBGA-14" }, { "YEF|9", "DSBGA-9" }, { "YPF|4", "DSBGA-4" }, { "YFP|12", "DSBGA-12" }, { "YFQ|42", "DSBGA-42" },
            { "YBH|34", "DSBGA-34" }, { "YCG|4", "DSBGA-4" }, { "YKC|256", "DSBGA-256" }, { "YFD|9", "DSBGA-9" }, { "YPF|5", "DSBGA-5" },
            { "YFQ|169", "DSBGA-169" }, { "YZF|25", "DSBGA-25" }, { "YFC|4", "DSBGA-4" }, { "YHC|12", "DSBGA-12" }, { "YHC|18", "DSBGA-18" },
            { "YFV|49", "DSBGA-49" }, { "YEP|5", "DSBGA-5" }, { "YBF|187", "DSBGA-187" }, { "YCG|25", "DSBGA-25" }, { "YFF|100", "DSBGA-100" },
            { "YFQ|90", "DSBGA-90" }, { "YFR|46", "DSBGA-46" }, { "YPD|5", "DSBGA-5" }, { "YBJ|24", "DSBGA-24" }, { "YFJ|6", "DSBGA-6" },
            { "YAH|121", "DSBGA-121" }, { "YCG|49", "DSBGA-49" }, { "YFD|25", "DSBGA-25" }, { "YKG|4", "DSBGA-4" }, { "YFP|104", "DSBGA-104" },
            { "YZF|5", "DSBGA-5" }, { "YPB|29", "DSBGA-29" }, { "YEV|4", "DSBGA-4" }, { "YKA|36", "DSBGA-36" }, { "YKB|4", "DSBGA-4" },
            { "YKB|81", "DSBGA-81" }, { "YQB|72", "DSBGA-72" }, { "YBG|77", "DSBGA-77" }, { "YFP|32", "DSBGA-32" }, { "YBH|16", "DSBGA-16" },
            { "YFV|54", "DSBGA-54" }, { "YFF|63", "DSBGA-63" }, { "YFP|15", "DSBGA-15" }, { "YPD|6", "DSBGA-6" }, { "YPG|132", "DSBGA-132" },
            { "YKB|72", "DSBGA-72" }, { "YZF|49", "DSBGA-49" }, { "YPB|9", "DSBGA-9" }, { "YKB|32", "DSBGA-32" }, { "YEJ|20", "DSBGA-20" },
            { "YQB|49", "DSBGA-49" }, { "YZA|5", "DSBGA-5" }, { "YKA|49", "DSBGA-49" }, { "YEU|5", "DSBGA-5" }, { "YFF|173", "DSBGA-173" },
            { "YKE|64", "DSBGA-64" }, { "YAH|15", "DSBGA-15" }, { "YKE|6", "DSBGA-6" }, { "YEA|8", "DSBGA-8" }, { "YBF|64", "DSBGA-64" },
            { "YKB|6", "DSBGA-6" }, { "YPG|81", "DSBGA-81" }, { "YFD|28", "DSBGA-28" }, { "YZR|40", "DSBGA-40" }, { "YHD|36", "DSBGA-36" },
            { "YFF|130", "DSBGA-130" }, { "YKC|169", "DSBGA-169" }, { "YPG|22", "DSBGA-22" }, { "YFD|32", "DSBGA-32" }, { "YPG|72", "DSBGA-72" },
            { "YZA|6", "DSBGA-6" }, { "YZA|8", "DSBGA-8" }, { "YBF|60", "DSBGA-60" }, { "YVA|48", "DSBGA-48" }, { "YFF|54", "DSBGA-54" },
            { "YPD|10", "DSBGA-10" }, { "YZP|4", "DSBGA-4" }, { "YFF|84", "DSBGA-84" }, { "YQB|36", "DSBGA-36" }, { "YKA|48", "DSBGA-48" },
            { "YZF|16", "DSBGA-16" }, { "YQB|77", "DSBGA-77" }, { "YEA|6", "DSBGA-6" }, { "YFV|168", "DSBGA-168" }, { "YFQ|36", "DSBGA-36" },
            { "YFQ|14", "DSBGA-14" }, { "YZR|28", "DSBGA-28" }, { "YFX|24", "DSBGA-24" }, { "YBG|4", "DSBGA-4" }, { "YBG|50", "DSBGA-50" },
            { "YQB|64", "DSBGA-64" }, { "YPB|6", "DSBGA-6" }, { "YPK|28", "DSBGA-28" }, { "YEG|12", "DSBGA-12" }, { "YBH|30", "DSBGA-30" },
            { "YHC|16", "DSBGA-16" }, { "YZF|28", "DSBGA-28" }, { "YZT|5", "DSBGA-5" }, { "YDC|4", "DSBGA-4" }, { "YED|8", "DSBGA-8" },
            { "YFZ|8", "DSBGA-8" }, { "YQB|81", "DSBGA-81" }, { "YFQ|39", "DSBGA-39" }, { "YFF|169", "DSBGA-169" }, { "YFQ|100", "DSBGA-100" },
            { "YHD|81", "DSBGA-81" }, { "YCJ|12", "DSBGA-12" }, { "YFQ|5", "DSBGA-5" }, { "YBF|16", "DSBGA-16" }, { "YFQ|256", "DSBGA-256" },
            { "YFC|20", "DSBGA-20" }, { "YFF|81", "DSBGA-81" }, { "YFV|231", "DSBGA-231" }, { "YZR|49", "DSBGA-49" }, { "YZF|4", "DSBGA-4" },
            { "YHC|9", "DSBGA-9" }, { "YET|6", "DSBGA-6" }, { "YBG|28", "DSBGA-28" }, { "YBH|36", "DSBGA-36" }, { "YAH|4", "DSBGA-4" },
            { "YZR|144", "DSBGA-144" }, { "YFF|196", "DSBGA-196" }, { "YCG|56", "DSBGA-56" }, { "YPH|12", "DSBGA-12" }, { "YPH|15", "DSBGA-15" },
            { "YFQ|144", "DSBGA-144" }, { "YEB|4", "DSBGA-4" }, { "YPG|64", "DSBGA-64" }, { "YFP|10", "DSBGA-10" }, { "YHD|100", "DSBGA-100" },
            { "YFP|18", "DSBGA-18" }, { "YEP|8", "DSBGA-8" }, { "YFV|69", "DSBGA-69" }, { "YEK|25", "DSBGA-25" },
            { "YFM|6", "PicoStar-6" }, { "YFM|25", "PicoStar-25" }, { "YJC|3", "PicoStar-3" }, { "YMN|4", "PicoStar-4" }, { "YMG|4", "PicoStar-4" },
            { "YFM|4", "PicoStar-4" }, { "YJE|6", "PicoStar-6" }, { "YME|4", "PicoStar-4" }, { "YJN|3", "PicoStar-3" }, { "YFM|18", "PicoStar-18" },
            { "YFM|49", "PicoStar-49" }, { "YJK|3", "PicoStar-3" }, { "YJM|3", "PicoStar-3" }, { "YJB|81", "PicoStar-81" }, { "YFM|13", "PicoStar-13" },
            { "YMT|4", "PicoStar-4" }, { "YJB|5", "PicoStar-5" }, { "YFM|36", "PicoStar-36" }, { "YJJ|3", "PicoStar-3" }, { "YUA|25", "PicoStar-25" },
            { "YMS|5", "PicoStar-5" }, { "YMS|4", "PicoStar-4" }, { "YJB|49", "PicoStar-49" }, { "YFM|12", "PicoStar-12" }, { "YFM|28", "PicoStar-28" },
            { "YMB|6", "PicoStar-6" }, { "YFM|8", "PicoStar-8" }, { "YJG|10", "PicoStar-10" }, { "YFM|9", "PicoStar-9" }, { "YMF|6", "PicoStar-6" },
            { "FLQ|203", "CLGA-203" }, { "FXF|257", "CLGA-257" }, { "FQA|46", "CLGA-46" }, { "FLV|321", "CLGA-321" }, { "FQQ|270", "CLGA-270" },
            { "FQM|92", "CLGA-92" }, { "FLL|416", "CLGA-416" }, { "FLW|321", "CLGA-321" }, { "FXK|257", "CLGA-257" }, { "FVA|256", "CLGA-256" },
            { "FLL|316", "CLGA-316" }, { "FQP|54", "CLGA-54" }, { "FQY|174", "CLGA-174" }, { "FLR|321", "CLGA-321" }, { "FXH|257", "CLGA-257" },
            { "FQN|250", "CLGA-250" }, { "FQH|48", "CLGA-48" }, { "ZMX|196", "CLGA-196" }, { "FQF|48", "CLGA-48" }, { "FYL|149", "CLGA-149" },
            { "FQR|54", "CLGA-54" }, { "FQK|57", "CLGA-57" }, { "FQX|120", "CLGA-120" }, { "FLN|355", "CLGA-355" }, { "FQU|64", "CLGA-64" },
            { "FLS|355", "CLGA-355" }, { "FLP|203", "CLGA-203" }, { "FQL|100", "CLGA-100" }, { "FQJ|40", "CLGA-40" }, { "FQD|98", "CLGA-98" },
            { "FQC|42", "CLGA-42" }, { "FXG|257", "CLGA-257" }, { "FQT|42", "CLGA-42" }, { "FLY|551", "CLGA-551" }, { "FQB|50", "CLGA-50" },
            { "FXJ|257", "CLGA-257" }, { "FSB|154", "CLGA-154" }, { "FQG|80", "CLGA-80" }, { "FQE|80", "CLGA-80" },
            { "ZMB|429", "FCLGA-429" }, { "CTT|2386", "FCLGA-2386" }, { "GVJ|36", "FCLGA-36" },
            { "GKT|64", "PLGA-64" }, { "NPB|48", "PLGA-48" }, { "GLQ|208", "PLGA-208" }, { "NPH|24", "PLGA-24" }, { "GJF|181", "PLGA-181" },
            { "NPG|16", "PLGA-16" }, { "GGJ|144", "PLGA-144" }, { "ZCP|81", "PLGA-81" }, { "GPL|72", "PLGA-72" }, { "NPK|28", "PLGA-28" },
            { "NAW|70", "PLGA-70" }, { "GJE|79", "PLGA-79" },
            { "NPD|48", "TLGA-48" }, { "NPC|32", "TLGA-32" }, { "NPP|80", "TLGA-80" }, { "NPJ|20", "TLGA-20" },
            { "NPE|20", "ULGA-20" }, { "NPF|24", "ULGA-24" }, { "NPL|14", "VLGA-14" }, { "NPL|13", "VLGA-13" },
            { "FJ|44", "JLCC-44" }, { "FJ|68", "JLCC-68" },
            { "FK|20", "LCCC-20" }, { "FD|68", "LCCC-68" }, { "FK|28", "LCCC-28" }, { "NAJ|20", "LCCC-20" }, { "FD|44", "LCCC-44" },
            { "FK28A|28", "LCCC-28" }, { "FK|84", "LCCC-84" }, { "FK|68", "LCCC-68" }, { "FD|20", "LCCC-20" }, { "FE|28", "LCCC-28" },
            { "FKH|8", "LCCC-8" }, { "FFM|12", "LCCC-12" }, { "FD|28", "LCCC-28" }, { "FFK|14", "LCCC-14" }, { "FK|44", "LCCC-44" },
            { "FD|84", "LCCC-84" }, { "FE|18", "LCCC-18" }, { "FD|52", "LCCC-52" }, { "FK|52", "LCCC-52" }, { "FE|32", "LCCC-32" },
            { "FPM|32", "LCCC-32" },
            { "FN|84", "PLCC-84" }, { "FN|20", "PLCC-20" }, { "FN|52", "PLCC-52" }, { "FN|44", "PLCC-44" }, { "FN|28", "PLCC-28" },
            { "FN|68", "PLCC-68" },
            { "ECY|16", "DIP MODULE-16" }, { "EGE|6", "DIP MODULE-6" }, { "ECS|0", "DIP MODULE-0" }, { "EGH|6", "DIP MODULE-6" }, { "EQF|8", "DIP MODULE-8" },
            { "EGJ|6", "DIP MODULE-6" }, { "MB|32", "DIP MODULE-32" }, { "EQC|13", "DIP MODULE-13" }, { "MC|36", "DIP MODULE-36" }, { "EQD|6", "DIP MODULE-6" },
            { "EQA|10", "DIP MODULE-10" }, { "MT|28", "DIP MODULE-28" }, { "MA|28", "DIP MODULE-28" }, { "EFS|22", "DIP MODULE-22" }, { "EQE|10", "DIP MODULE-10" },
            { "EGL|9", "DIP MODULE-9" }, { "EGD|6", "DIP MODULE-6" }, { "BGT|12", "DIP MODULE-12" }, { "EGK|9", "DIP MODULE-9" }, { "EBZ|34", "DIP MODULE-34" },
            { "EQK|5", "DIP MODULE-5" }, { "EDW|8", "DIP MODULE-SMD-8" }, { "BDW|8", "DIP MODULE-SMD-8" }, { "EFV|22", "DIP MODULE-TH-22" },
            { "MOD|46", "QFM-46" }, { "MOU|48", "QFM-48" }, { "MOY|45", "QFM-45" }, { "SIA|8", "QFM-8" }, { "MOC|100", "QFM-100" },
            { "SIA|6", "QFM-6" }, { "MOP|24", "QFM-24" }, { "MOV|69", "QFM-69" }, { "MOL|59", "QFM-59" }, { "MOF|9", "QFM-9" },
            { "MOU|50", "QFM-50" }, { "MOT|48", "QFM-48" }, { "MON|63", "QFM-63" }, { "MOH|29", "QFM-29" }, { "MOL|24", "QFM-24" },
            { "MOB|63", "QFM-63" }, { "MOJ|20", "QFM-20" },
            { "EAB|3", "SIP MODULE-3" }, { "EDP|5", "SIP MODULE-5" }, { "EVC|12", "SIP MODULE-12" }, { "EVA|8", "SIP MODULE-8" }, { "EDN|5", "SIP MODULE-5" },
            { "EDJ|4", "SIP MODULE-4" }, { "EDJ|5", "SIP MODULE-5" }, { "EAN|21", "SIP MODULE-21" }, { "ECG|12", "SIP MODULE-12" }, { "ECK|12", "SIP MODULE-12" },
            { "EEL|14", "SIP MODULE-14" }, { "EAA|3", "SIP MODULE-3" }, { "ELF|23", "SIP MODULE-23" }, { "ELL|12", "SIP MODULE-12" }, { "EHL|19", "SIP MODULE-19" },
            { "EPN|14", "SIP MODULE-14" }, { "EJG|27", "SIP MODULE-27" }, { "EHK|19", "SIP MODULE-19" }, { "EEQ|14", "SIP MODULE-14" }, { "EHJ|19", "SIP MODULE-19" },
            { "EEE|14", "SIP MODULE-14" }, { "EAU|3", "SIP MODULE-3" }, { "EPD|18", "SIP MODULE-18" }, { "EHH|19", "SIP MODULE-19" }, { "ENN|21", "SIP MODULE-21" },
            { "EMC|17", "SIP MODULE-17" }, { "EDF|0", "SIP MODULE-0" }, { "EEK|14", "SIP MODULE-14" }, { "EBA|12", "SIP MODULE-12" }, { "ELC|23", "SIP MODULE-23" },
            { "EPK|12", "SIP MODULE-12" }, { "EHE|27", "SIP MODULE-27" }, { "EKA|26", "SIP MODULE-26" }, { "EBC|12", "SIP MODULE-12" }, { "ECE|12", "SIP MODULE-12" },
            { "EME|14", "SIP MODULE-14" }, { "EMF|14", "SIP MODULE-14" }, { "EFL|5", "SIP MODULE-5" }, { "EFC|3", "SIP MODULE-3" }, { "EPA|18", "SIP MODULE-18" },
            { "EFK|5", "SIP MODULE-5" }, { "EDG|14", "SIP MODULE-14" }, { "EFZ|5", "SIP MODULE-5" }, { "ECD|12", "SIP MODULE-12" }, { "EFN|3", "SIP MODULE-3" },
            { "EJK|23", "SIP MODULE-23" }, { "EKF|31", "SIP MODULE-31" }, { "EBG|12", "SIP MODULE-12" }, { "EKH|31", "SIP MODULE-31" }, { "EJA|27", "SIP MODULE-27" },
            { "EDE|14", "SIP MODULE-14" }, { "ENE|27", "SIP MODULE-27" }, { "EFP|3", "SIP MODULE-3" }, { "EFA|3", "SIP MODULE-3" }, { "ENF|27", "SIP MODULE-27" },
            { "EAJ|3", "SIP MODULE-3" }, { "EMD|17", "SIP MODULE-17" }, { "EEA|14", "SIP MODULE-14" }, { "EHA|27", "SIP MODULE-27" }, { "EAM|3", "SIP MODULE-3" },
            { "EDC|14", "SIP MODULE-14" }, { "ENM|21", "SIP MODULE-21" }, { "ELA|23", "SIP MODULE-23" }, { "EJH|23", "SIP MODULE-23" }, { "ELH|23", "SIP MODULE-23" },
            { "EBD|12", "SIP MODULE-12" }, { "EPP|18", "SIP MODULE-18" }, { "EHD|27", "SIP MODULE-27" }, { "ECW|21", "SIP MODULE-21" }, { "EMG|14", "SIP MODULE-14" },
            { "EMA|17", "SIP MODULE-17" }, { "ENC|19", "SIP MODULE-19" }, { "EEC|14", "SIP MODULE-14" }, { "ENJ|20", "SIP MODULE-20" }, { "ECV|14", "SIP MODULE-14" },
            { "EKE|26", "SIP MODULE-26" }, { "EPG|10", "SIP MODULE-10" }, { "EFH|3", "SIP MODULE-3" }, { "ENH|19", "SIP MODULE-19" }, { "EPH|12", "SIP MODULE-12" },
            { "EFF|3", "SIP MODULE-3" }, { "EKG|31", "SIP MODULE-31" }, { "EKC|26", "SIP MODULE-26" }, { "EPC|18", "SIP MODULE-18" }, { "EDK|14", "SIP MODULE-14" },
            { "END|19", "SIP MODULE-19" }, { "ENL|20", "SIP MODULE-20" }, { "EPM|14", "SIP MODULE-14" }, { "EAD|3", "SIP MODULE-3" }, { "EKD|26", "SIP MODULE-26" },
            { "EJD|27", "SIP MODULE-27" }, { "EED|14", "SIP MODULE-14" }, { "EPQ|18", "SIP MODULE-18" }, { "EBK|12", "SIP MODULE-12" }, { "EJC|27", "SIP MODULE-27" },
            { "ELG|23", "SIP MODULE-23" }, { "EJJ|23", "SIP MODULE-23" }, { "EFQ|3", "SIP MODULE-3" }, { "EFM|5", "SIP MODULE-5" }, { "EHG|19", "SIP MODULE-19" },
            { "ERA|44", "SIP MODULE-44" }, { "EJE|27", "SIP MODULE-27" }, { "EDD|14", "SIP MODULE-14" }, { "ECC|12", "SIP MODULE-12" }, { "EAL|3", "SIP MODULE-3" },
            { "EEG|14", "SIP MODULE-14" }, { "EEF|14", "SIP MODULE-14" }, { "EAF|3", "SIP MODULE-3" }, { "EFY|5", "SIP MODULE-5" }, { "ENP|21", "SIP MODULE-21" },
            { "ENG|27", "SIP MODULE-27" }, { "EHC|27", "SIP MODULE-27" }, { "EFJ|3", "SIP MODULE-3" }, { "EFD|3", "SIP MODULE-3" }, { "EDA|14", "SIP MODULE-14" },
            { "EBE|12", "SIP MODULE-12" }, { "EPS|18", "SIP MODULE-18" }, { "EAC|3", "SIP MODULE-3" }, { "ERD|44", "SIP MODULE-44" }, { "EPE|10", "SIP MODULE-10" },
            { "EHF|27", "SIP MODULE-27" }, { "ERC|44", "SIP MODULE-44" }, { "ELD|23", "SIP MODULE-23" }, { "ECA|12", "SIP MODULE-12" }, { "ENA|19", "SIP MODULE-19" },
            { "EJF|27", "SIP MODULE-27" }, { "EAH|3", "SIP MODULE-3" }, { "EPJ|12", "SIP MODULE-12" }, { "ENK|20", "SIP MODULE-20" }, { "ELK|12", "SIP MODULE-12" },
            { "EEM|14", "SIP MODULE-14" }, { "EPF|10", "SIP MODULE-10" }, { "ELJ|12", "SIP MODULE-12" }, { "EPL|14", "SIP MODULE-14" },
            { "ECU|22", "Surface Mount Module-22" }, { "EET|5", "Surface Mount Module-5" }, { "BAZ|11", "Surface Mount Module-11" }, { "EUY|7", "Surface Mount Module-7" },
            { "EUL|7", "Surface Mount Module-7" }, { "EVE|5", "Surface Mount Module-5" }, { "BAQ|8", "Surface Mount Module-8" }, { "EUT|6", "Surface Mount Module-6" },
            { "EBQ|11", "Surface Mount Module-11" }, { "EUV|4", "Surface Mount Module-4" }, { "EUY|10", "Surface Mount Module-10" }, { "EUV|6", "Surface Mount Module-6" },
            { "ERY|11", "Surface Mount Module-11" }, { "BET|5", "Surface Mount Module-5" }, { "EUJ|10", "Surface Mount Module-10" }, { "EET|6", "Surface Mount Module-6" },
            { "EUV|5", "Surface Mount Module-5" }, { "ERQ|10", "Surface Mount Module-10" }, { "ECQ|14", "Surface Mount Module-14" }, { "EAT|11", "Surface Mount Module-11" },
            { "BBT|11", "Surface Mount Module-11" }, { "ERL|8", "Surface Mount Module-8" }, { "BET|6", "Surface Mount Module-6" }, { "BET|4", "Surface Mount Module-4" },
            { "BAT|11", "Surface Mount Module-11" }, { "ECM|10", "Surface Mount Module-10" }, { "EUT|5", "Surface Mount Module-5" }, { "BCU|22", "Surface Mount Module-22" },
            { "BCM|10", "Surface Mount Module-10" }, { "EBT|11", "Surface Mount Module-11" }, { "EVG|20", "Surface Mount Module-20" }, { "EUN|13", "Surface Mount Module-13" },
            { "ERU|8", "Surface Mount Module-8" }, { "EAQ|8", "Surface Mount Module-8" }, { "EAZ|11", "Surface Mount Module-11" }, { "EUG|5", "Surface Mount Module-5" },
            { "EUL|10", "Surface Mount Module-10" }, { "ERS|8", "Surface Mount Module-8" }, { "ERJ|10", "Surface Mount Module-10" }, { "ERQ|12", "Surface Mount Module-12" },
            { "EEW|5", "Surface Mount Module-5" }, { "EET|4", "Surface Mount Module-4" }, { "ERU|12", "Surface Mount Module-12" }, { "ERL|7", "Surface Mount Module-7" },
            { "EGT|12", "Surface Mount Module-12" }, { "EUJ|7", "Surface Mount Module-7" }, { "BEW|5", "Surface Mount Module-5" }, { "EUQ|13", "Surface Mount Module-13" },
            { "EGQ|12", "Surface Mount Module-12" }, { "ERN|7", "Surface Mount Module-7" }, { "BGQ|12", "Surface Mount Module-12" }, { "BBQ|11", "Surface Mount Module-11" },
            { "EVF|20", "Through-Hole Module-20" }, { "ERK|7", "Through-Hole Module-7" }, { "EUP|13", "Through-Hole Module-13" }, { "EUU|5", "Through-Hole Module-5" },
            { "ECL|10", "Through-Hole Module-10" }, { "EGS|12", "Through-Hole Module-12" }, { "ERW|11", "Through-Hole Module-11" }, { "EEP|5", "Through-Hole Module-5" },
            { "EBY|7", "Through-Hole Module-7" }, { "ERT|8", "Through-Hole Module-8" }, { "EUU|6", "Through-Hole Module-6" }, { "EUH|10", "Through-Hole Module-10" },
            { "ECT|22", "Through-Hole Module-22" }, { "ERP|10", "Through-Hole Module-10" }, { "EAP|8", "Through-Hole Module-8" }, { "EEP|6", "Through-Hole Module-6" },
            { "EUS|6", "Through-Hole Module-6" }, { "EEV|5", "Through-Hole Module-5" }, { "EUW|10", "Through-Hole Module-10" }, { "EBS|11", "Through-Hole Module-11" },
            { "EUS|5", "Through-Hole Module-5" }, { "EGP|12", "Through-Hole Module-12" }, { "EBY|5", "Through-Hole Module-5" }, { "EUK|7", "Through-Hole Module-7" },
            { "EUM|13", "Through-Hole Module-13" }, { "EUK|10", "Through-Hole Module-10" }, { "EUW|7", "Through-Hole Module-7" }, { "EAW|8", "Through-Hole Module-8" },
            { "EUU|4", "Through-Hole Module-4" }, { "EAS|11", "Through-Hole Module-11" }, { "EVD|5", "Through-Hole Module-5" }, { "ERK|8", "Through-Hole Module-8" },
            { "ERV|8", "Through-Hole Module-8" }, { "EBP|11", "Through-Hole Module-11" }, { "ECP|14", "Through-Hole Module-14" }, { "EAY|11", "Through-Hole Module-11" },
            { "EEP|4", "Through-Hole Module-4" }, { "EUH|7", "Through-Hole Module-7" }, { "ERH|10", "Through-Hole Module-10" }, { "EBN|20", "Through-Hole Module-20" },
            { "ERZ|13", "Through-Hole Module-13" }, { "ERT|12", "Through-Hole Module-12" }, { "EBN|22", "Through-Hole Module-22" }, { "EHM|14", "Through-Hole Module-14" },
            { "ERM|7", "Through-Hole Module-7" }, { "EQH|8", "Through-Hole Module-8" }, { "EQG|10", "Through-Hole Module-10" }, { "EQJ|8", "Through-Hole Module-8" },
            { "EUF|5", "Through-Hole Module-5" },
            { "SIL|10", "uSiP-10" }, { "SIT|15", "uSiP-15" }, { "SIP|9", "uSiP-9" }, { "SIL|14", "uSiP-14" }, { "SIL|33", "uSiP-33" },
            { "SIS|11", "uSiP-11" }, { "SIL|11", "uSiP-11" }, { "SIL|30", "uSiP-30" }, { "SIE|14", "uSiP-14" }, { "SIP|8", "uSiP-8" },
            { "GF|325", "CPGA-325" }, { "GA-GB|289", "CPGA-289" }, { "GF|305", "CPGA-305" }, { "GB|181", "CPGA-181" }, { "GFA|141", "CPGA-141" },
            { "FYA|149", "CPGA-149" }, { "FYJ|149", "CPGA-149" }, { "GB|68", "CPGA-68" }, { "GB|145", "CPGA-145" }, { "FYS|149", "CPGA-149" },
            { "GLA|68", "CPGA-68" }, { "FYX|350", "CPGA-350" }, { "FYE|350", "CPGA-350" }, { "FYH|350", "CPGA-350" }, { "FYP|149", "CPGA-149" },
            { "GE|181", "CPGA-181" }, { "GA-GB|169", "CPGA-169" }, { "GA-GB|225", "CPGA-225" }, { "FYV|350", "CPGA-350" }, { "GA-GB|361", "CPGA-361" },
            { "FYG|350", "CPGA-350" }, { "FXL|173", "CPGA-173" }, { "NAT|180", "CPGA-180" }, { "GB|180", "CPGA-180" }, { "FYK|149", "CPGA-149" },
            { "FYR|350", "CPGA-350" }, { "FYW|149", "CPGA-149" }, { "FYN|149", "CPGA-149" }, { "FYU|350", "CPGA-350" }, { "GA-GB|256", "CPGA-256" },
            { "GA-GB|196", "CPGA-196" }, { "GA-GB|324", "CPGA-324" }, { "FYF|350", "CPGA-350" }, { "GAD|570", "FCPGA-570" },
            { "RDV|39", "B0QFN-39" }, { "RDH|30", "B0QFN-30" }, { "RDB|51", "B0QFN-51" }, { "RDJ|23", "B0QFN-23" }, { "RDM|23", "B0QFN-23" },
            { "RDU|28", "B0QFN-28" }, { "RKG|41", "B1QFN-41" }, { "RUQ|47", "B1QFN-47" }, { "RKG|39", "B1QFN-39" },
            { "RLR|18", "B3QFN-18" }, { "RDG|25", "B3QFN-25" }, { "RDL|20", "B3QFN-20" }, { "RCG|19", "B3QFN-19" }, { "RLX|41", "B3QFN-41" },
            { "RVQ|42", "B3QFN-42" }, { "RDF|22", "B3QFN-22" }, { "RVQ|43", "B3QFN-43" }, { "RDW|39", "B3QFN-39" }, { "RDA|15", "B3QFN-15" },
            { "RLG|72", "B4QFN-72" }, { "RLG|59", "B4QFN-59" },
            { "RUB|24", "LQFN-24" }, { "NKZ|22", "LQFN-22" }, { "VMA|23", "LQFN-CLIP-23" }, { "VMA|27", "LQFN-CLIP-27" }, { "RVF|40", "LQFN-CLIP-40" },
            { "NKS|10", "UQFN-10" }, { "NHV|20", "UQFN-20" }, { "NKG|10", "UQFN-10" }, { "RSE|10", "UQFN-10" }, { "RSE|8", "UQFN-8" },
            { "NHU|20", "UQFN-20" }, { "NHJ|14", "UQFN-14" }, { "RSV|16", "UQFN-16" }, { "RJW|24", "UQFN-24" }, { "RMC|10", "UQFN-10" },
            { "RMS|14", "UQFN-14" }, { "RGJ|32", "UQFN-32" }, { "NJD|28", "UQFN-28" }, { "RSW|10", "UQFN-10" }, { "RKT|24", "UQFN-24" },
            { "RRU|24", "UQFN-24" }, { "NJW|52", "UQFN-52" }, { "NKS|8", "UQFN-8" }, { "NJT|48", "UQFN-48" }, { "NKR|24", "UQFN-24" },
            { "RUT|12", "UQFN-12" },
            { "RMT|48", "VQFN-48" }, { "RGE|24", "VQFN-24" }, { "RGZ|48", "VQFN-48" }, { "RHA|40", "VQFN-40" }, { "RSM|32", "VQFN-32" },
            { "RGY|14", "VQFN-14" }, { "RGW|20", "VQFN-20" }, { "RSS|32", "VQFN-32" }, { "RGY|19", "VQFN-19" }, { "DEK|15", "VQFN-15" },
            { "RFB|19", "VQFN-19" }, { "REL|14", "VQFN-14" }, { "REP|52", "VQFN-52" }, { "RGC|62", "VQFN-62" }, { "RHC|16", "VQFN-16" },
            { "RRV|36", "VQFN-36" }, { "NLG|28", "VQFN-28" }, { "RTM|32", "VQFN-32" }, { "RGG|44", "VQFN-44" }, { "RHB|36", "VQFN-36" },
            { "RHB|30", "VQFN-30" }, { "REZ|12", "VQFN-12" }, { "RGE|23", "VQFN-23" }, { "REX|28", "VQFN-28" }, { "RWH|32", "VQFN-32" },
            { "RGV|16", "VQFN-16" }, { "RGY|24", "VQFN-24" }, { "RGK|64", "VQFN-64" }, { "RGT|16", "VQFN-16" }, { "RHB|32", "VQFN-32" },
            { "RSL|48", "VQFN-48" }, { "RJA|40", "VQFN-40" }, { "RRF|76", "VQFN-76" }, { "RHF|28", "VQFN-28" }, { "RSK|64", "VQFN-64" },
            { "RKS|20", "VQFN-20" }, { "RGC|64", "VQFN-64" }, { "RHL|20", "VQFN-20" }, { "RHF|24", "VQFN-24" }, { "RGP|20", "VQFN-20" },
            { "RQS|52", "VQFN-52" }, { "RGF|38", "VQFN-38" }, { "RVJ|56", "VQFN-56" }, { "RGY|20", "VQFN-20" }, { "RGY|16", "VQFN-16" },
            { "RHH|36", "VQFN-36" }, { "RUV|36", "VQFN-36" }, { "RHG|12", "VQFN-12" }, { "RUV|34", "VQFN-34" }, { "RHP|28", "VQFN-28" },
            { "RHL|24", "VQFN-24" }, { "RHD|28", "VQFN-28" }, { "RRX|29", "VQFN-29" }, { "RTQ|56", "VQFN-56" }, { "RHL|14", "VQFN-14" },
            { "RGB|20", "VQFN-20" }, { "REY|20", "VQFN-20" }, { "RJV|46", "VQFN-46" }, { "RSH|56", "VQFN-56" }, { "REQ|38", "VQFN-38" },
            { "REM|14", "VQFN-14" }, { "RHA|36", "VQFN-36" }, { "RLL|24", "VQFN-24" }, { "RMT|45", "VQFN-45" }, { "RRH|72", "VQFN-72" },
            { "RGF|40", "VQFN-40" }, { "RGR|20", "VQFN-20" }, { "RSA|16", "VQFN-16" }, { "RWF|72", "VQFN-72" }, { "RVA|16", "VQFN-16" },
            { "RKP|40", "VQFN-40" }, { "RVE|28", "VQFN-CLIP-28" }, { "NLA|92", "VQFN-MR-92" }, { "RVN|100", "VQFN-MR-100" }, { "RKC|88", "VQFN-MR-88" },
            { "RWG|40", "VQFNP-40" }, { "RTB|40", "VQFNP-40" }, { "NKM|52", "VQFNP-52" }, { "RHM|32", "VQFNP-32" }, { "RGQ|56", "VQFNP-56" },
            { "NKE|68", "VQFNP-68" }, { "RTK|20", "VQFNP-20" }, { "RTD|64", "VQFNP-64" }, { "RGA|20", "VQFNP-20" }, { "RTF|32", "VQFNP-32" },
            { "RTH|24", "VQFNP-24" }, { "RST|16", "VQFNP-16" }, { "RWE|56", "VQFNP-56" }, { "RTC|48", "VQFNP-48" }, { "RSP|36", "VQFNP-36" },
            { "RGN|48", "VQFNP-48" }, { "RUR|88", "VQFNP-88" }, { "RND|36", "VQFNP-36" }, { "RHN|36", "VQFNP-36" }, { "RMP|72", "VQFNP-72" },
            { "RVM|76", "VQFNP-MR-76" },
            { "RVC|20", "WQFN-20" }, { "RTA|40", "WQFN-40" }, { "RGH|16", "WQFN-16" }, { "RRJ|16", "WQFN-16" }, { "NHZ|24", "WQFN-24" },
            { "RJB|28", "WQFN-28" }, { "RNH|30", "WQFN-30" }, { "RTZ|16", "WQFN-16" }, { "RLH|24", "WQFN-24" }, { "NGP|8", "WQFN-8" },
            { "NJU|48", "WQFN-48" }, { "RHS|48", "WQFN-48" }, { "RNP|30", "WQFN-30" }, { "RSG|28", "WQFN-28" }, { "NHP|16", "WQFN-16" },
            { "NJV|48", "WQFN-48" }, { "NJN|44", "WQFN-44" }, { "RMQ|24", "WQFN-24" }, { "NJG|36", "WQFN-36" }, { "RLH|28", "WQFN-28" },
            { "RTV|32", "WQFN-32" }, { "NKL|10", "WQFN-10" }, { "RRP|16", "WQFN-16" }, { "RLJ|38", "WQFN-38" }, { "RWA|14", "WQFN-14" },
            { "NKB|60", "WQFN-60" }, { "RSN|32", "WQFN-32" }, { "RSB|40", "WQFN-40" }, { "NKD|64", "WQFN-64" }, { "RUY|28", "WQFN-28" },
            { "NHW|24", "WQFN-24" }, { "RSF|12", "WQFN-12" }, { "NJB|28", "WQFN-28" }, { "RRL|12", "WQFN-12" }, { "NJZ|56", "WQFN-56" },
            { "RTE|16", "WQFN-16" }, { "BQB|16", "WQFN-16" }, { "RUM|16", "WQFN-16" }, { "BQA|14", "WQFN-14" }, { "RMG|12", "WQFN-12" },
            { "RHR|28", "WQFN-28" }, { "RTJ|20", "WQFN-20" }, { "RUK|20", "WQFN-20" }, { "RUA|42", "WQFN-42" }, { "RME|56", "WQFN-56" },
            { "RRW|24", "WQFN-24" }, { "NJA|24", "WQFN-24" }, { "RMH|40", "WQFN-40" }, { "RHU|56", "WQFN-56" }, { "NJX|64", "WQFN-64" },
            { "NKA|60", "WQFN-60" }, { "RRK|16", "WQFN-16" }, { "RTW|24", "WQFN-24" }, { "RNQ|40", "WQFN-40" }, { "RUN|10", "WQFN-10" },
            { "RRQ|20", "WQFN-20" }, { "REE|36", "WQFN-36" }, { "RVK|12", "WQFN-12" }, { "RTY|16", "WQFN-16" }, { "NJE|32", "WQFN-32" },
            { "RJK|38", "WQFN-38" }, { "NJY|54", "WQFN-54" }, { "RTE|20", "WQFN-20" }, { "RTG|32", "WQFN-32" }, { "RMJ|16", "WQFN-16" },
            { "NJH|36", "WQFN-36" }, { "RMN|24", "WQFN-24" }, { "NJK36A|36", "WQFN-36" }, { "RRY|32", "WQFN-32" }, { "NJQ|48", "WQFN-48" },
            { "RWA|18", "WQFN-18" }, { "REF|38", "WQFN-38" }, { "NKC|60", "WQFN-60" }, { "NJL|38", "WQFN-38" }, { "RTR|16", "WQFN-16" },
            { "NKT|100", "WQFN-100" }, { "NKJ|6", "WQFN-6" }, { "NJP|44", "WQFN-44" }, { "NHC|10", "WQFN-10" }, { "RVC|19", "WQFN-19" },
            { "NKF|80", "WQFN-80" }, { "NHY|24", "WQFN-24" }, { "NJK36C|36", "WQFN-36" }, { "NJK36B|36", "WQFN-36" }, { "NJJ|36", "WQFN-36" },
            { "RET|40", "WQFN-40" }, { "NKY|10", "WQFN-10" }, { "NKW|44", "WQFN-44" }, { "NHT|20", "WQFN-20" }, { "NJF|32", "WQFN-32" },
            { "NKN|80", "WQFN-MR-80" }, { "RKM|100", "WQFN-MR-100" }, { "RKD|88", "WQFN-MR-88" },
            { "RWN|16", "X1QFN-16" }, { "RWP|20", "X1QFN-20" },
            { "RVH|8", "X2QFN-8" }, { "DTR|12", "X2QFN-12" }, { "RUC|14", "X2QFN-14" }, { "RUE|12", "X2QFN-12" }, { "DTO|24", "X2QFN-24" },
            { "DTU|16", "X2QFN-16" }, { "NJS|48", "X2QFN-48" }, { "RUD|14", "X2QFN-14" }, { "NJR|48", "X2QFN-48" }, { "RWQ|18", "X2QFN-18" },
            { "RWB|12", "X2QFN-12" }, { "RUG|8", "X2QFN-8" }, { "NJC|28", "X2QFN-28" }, { "RUG|10", "X2QFN-10" }, { "NJM|40", "X2QFN-40" },
            { "PQ|132", "BQFP-132" }, { "PQ|100", "BQFP-100" },
            { "VG|100", "HLQFP-100" }, { "VFD|32", "HLQFP-32" }, { "NNB|128", "HLQFP-128" }, { "PTP|176", "HLQFP-176" }, { "PLP|128", "HLQFP-128" },
            { "VFP|32", "HLQFP-32" }, { "PCB|120", "HLQFP-120" }, { "PTB|48", "HLQFP-48" }, { "PJP|64", "HLQFP-64" }, { "PCA|100", "HLQFP-100" },
            { "PCE|160", "HQFP-160" }, { "PCE|144", "HQFP-144" }, { "PBE|120", "HQFP-120" },
            { "PBP|64", "HTQFP-64" }, { "PGS|44", "HTQFP-44" }, { "PGM|44", "HTQFP-44" }, { "PMD|80", "HTQFP-80" }, { "PKD|48", "HTQFP-48" },
            { "PLD|52", "HTQFP-52" }, { "PVD|64", "HTQFP-64" }, { "PZF|100", "HTQFP-100" }, { "PFD|100", "HTQFP-100" }, { "RFP|144", "HTQFP-144" },
            { "PHD|64", "HTQFP-64" }, { "PHP|48", "HTQFP-48" }, { "PJW|64", "HTQFP-64" }, { "PJD|64", "HTQFP-64" }, { "PAP|64", "HTQFP-64" },
            { "PGP|52", "HTQFP-52" }, { "PVP|64", "HTQFP-64" }, { "PNP|128", "HTQFP-128" }, { "PND|128", "HTQFP-128" }, { "PFP|80", "HTQFP-80" },
            { "PZP|100", "HTQFP-100" }, { "PZD|100", "HTQFP-100" }, { "PQD|120", "HTQFP-120" }, { "PQP|120", "HTQFP-120" },
            { "RCP|64", "HVQFP-64" }, { "RCD|64", "HVQFP-64" },
            { "PM|64", "LQFP-64" }, { "PEU|128", "LQFP-128" }, { "PBK|128", "LQFP-128" }, { "NEY|32", "LQFP-32" }, { "VF|32", "LQFP-32" },
            { "PZ|100", "LQFP-100" }, { "PZA|80", "LQFP-80" }, { "PN|80", "LQFP-80" }, { "PGE|144", "LQFP-144" }, { "PGF|176", "LQFP-176" },
            { "PT|48", "LQFP-48" }, { "PBL|184", "LQFP-184" }, { "NNA|44", "LQFP-44" }, { "PBL|160", "LQFP-160" }, { "PTA|64", "LQFP-64" },
            { "NBF|144", "LQFP-144" }, { "PSF|160", "LQFP-160" }, { "PBK|120", "LQFP-120" }, { "PBL|176", "LQFP-176" },
            { "FR|44", "QFP-44" }, { "PBM|120", "QFP-120" }, { "PBR|64", "QFP-64" }, { "PJU|100", "QFP-100" }, { "PAF|80", "QFP-80" },
            { "PGJ|128", "QFP-128" }, { "PAL|100", "QFP-100" }, { "PJS|48", "QFP-48" }, { "PJY|52", "QFP-52" }, { "PBM|128", "QFP-128" },
            { "PAK|64", "QFP-64" }, { "RC|52", "QFP-52" }, { "PCM|160", "QFP-160" }, { "PH|80", "QFP-80" }, { "PJM|100", "QFP-100" },
            { "NAU|100", "QFP-100" }, { "PJ|100", "QFP-100" }, { "PG|64", "QFP-64" }, { "PCM|144", "QFP-144" }, { "NND|128", "QFP-128" },
            { "NNC|80", "QFP-80" }, { "NBH|64", "QFP-64" }, { "PF|64", "QFP-64" }, { "NBL|240", "QFP-240" }, { "PFF|160", "QFP-160" },
            { "NBK|160", "QFP-160" },
            { "PET|80", "TQFP-80" }, { "RFA|144", "TQFP-144" }, { "PZT|100", "TQFP-100" }, { "PNA|80", "TQFP-80" }, { "PDS|120", "TQFP-120" },
            { "PFB|48", "TQFP-48" }, { "PAG|64", "TQFP-64" }, { "PEG|64", "TQFP-64" }, { "PFC|80", "TQFP-80" }, { "PBS|32", "TQFP-32" },
            { "PAH|52", "TQFP-52" }, { "PGT|44", "TQFP-44" }, { "PJT|32", "TQFP-32" }, { "PDT|128", "TQFP-128" }, { "NEZ|100", "TQFP-100" },
            { "PZW|100", "VQFP-100" }, { "RCE|64", "VQFP-64" },
            { "DWP|16", "HSOIC-16" }, { "DWD|28", "HSOIC-28" }, { "DWP|24", "HSOIC-24" }, { "DDA|8", "HSOIC-8" }, { "DWP|20", "HSOIC-20" },
            { "DWD|16", "HSOIC-16" }, { "DWD|20", "HSOIC-20" }, { "DWD|24", "HSOIC-24" }, { "DTJ|8", "HSOIC-8" }, { "DTH|14", "HSOIC-14" },
            { "DWP|28", "HSOIC-28" },
            { "DKQ|48", "HSSOP-48" }, { "DKQ|56", "HSSOP-56" }, { "DKD|44", "HSSOP-44" }, { "DKD|36", "HSSOP-36" }, { "DKE|44", "HSSOP-44" },
            { "DKE|36", "HSSOP-36" },
            { "DED|44", "HTSSOP-44" }, { "DFD|64", "HTSSOP-64" }, { "DED|28", "HTSSOP-28" }, { "PWD|16", "HTSSOP-16" }, { "DAP|28", "HTSSOP-28" },
            { "PWP|20", "HTSSOP-20" }, { "DCA|64", "HTSSOP-64" }, { "DCA|56", "HTSSOP-56" }, { "DDW|44", "HTSSOP-44" }, { "PWP|28", "HTSSOP-28" },
            { "DAD|32", "HTSSOP-32" }, { "DAP|38", "HTSSOP-38" }, { "DAP|32", "HTSSOP-32" }, { "DFD|56", "HTSSOP-56" }, { "DDV|44", "HTSSOP-44" },
            { "DCA|48", "HTSSOP-48" }, { "PWP|24", "HTSSOP-24" }, { "DCP|38", "HTSSOP-38" }, { "PWP|16", "HTSSOP-16" }, { "PWP|14", "HTSSOP-14" },
            { "PWD|14", "HTSSOP-14" }, { "DAD|38", "HTSSOP-38" }, { "PWD|28", "HTSSOP-28" }, { "PWD|20", "HTSSOP-20" }, { "DED|50", "HTSSOP-50" },
            { "DED|38", "HTSSOP-38" }, { "DAP|30", "HTSSOP-30" }, { "PWA|24", "HTSSOP-24" }, { "PWD|24", "HTSSOP-24" }, { "DED|30", "HTSSOP-30" },
            { "DAD|30", "HTSSOP-30" },
            { "DGQ|10", "HVSSOP-10" }, { "DGQ|28", "HVSSOP-28" }, { "DGR|8", "HVSSOP-8" }, { "DGN|8", "HVSSOP-8" }, { "DGQ|20", "HVSSOP-20" },
            { "DGN|12", "HVSSOP-12" }, { "DGQ|24", "HVSSOP-24" }, { "DGQ|8", "HVSSOP-8" },
            { "DDB|14", "SOIC-14" }, { "DVA|8", "SOIC-8" }, { "NPA|14", "SOIC-14" }, { "DWV|8", "SOIC-8" }, { "DWQ|11", "SOIC-11" },
            { "DWL|8", "SOIC-8" }, { "D|8", "SOIC-8" }, { "D|16", "SOIC-16" }, { "DW|20", "SOIC-20" }, { "DWW|16", "SOIC-16" },
            { "D|14", "SOIC-14" }, { "DW|16", "SOIC-16" }, { "DW|24", "SOIC-24" }, { "DW|18", "SOIC-18" }, { "DFM|20", "SOIC-20" },
            { "DWY|6", "SOIC-6" }, { "D|13", "SOIC-13" }, { "DFG|4", "SOIC-4" }, { "DW|28", "SOIC-28" }, { "D|7", "SOIC-7" },
            { "DWK|14", "SOIC-14" }, { "DFF|5", "SOIC-5" }, { "DFQ|7", "SOIC-7" }, { "D16A|16", "SOIC-16" }, { "DFS|4", "SOIC-4" },
            { "DWK|12", "SOIC-12" }, { "DWC|8", "SOIC-8" }, { "DVG|10", "SOIC-10" }, { "DFH|4", "SOIC-4" },
            { "DVQ|22", "SOP-22" }, { "DVL|16", "SOP-16" }, { "DTC|18", "SOP-18" }, { "DTA|24", "SOP-24" }, { "NBE|28", "SOP-28" },
            { "DVP|29", "SOP-29" }, { "DCW|28", "SOP-28" }, { "DUC|6", "SOP-6" }, { "NS|20", "SOP-20" }, { "DVB|12", "SOP-12" },
            { "NS|16", "SOP-16" }, { "DUA|7", "SOP-7" }, { "NS|24", "SOP-24" }, { "PSA|8", "SOP-8" }, { "NS|14", "SOP-14" },
            { "DVS|10", "SOP-10" }, { "PS|8", "SOP-8" }, { "DTL|8", "SOP-8" }, { "DUB|8", "SOP-8" }, { "DWU|28", "SOP-28" },
            { "NBD|20", "SOP-20" }, { "DTE|40", "SOP-40" }, { "DVM|22", "SOP-22" }, { "DVK|24", "SOP-24" },
            { "DYF|2", "SOT-2" }, { "DCQ|6", "SOT-223-6" }, { "NDC|5", "SOT-223-5" }, { "DCY|4", "SOT-223-4" },
            { "NEA|5", "SOT-23-5" }, { "DYB|5", "SOT-23-5" }, { "DBV|3", "SOT-23-3" }, { "DBV|6", "SOT-23-6" }, { "DBV|5", "SOT-23-5" },
            { "DBZ|3", "SOT-23-3" }, { "DCN|8", "SOT-23-8" }, { "DYD|5", "SOT-23-5" }, { "DZD|4", "SOT-23-4" }, { "DBV|4", "SOT-23-4" },
            { "DYY|14", "SOT-23-THN-14" }, { "DYZ|16", "SOT-23-THN-16" }, { "DDC|5", "SOT-23-THN-5" }, { "DDC|6", "SOT-23-THN-6" }, { "DDF|8", "SOT-23-THN-8" },
            { "DYY|16", "SOT-23-THN-16" },
            { "DYN|10", "SOT-5X3-10" }, { "DRL|5", "SOT-5X3-5" }, { "DTS|8", "SOT-5X3-8" }, { "DRL|8", "SOT-5X3-8" }, { "DYA|2", "SOT-5X3-2" },
            { "DYC|8", "SOT-5X3-8" }, { "DRL|6", "SOT-5X3-6" },
            { "PK|3", "SOT-89-3" }, { "DRT|3", "SOT-9X3-3" }, { "DRT|5", "SOT-9X3-5" }, { "DRT|6", "SOT-9X3-6" },
            { "DCK|5", "SOT-SC70-5" }, { "DCK|6", "SOT-SC70-6" }, { "DCK|3", "SOT-SC70-3" },
            { "DB|16", "SSOP-16" }, { "DB|14", "SSOP-14" }, { "DL|48", "SSOP-48" }, { "DL|56", "SSOP-56" }, { "DB|28", "SSOP-28" },
            { "DBQ|24", "SSOP-24" }, { "DCT|8", "SSOP-8" }, { "DL|28", "SSOP-28" }, { "DBQ|28", "SSOP-28" }, { "DB|20", "SSOP-20" },
            { "DBQ|16", "SSOP-16" }, { "DBQ|20", "SSOP-20" }, { "DB|24", "SSOP-24" }, { "DWJ|36", "SSOP-36" }, { "DB|30", "SSOP-30" },
            { "DFB|34", "SSOP-34" }, { "DFB|24", "SSOP-24" }, { "DFC|32", "SSOP-32" }, { "DFB|28", "SSOP-28" }, { "DCE|44", "SSOP-44" },
            { "DFB|38", "SSOP-38" }, { "DFB|10", "SSOP-10" }, { "DFU|10", "SSOP-10" }, { "DFB|20", "SSOP-20" }, { "DB|38", "SSOP-38" },
            { "DCV|24", "SSOP-24" }, { "DCE|36", "SSOP-36" }, { "DFX|15", "SSOP-15" }, { "DFB|16", "SSOP-16" }, { "DFB|40", "SSOP-40" },
            { "PW|8", "TSSOP-8" }, { "DBT|50", "TSSOP-50" }, { "PW|16", "TSSOP-16" }, { "NEU|14", "TSSOP-14" }, { "DBB|100", "TSSOP-100" },
            { "DBT|20", "TSSOP-20" }, { "DBT|24", "TSSOP-24" }, { "DFE|56", "TSSOP-56" }, { "DAE|30", "TSSOP-30" }, { "DAE|32", "TSSOP-32" },
            { "PW|24", "TSSOP-24" }, { "PW|28", "TSSOP-28" }, { "DBT|44", "TSSOP-44" }, { "DA|38", "TSSOP-38" }, { "PW|14", "TSSOP-14" },
            { "DGG|64", "TSSOP-64" }, { "DGG|48", "TSSOP-48" }, { "DBT|30", "TSSOP-30" }, { "DA|32", "TSSOP-32" }, { "DBB|80", "TSSOP-80" },
            { "PW|20", "TSSOP-20" }, { "DGG|56", "TSSOP-56" }, { "DBT|38", "TSSOP-38" }, { "DAE|38", "TSSOP-38" }, { "DA|30", "TSSOP-30" },
            { "DBT|28", "TSSOP-28" },
            { "DGV|16", "TVSOP-16" }, { "DGV|48", "TVSOP-48" }, { "DGV|38", "TVSOP-38" }, { "DGV|20", "TVSOP-20" }, { "DGV|14", "TVSOP-14" },
            { "DGV|56", "TVSOP-56" }, { "DGV|24", "TVSOP-24" },
            { "DGS|20", "VSSOP-20" }, { "DGX|19", "VSSOP-19" }, { "DCU|8", "VSSOP-8" }, { "DGS|10", "VSSOP-10" }, { "DGS|32", "VSSOP-32" },
            { "DGK|8", "VSSOP-8" }, { "DGS|28", "VSSOP-28" }, { "DGS|24", "VSSOP-24" }, { "DDU|8", "VSSOP-8" },
            { "DQZ|8", "LSON-CLIP-8" }, { "DQP|22", "LSON-CLIP-22" }, { "DQP|12", "LSON-CLIP-12" }, { "DQY|8", "LSON-CLIP-8" },
            { "DQS|20", "SON-20" },
            { "NKH|6", "USON-6" }, { "DRY|6", "USON-6" }, { "NGE|6", "USON-6" }, { "NLB|4", "USON-4" }, { "DSN|10", "USON-10" },
            { "DPV|8", "USON-8" }, { "DQA|10", "USON-10" }, { "RVZ|14", "USON-14" }, { "DQA|9", "USON-9" }, { "DRN|12", "USON-12" },
            { "DPK|6", "USON-6" }, { "DPV|16", "USON-16" }, { "NKK|6", "USON-6" }, { "DPK|5", "USON-5" }, { "DNP|6", "USON-6" },
            { "DRC|9", "VSON-9" }, { "DLF|4", "VSON-4" }, { "DMD|14", "VSON-14" }, { "DTD|8", "VSON-8" }, { "DRK|10", "VSON-10" },
            { "DRW|6", "VSON-6" }, { "DMK|10", "VSON-10" }, { "DRB|8", "VSON-8" }, { "DSJ|12", "VSON-12" }, { "DRM|8", "VSON-8" },
            { "DPN|10", "VSON-10" }, { "DRZ|12", "VSON-12" }, { "DRP|6", "VSON-6" }, { "NHM|14", "VSON-14" }, { "DRC|10", "VSON-10" },
            { "DSU|16", "VSON-16" }, { "DLE|4", "VSON-4" }, { "DPT|5", "VSON-5" }, { "DMT|14", "VSON-14" }, { "DMW|10", "VSON-10" },
            { "DLX|4", "VSON-4" }, { "DLF|6", "VSON-6" }, { "DLY|4", "VSON-4" }, { "DEN|8", "VSON-8" }, { "NHB|10", "VSON-10" },
            { "DRD|6", "VSON-6" }, { "REU|8", "VSON-8" }, { "NHH|14", "VSON-14" }, { "DPA|8", "VSON-8" }, { "DSJ|14", "VSON-14" },
            { "DLE|6", "VSON-6" },
            { "DQH|8", "VSON-CLIP-8" }, { "DQU|8", "VSON-CLIP-8" }, { "DMM|22", "VSON-CLIP-22" }, { "DPB|8", "VSON-CLIP-8" }, { "DNK|8", "VSON-CLIP-8" },
            { "DMV|8", "VSON-CLIP-8" }, { "DQG|8", "VSON-CLIP-8" },
            { "DNH|8", "VSONP-8" }, { "DQJ|8", "VSONP-8" },
            { "DPJ|8", "WSON-8" }, { "DSG|8", "WSON-8" }, { "DTK|8", "WSON-8" }, { "DNY|8", "WSON-8" }, { "DSX|10", "WSON-10" },
            { "DSD|8", "WSON-8" }, { "DQW|8", "WSON-8" }, { "DQK|6", "WSON-6" }, { "NGR|8", "WSON-8" }, { "DRX|10", "WSON-10" },
            { "DML|10", "WSON-10" }, { "DMG|10", "WSON-10" }, { "DPU|14", "WSON-14" }, { "NGF|6", "WSON-6" }, { "NGS|8", "WSON-8" },
            { "DQD|8", "WSON-8" }, { "NGZ|10", "WSON-10" }, { "DEP|6", "WSON-6" }, { "DSC|10", "WSON-10" }, { "DLH|10", "WSON-10" },
            { "RQX|8", "WSON-8" }, { "NGQ|8", "WSON-8" }, { "DSE|6", "WSON-6" }, { "DSQ|10", "WSON-10" }, { "NHN|16", "WSON-16" },
            { "DRF|8", "WSON-8" }, { "DRS|6", "WSON-6" }, { "DQC|10", "WSON-10" }, { "NGN|8", "WSON-8" }, { "DQD|16", "WSON-16" },
            { "NGK|8", "WSON-8" }, { "NGG|6", "WSON-6" }, { "NHE|14", "WSON-14" }, { "NGU|8", "WSON-8" }, { "NHL|14", "WSON-14" },
            { "DSV|12", "WSON-12" }, { "DSM|15", "WSON-15" }, { "NHR|16", "WSON-16" }, { "DQX|2", "WSON-2" }, { "DQB|12", "WSON-12" },
            { "DRR|12", "WSON-12" }, { "DRJ|8", "WSON-8" }, { "DPD|12", "WSON-12" }, { "DEE|6", "WSON-6" }, { "DNT|12", "WSON-12" },
            { "DSK|10", "WSON-10" }, { "DRG|8", "WSON-8" }, { "NGY|10", "WSON-10" }, { "DSS|12", "WSON-12" }, { "DQF|8", "WSON-8" },
            { "DLG|13", "WSON-13" }, { "NHQ|16", "WSON-16" }, { "NGL|8", "WSON-8" }, { "NGD|6", "WSON-6" }, { "NGC|6", "WSON-6" },
            { "NGM|8", "WSON-8" }, { "DMB|6", "WSON-6" }, { "DPR|10", "WSON-10" }, { "NGT|8", "WSON-8" }, { "DRV|6", "WSON-6" },
            { "NHK|14", "WSON-14" }, { "DQD|12", "WSON-12" }, { "DEB|6", "WSON-6" }, { "NGB|6", "WSON-6" }, { "NGV|8", "WSON-8" },
            { "NGJ|6", "WSON-6" }, { "NGA|4", "WSON-4" }, { "NHS|16", "WSON-16" }, { "NGW|8", "WSON-8" }, { "NGH|6", "WSON-6" },
            { "NHA|10", "WSON-10" }, { "DEM|8", "WSON-8" }, { "NKQ|8", "WSON-8" }, { "NHD|10", "WSON-10" }, { "NHG|14", "WSON-14" },
            { "DTT|8", "X1SON-8" }, { "DNX|8", "X1SON-8" }, { "DPY|2", "X1SON-2" }, { "DEC|2", "X1SON-2" },
            { "DTM|8", "X2SON-8" }, { "DPW|5", "X2SON-5" }, { "DQN|4", "X2SON-4" }, { "DTQ|6", "X2SON-6" }, { "DTB|6", "X2SON-6" },
            { "DSF|6", "X2SON-6" }, { "DPF|6", "X2SON-6" }, { "DEA|6", "X2SON-6" }, { "DMR|4", "X2SON-4" }, { "DPL|2", "X2SON-2" },
            { "DQE|8", "X2SON-8" }, { "DPQ|6", "X2SON-6" }, { "DMX|3", "X2SON-3" }, { "DPF|5", "X2SON-5" }, { "DTW|8", "X2SON-8" },
            { "DPF|3", "X2SON-3" }, { "DMY|3", "X2SON-3" }, { "DQM|8", "X2SON-8" }, { "DTX|5", "X2SON-5" }, { "DQL|8", "X2SON-8" },
            { "DPW|4", "X2SON-4" },
            { "NDJ11B|11", "TO-11" }, { "NDJ11E|11", "TO-11" },
            { "NDB|15", "TO-220-15" }, { "KV|7", "TO-220-7" }, { "NEB03A|3", "TO-220-3" }, { "NEB03G|3", "TO-220-3" }, { "NEB03F|3", "TO-220-3" },
            { "KV|15", "TO-220-15" }, { "NDD|3", "TO-220-3" }, { "NEB05F|5", "TO-220-5" }, { "NEB05B|5", "TO-220-5" }, { "KC|3", "TO-220-3" },
            { "KCT|3", "TO-220-3" }, { "NEB05E|5", "TO-220-5" }, { "NDK|11", "TO-220-11" }, { "NEK|15", "TO-220-15" }, { "KC|7", "TO-220-7" },
            { "KC|5", "TO-220-5" }, { "NDE|3", "TO-220-3" }, { "KV|11", "TO-220-11" }, { "KCS|3", "TO-220-3" }, { "NDH|5", "TO-220-5" },
            { "NDL|15", "TO-220-15" }, { "NDG|3", "TO-220-3" }, { "NDZ|7", "TO-220-7" }, { "NDA|11", "TO-220-11" }, { "KVT|7", "TO-220-7" },
            { "KV|5", "TO-220-5" }, { "NDF|3", "TO-220-3" },
            { "KVU|5", "TO-252-5" }, { "NDP|3", "TO-252-3" }, { "KVU|3", "TO-252-3" },
            { "NDR|7", "TO-263-7" }, { "KTT|3", "TO-263-3" }, { "NDQ|5", "TO-263-5" }, { "KTW|7", "TO-263-7" }, { "KTW|9", "TO-263-9" },
            { "KTT|2", "TO-263-2" }, { "KTT|7", "TO-263-7" }, { "KTT|5", "TO-263-5" },
            { "LP|3", "TO-92-3" }, { "LPG|3", "TO-92-3" }, { "LPE|3", "TO-92-3" }, { "LP|2", "TO-92-2" }, { "LPG|2", "TO-92-2" },
            { "NDS|2", "TO-CAN-2" }, { "NDT|3", "TO-CAN-3" }, { "NDU|2", "TO-CAN-2" }, { "K|2", "TO-CAN-2" }, { "LME|10", "TO-CAN-10" },
            { "LMD|8", "TO-CAN-8" }, { "LMC|8", "TO-CAN-8" }, { "LMF|8", "TO-CAN-8" }, { "NDV|3", "TO-CAN-3" }, { "NEQ|4", "TO-CAN-4" },
            { "NEW|2", "TO-CAN-2" }, { "NEP|4", "TO-CAN-4" }, { "NER|4", "TO-CAN-4" }, { "LMG|8", "TO-CAN-8" },
            { "KTC|15", "TO-OTHER-15" }, { "NDN|15", "TO-OTHER-15" }, { "NDM|27", "TO-OTHER-27" }, { "NDN|19", "TO-OTHER-19" }, { "KVC|11", "TO-OTHER-11" },
            { "NES|9", "TO-PMOD-9" }, { "NES|3", "TO-PMOD-3" }, { "NET|15", "TO-PMOD-15" }, { "NDW|7", "TO-PMOD-7" }, { "NDY|11", "TO-PMOD-11" },
            { "ZSV|25", "uCSP-25" }, { "ZSV|16", "uCSP-16" }, { "ZSV|4", "uCSP-4" }, { "ZSZ|25", "uCSP-25" }, { "ZSV|12", "uCSP-12" },
            { "ZSZ|16", "uCSP-16" }, { "ZSV|2", "uCSP-2" }, { "ZSU|11", "uCSP-11" }, { "ZSV|9", "uCSP-9" }, { "ZSV|6", "uCSP-6" },
        };
    }
}
