/*
 * Searches one distributor's web shop for a part number by scraping its HTML and turns each
 * matching result row into a MetaPartDescriptor. SearchPartAsync first loads the shop page so the
 * session cookies are set. It then posts the search to get a numeric search id and posts page
 * requests for that id, one page at a time. ParseTableItems handles each page's item blocks, using
 * GetCategoryFromTree, GetShortPartNumber, the two lookup dictionaries and MergeToPrevious. State
 * for one search lives in instance fields that the loop resets and the parser updates, so the loop
 * must run before the parser reads them. A cancelled search returns the rows gathered so far,
 * while a failed download or parse returns null.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.Model;
using MyParts.MetaSearch;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MyParts.DistributorSearch
{
	class SearchDistributorLomex : IMetaPartSearch
	{
		/// <summary>
		/// Class-wide logger named after the declaring type.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Shop page: it is loaded first, used as the referer on every post, and is the base of the
		/// OpenLink shown to the user.
		/// </summary>
		private static readonly string CONST_BASE_URL = @"http://www.lomex.hu/hu/webshop/";
		/// <summary>
		/// Target of every form post, and the prefix for relative detail, image and datasheet
		/// links.
		/// </summary>
		private static readonly string CONST_POST_URL = @"http://www.lomex.hu/";
		/// <summary>
		/// Page size used to turn the reported hit count into a page count.
		/// </summary>
		private static readonly int RECORDS_PER_PAGES = 50;
		/// <summary>
		/// Upper bound on pages fetched per search, however many hits the site reports.
		/// </summary>
		private static readonly int MAX_PAGES = 5;
		/// <summary>
		/// Last row added to a result list. It stays set across pages, so a duplicate at the top of
		/// one page can be merged into the last row of the page before; it is reset to null at the
		/// start of each search loop.
		/// </summary>
		private MetaPartDescriptor prevDescriptor = null;
		/// <summary>
		/// Rows kept on the current page; ParseTableItems sets it back to zero for every page.
		/// </summary>
		private int pageRecords;
		/// <summary>
		/// Rows that passed the search-name check over the whole search, counting rows later merged
		/// away; it ends up in progress.TotalRecords.
		/// </summary>
		private int totalRecords;
		/// <summary>
		/// Number of pages to fetch, and the divisor for progress. It is replaced by a computed
		/// value once the first page arrives.
		/// </summary>
		private int maxPages = MAX_PAGES;

		public MetaPartSource MetaSourceId => MetaPartSource.DISTI_LOMEX;
		public DistributorSource DistributorSourceId => DistributorSource.LOMEX;

		/// <summary>
		/// Runs the whole search flow. Each step checks for cancellation right after its await and
		/// returns the partial list when cancelled. Every download or parse failure reports a
		/// failure cause and returns null, and a reported count of zero returns an empty list at
		/// 100 percent. The CookieContainer is created per call, so cookies never leak between
		/// searches.
		/// </summary>
		public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
		{
			// instance for this thread
			CookieContainer cookies = new CookieContainer();
			// Rows from all pages go into this single list; a cancelled run returns it as is.
			List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();
			Log.Debug(@"Lomex: meta part search for: " + searchString);

			// load search page to get cookies
			progress.OpenLink = CONST_BASE_URL;
			// This first GET is only there to set up the session cookies that the later posts rely
			// on; the document itself is checked only for null.
			var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.InternalWebClient, CONST_BASE_URL, progress, progress.Cts, cookies);
			// About a fifth of the overall progress is counted as done once the session is open.
			progress.Report(20);
			// Cancelled before any search was sent, so the returned list is still empty.
			if (progress.Cts.IsCancellationRequested)
			{
				return resultList;
			}

			if (htmlDoc == null)
			{
				Log.Warn(@"Lomex: htmlDoc root is null.");
				progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
				return null;
			}

			#region UserName & Password
			string userName = null;
			string password = null;
			#endregion

			#region Login
			if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(password))
			{
				var myParameters = new System.Collections.Specialized.NameValueCollection();
				myParameters["act"] = @"login";
				myParameters["nick"] = userName;
				myParameters["pass"] = password;
				string loginStatus = await DownloadUtil.PostDataAndDownloadStringAsync(DownloadUtil.DownloadMethod.InternalWebClient, CONST_POST_URL, myParameters, progress, progress.Cts, cookies, CONST_BASE_URL);
				if (progress.Cts.IsCancellationRequested)
				{
					return resultList;
				}
				progress.Report(20);

				if (loginStatus?.Equals(@"1") == false)
				{
					Log.Warn(@"Lomex: Login failed. Continue anyway.");
				}
			}
			#endregion

			#region Setup Search
			// these settings are stay for further requests on this session
			CookieUtil.AddCookie(cookies, CONST_POST_URL, @"rownum", @"2");
			// These display-option cookies must be in the container before the search and page
			// requests, because the server reads them from the session on every following post.
			CookieUtil.AddCookie(cookies, CONST_POST_URL, @"picture", @"3");
			CookieUtil.AddCookie(cookies, CONST_POST_URL, @"instock", @"1");
			#endregion

			#region Search and get SearchId
			// Search type and group codes go into the dosearch form; type is also written into the
			// OpenLink fragment below.
			int type = 5; // Cikkszám
			int group = 0; // Összes termék
			var searchParameters = new System.Collections.Specialized.NameValueCollection();
			searchParameters[@"act"] = @"dosearch";
			searchParameters[@"type"] = type.ToString();
			searchParameters[@"group"] = group.ToString();
			searchParameters[@"search"] = searchString;

			// get searchId
			string response = await DownloadUtil.PostDataAndDownloadStringAsync(DownloadUtil.DownloadMethod.InternalWebClient, CONST_POST_URL, searchParameters, progress, progress.Cts, cookies, CONST_BASE_URL);
			if (progress.Cts.IsCancellationRequested)
			{
				return resultList;
			}
			progress.Report(40);

			// The dosearch reply body must be a bare integer search id. A null reply, or text that
			// doesn't parse, counts as a failed download.
			if (response == null || !int.TryParse(response, out int searchId))
			{
				Log.Warn(@"Lomex: dosearch is null.");
				progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
				return null;
			}

			// Browsable link to the same search, built as a hash fragment on the shop page with
			// the URL-encoded search text and the type code.
			progress.OpenLink = string.Format(@"{0}#/page,0/search,{1}/stype,{2}/sidx,1", CONST_BASE_URL, WebUtility.UrlEncode(searchString), type);

			#endregion

			#region Loop to get items
			// Warning: reuse same list instance
			prevDescriptor = null;
			pageRecords = 0;
			totalRecords = 0;
			// pageNumber is incremented at the top of each pass, so inside the loop body it
			// already holds the 1-based number of the page being handled.
			int pageNumber = 0;
			bool hasMorePages = false;
			// Zero-based page index sent as the "from" field; it goes up by one after each parsed
			// page.
			int from = 0;
			do
			{
				// Zero-based copy captured by the progress lambda below, so later increments don't
				// change it.
				int pageNo = pageNumber++;
				// Maps this page's download progress from 0 to 100 into its share of the whole
				// run; for example pageNo 1, maxPages 5 and e 50 report (100 + 50) / 5 = 30.
				var pageProgress = new Progress<int>(e => { progress.Report(((pageNo * 100) + e) / maxPages); });
				searchParameters = new System.Collections.Specialized.NameValueCollection();
				searchParameters[@"act"] = @"listitems";
				searchParameters[@"id"] = searchId.ToString();
				searchParameters[@"from"] = from.ToString();
				searchParameters[@"search"] = @"";
				// Each page is a fresh post of listitems with the search id and page offset; the
				// empty search field and the session cookies come with it.
				htmlDoc = await WebScrapingUtil.PostDataAndGetHtmlDocument(DownloadUtil.DownloadMethod.InternalWebClient, CONST_POST_URL, searchParameters, pageProgress, progress.Cts, cookies, CONST_BASE_URL);
				if (progress.Cts.IsCancellationRequested)
				{
					return resultList;
				}
				// Marks this page as done on the overall scale, for example page 2 of 5 reports
				// 40.
				progress.Report((pageNumber * 100) / maxPages);

				if (htmlDoc == null)
				{
					Log.Warn(@"Lomex: listitems is null.");
					progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
					return null;
				}

				// page 0: recalculate total pages
				if (pageNumber == 1)
				{
					// start page, tells how many items found {if( 15808 )}
					maxPages = 1;
					// The first page carries the total hit count inside an "if( N )" text. If the
					// pattern is missing or the number doesn't parse as an int, maxPages stays 1
					// and only this page is read.
					Match countMatch = Regex.Match(htmlDoc.Text, @"if\( ([0-9.]+) \)");
					if (countMatch.Success && countMatch.Groups.Count == 2 && int.TryParse(countMatch.Groups[1].Value, out int recordCount))
					{
						// Zero hits ends the search at once with an empty list and full progress.
						if (recordCount == 0)
						{
							progress.Report(100);
							return resultList;
						}

						// Ceiling division of hits by page size, capped at MAX_PAGES: 120 hits
						// give 1 + 119 / 50 = 3 pages, 50 give 1, 51 give 2, and 15808 give 317,
						// capped to 5.
						maxPages = Math.Min(MAX_PAGES, (1 + ((recordCount - 1) / RECORDS_PER_PAGES)));
					}
				}

				// Each result item is a div whose class contains item_content; every such node
				// becomes one candidate row.
				string xpath = @".//div[contains(@class, 'item_content')]";
				HtmlNodeCollection htmlRows = htmlDoc.DocumentNode.SelectNodes(xpath);
				// A page with no item blocks counts as a parser error, even after earlier pages
				// were read.
				if (htmlRows != null)
				{
					// Parses this page's rows. It also updates totalRecords, pageRecords and
					// prevDescriptor on this instance.
					var tempList = ParseTableItems(htmlRows, searchString, searchMode, progress, cookies);
					if (tempList == null)
					{
						if (pageNumber == 0)
						{
							Log.Warn(@"Lomex: List is null.");
							progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
							return null;
						}
						else
						{
							break;
						}
					}
					// Rows merged into an earlier row by ParseTableItems are already left out of
					// tempList.
					resultList.AddRange(tempList);

					// go for next page?
					hasMorePages = pageNumber < maxPages;
					// Advances the offset by one page, not by RECORDS_PER_PAGES.
					from += 1;
				}
				else
				{
					Log.Warn(@"Lomex: parsing of result table failed.");
					progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
					return null;
				}
			} while (hasMorePages && !progress.Cts.IsCancellationRequested);

			// summary
			progress.TotalRecords = totalRecords;
			// Forces the bar to 100, since the per-page reports only reach it when every counted
			// page was fetched.
			progress.Report(100);

			#endregion
			return resultList;
		}

		/// <summary>
		/// Turns the item blocks of one page into part descriptors. Rows without a tree or
		/// description node, rows whose cleaned text is empty, and rows that fail the name check
		/// are skipped silently. Accepted rows are counted and then dropped when they merge into
		/// prevDescriptor; otherwise they are added and become the new prevDescriptor.
		/// </summary>
		private IList<MetaPartDescriptor> ParseTableItems(HtmlNodeCollection htmlRows, string searchString, SearchMode searchMode, WebProgress progress, CookieContainer cookies)
		{
			List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();
			// Page-level counter; totalRecords is left to run on across pages.
			pageRecords = 0;

			foreach (HtmlNode htmlRow in htmlRows)
			{
				// TREE
				HtmlNode htmlItemTree = htmlRow.SelectSingleNode(@".//div[contains(@class, 'item_tree')]");
				// The item_tree text is the category breadcrumb; it decides the category, a
				// possible resistor-type parameter and the circuit-protection flag used in name
				// splitting.
				if (htmlItemTree != null)
				{
					string itemTreeStr = StringUtil.GetTrimmedUTF8(htmlItemTree.InnerText);
					MetaSearchCategory category = GetCategoryFromTree(itemTreeStr, out bool circuitProtection, out IList<MetaPartParameter> usedParams);

					// DESCRIPTION
					HtmlNode htmlItemDesc = htmlRow.SelectSingleNode(@".//div/div[contains(@class, 'item_desc')]");
					// The description node holds the name, manufacturer code, description and
					// order number as one line of text.
					if (htmlItemDesc != null)
					{
						// CLEAN TEXT
						string itemStr = StringUtil.GetTrimmedUTF8(htmlItemDesc.InnerText)?.Replace(@"* CSAK HELYBEN VEHETŐ ÁT *", @"")?.Replace(@"*KIZÁRÓLAG VÁLLALKOZÁSOK RÉSZÉRE*", @"")?.Replace(@"Ł", @"")?.Replace(@"˝", @"")?.Replace(@"  ", @" ")?.Trim();
						// By this point, itemStr has the shop's notice markers and two stray
						// characters removed and double spaces folded; each Replace is
						// null-conditional, so a null from GetTrimmedUTF8 stays null and the row
						// is skipped.
						if (!string.IsNullOrEmpty(itemStr))
						{
							string partName = null;
							string partNameFull = null;
							string manufacturer = null;
							string description = null;
							string orderNumber = null;

							// PATH partNameFull, manufacturer, description, orderNumber
							Match itemMatch = Regex.Match(itemStr, @"(.*?) *\(( |[&A-Z-Ü ]{2,3})(?:;[&A-Z-Ü ]{1,3})?\) *(.*) \[ (.*) \]");
							// Expected layout: name, a manufacturer code of two or three letters
							// (or a lone space) in parentheses with an optional second code after
							// a semicolon, the description, then the order number in square
							// brackets. For example "BC547B (PHI) NPN 45V [ 123 ]" gives name
							// "BC547B", code "PHI", description "NPN 45V" and order number "123".
							// A code that is only a space trims to empty and later becomes
							// "Unknown".
							if (itemMatch.Success && itemMatch.Groups.Count == 5)
							{
								manufacturer = itemMatch.Groups[2].Value?.Trim();
								partNameFull = itemMatch.Groups[1].Value?.Trim();
								description = itemMatch.Groups[3].Value?.Trim();
								orderNumber = itemMatch.Groups[4].Value?.Trim();
								partName = GetShortPartNumber(partNameFull, category, ref description, true, circuitProtection);
							}
							else
							{
								// Check without manufacturer
								itemMatch = Regex.Match(itemStr, @"(.*?) \[ (.*) \]");
								// Fallback for rows without a manufacturer code: everything before
								// " [ " is both the full name and the description. If neither
								// pattern matches, all fields stay null.
								if (itemMatch.Success && itemMatch.Groups.Count == 3)
								{
									partNameFull = itemMatch.Groups[1].Value?.Trim();
									description = partNameFull;
									orderNumber = itemMatch.Groups[2].Value?.Trim();
									partName = GetShortPartNumber(partNameFull, category, ref description, false, circuitProtection);
								}
							}

							// Three tries, from narrowest to widest: the short name, then the full
							// name, then the whole row text.
							string searchMatchResult = MetaSearchUtil.CheckPartNameMatch(partName, searchString, searchMode);

							// Alternative check (maybe the search string a part of the item
							if (string.IsNullOrEmpty(searchMatchResult))
							{
								searchMatchResult = MetaSearchUtil.CheckPartNameMatch(partNameFull, searchString, searchMode);
							}

							// Alternative check (maybe the search string a part of the item
							if (string.IsNullOrEmpty(searchMatchResult))
							{
								// Matching on the whole row text would return text that holds more
								// than the name, so a hit is swapped for the short name. If
								// partName is null, the swap leaves the result empty and the row
								// is dropped.
								searchMatchResult = MetaSearchUtil.CheckPartNameMatch(itemStr, searchString, searchMode);
								if (!string.IsNullOrEmpty(searchMatchResult))
								{
									// as itemstr contains not only the manuf and part number we have to overwrite
									searchMatchResult = partName;
								}
							}

							// Only rows that pass one of the name checks are counted and built.
							if (!string.IsNullOrEmpty(searchMatchResult))
							{
								// SUMMARY
								totalRecords++;
								// Both counters go up before the merge check, so merged duplicates
								// still count toward the totals.
								pageRecords++;
								// PREPARE
								MetaPartDescriptor part = new MetaPartDescriptor
								{
									DistributorSource = DistributorSourceId,
									Name = partName,
									Description = description?.Trim(),
									OrderNumber = orderNumber,
									Category = category,
									Parameters = usedParams,
								};

								// Manufacturer codes are looked up by exact, case-sensitive key;
								// unknown codes are stored as written, and rows with no code get
								// "Unknown".
								if (!string.IsNullOrEmpty(manufacturer))
								{
									if (LomexManufacturerMappingDictionary.TryGetValue(manufacturer, out string r))
									{
										part.AddManufacturer(r);
									}
									else
									{
										part.AddManufacturer(manufacturer);
									}
								}
								else
								{
									part.AddManufacturer(@"Unknown");
								}

								// NOTE: category might overwritten on next step if it concatenae from more elements
								if (part.Category == MetaSearchCategory.NONE)
								{
									// A category still unset from the tree is guessed from the row
									// text and the short name.
									part.Category = MetaSearchUtil.GetCategoryFromDescription(itemStr, part.Name);
								}

								// Package and extra parameters are read from the full row text;
								// the parameters are added to the list that GetCategoryFromTree
								// created for this row.
								part.Package = MetaSearchUtil.GetPackageNameFromDescription(itemStr, part.Category);
								MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, itemStr, part.Name);

								// DATASHEET
								string xpathDatasheet = @".//a";
								// The first anchor inside the description is the detail link.
								var htmlA = htmlItemDesc.SelectSingleNode(xpathDatasheet);
								if (htmlA != null)
								{
									// Restores a "#" that the site encodes as %23 in the href.
									part.DetailsUrl = htmlA.GetAttributeValue("href", null)?.Replace(@"%23", @"#");
									// Any link not starting with "http" is treated as relative and
									// gets the post URL in front. A missing href gives null here,
									// which leaves just the post URL.
									if (part.DetailsUrl?.StartsWith(@"http") != true)
									{
										part.DetailsUrl = CONST_POST_URL + part.DetailsUrl;
									}
								}

								// IMAGE
								var htmlImage = htmlRow.SelectSingleNode(@".//div[contains(@class, 'item_image')]/a/img");
								if (htmlImage != null)
								{
									// An empty or missing src skips the image entirely.
									string url = htmlImage.GetAttributeValue(@"src", "");
									if (!string.IsNullOrEmpty(url))
									{
										// Only spaces and parentheses are percent-encoded before
										// the relative path is joined to the post URL; other
										// characters pass through unchanged.
										url = CONST_POST_URL + url.Replace(" ", "%20").Replace(@"(", @"%28").Replace(@")", @"%29");
										part.ProductImage = new MetaPartImage
										{
											Name = @"Product Image",
											FileName = @"ProductImage.jpg",
											Link = url,
											Cookies = cookies,
											Referer = CONST_POST_URL
										};
									}
								}

								// add datasheet
								var htmlPdfLink = htmlRow.SelectSingleNode(@".//div[contains(@class, 'item_pdf')]/a");
								if (htmlPdfLink != null)
								{
									// Only links ending in .pdf, compared without regard to case,
									// become datasheets; other links in the pdf block are ignored.
									string link = htmlPdfLink.GetAttributeValue(@"href", "");
									if (link?.EndsWithIgnoreCase(@".pdf") == true)
									{
										// The datasheet is named after the resolved manufacturer,
										// and its file name joins manufacturer and short name,
										// made safe for the file system.
										MetaPartDatasheet datasheetLink = new MetaPartDatasheet
										{
											DistributorSource = DistributorSourceId,
											Name = part.Manufacturer,
											FileName = FileUtil.ConvertToSafefileName(part.Manufacturer + StringUtil.CH_UNDERLINE + part.Name) + @".pdf",
											Link = CONST_POST_URL + link.Replace(" ", "%20").Replace(@"(", @"%28").Replace(@")", @"%29"),
											Manufacturer = part.Manufacturer,
											Cookies = cookies,
											Referer = CONST_POST_URL
										};
										part.DatasheetLinks.Add(datasheetLink);
									}
								}

								// check for STOCK
								string packageUnit = @"";
								string stockLevel = @"";
								// Minimum order quantity defaults to one unless the stock text
								// marks the package as not divisible.
								string moc = @"1"; // default is 1

								// STOCK
								HtmlNode htmlStock = htmlRow.SelectSingleNode(@".//div[contains(@class, 'item_stock')]");
								// Without an item_stock node, the package unit and stock level
								// stay empty and the minimum order quantity stays "1".
								if (htmlStock != null)
								{
									string stockStr = StringUtil.GetTrimmedUTF8(htmlStock.InnerText);
									// Full form: package unit, free text, then a numeric stock
									// figure. For "Csomagolási egység: 10 db ... Készlet: 250 db"
									// the unit is "10" and the stock "250", and the minimum order
									// is "10" only if the middle text holds the not-divisible
									// marker.
									Match matchRes = Regex.Match(stockStr, @"Csomagolási egység: ([0-9]+) db(.*?)Készlet: ([0-9]+) db");
									if (matchRes.Success && matchRes.Groups.Count == 4)
									{
										packageUnit = matchRes.Groups[1].Value;
										stockLevel = matchRes.Groups[3].Value;
										moc = matchRes.Groups[2].Value?.ContainsIgnoreCase(@"Nem bontható!") == true ? packageUnit : @"1";
									}
									else
									{
										// Second form, where only an in-stock word follows the
										// unit; the exact quantity is unknown, so the stock level
										// is written as "1+".
										matchRes = Regex.Match(stockStr, @"Csomagolási egység: ([0-9]+) db(.*?)RAKTÁRON");
										if (matchRes.Success && matchRes.Groups.Count == 3)
										{
											packageUnit = matchRes.Groups[1].Value;
											stockLevel = @"1+";
											moc = matchRes.Groups[2].Value?.ContainsIgnoreCase(@"Nem bontható!") == true ? packageUnit : @"1";
										}
									}
								}

								// PRICE
								string priceStr = @"";
								// Price is read from the gross price block; anything that doesn't
								// match a number followed by "Ft" leaves the price empty.
								HtmlNode htmlPrice = htmlRow.SelectSingleNode(@".//div[contains(@class, 'item_pricestr brutto')]");
								if (htmlPrice != null)
								{
									string priceSrcStr = StringUtil.GetTrimmedUTF8(htmlPrice.InnerText);
									Match priceMatch = Regex.Match(priceSrcStr, @"([0-9.]+) ?Ft");
									// culture independed tryparse
									if (priceMatch.Success && priceMatch.Groups.Count == 2 && DoubleUtil.TryParseInvariant(priceMatch.Groups[1].Value, out double priceTemp))
									{
										// The parsed number is printed again with a fixed " Ft"
										// suffix, for example "1234 Ft" stays "1234 Ft".
										priceStr = priceTemp.ToString() + @" Ft";
									}
								}

								// Order info entries go in a fixed order: order number, stock,
								// minimum order, then the price header and price row; each is
								// added only when its value is present.
								if (!string.IsNullOrEmpty(part.OrderNumber))
								{
									part.OrderInfoParameters.Add(
											new MetaPartOrderInfo
											{
												Name = @"@ColumnDistributorSearchAvailNameOrderNr",
												Description = @"@ColumnDistributorSearchAvailTooltipOrderNr",
												Value = part.OrderNumber
											});
								}

								if (!string.IsNullOrEmpty(stockLevel))
								{
									part.StockLevel = stockLevel;
									part.OrderInfoParameters.Add(
											new MetaPartOrderInfo
											{
												Name = @"@ColumnDistributorSearchAvailNameStock",
												Description = @"@ColumnDistributorSearchAvailTooltipStock",
												Value = stockLevel
											});
								}
								// moc always holds either "1" or a digit string from the stock
								// pattern, so this entry is always added.
								if (!string.IsNullOrEmpty(moc))
								{
									part.OrderInfoParameters.Add(
											new MetaPartOrderInfo
											{
												Name = @"@ColumnDistributorSearchAvailNameMOC",
												Description = @"@ColumnDistributorSearchAvailTooltipMOC",
												Value = moc
											});
								}
								if (!string.IsNullOrEmpty(priceStr))
								{
									// A header entry with only a name, followed by the price row.
									part.OrderInfoParameters.Add(
											new MetaPartOrderInfo
											{
												Name = @"@ColumnDistributorSearchAvailNamePrices",
											});
									// The price row uses the package unit as its label, so the
									// price is shown against that quantity; the label is empty
									// when no stock text matched.
									part.OrderInfoParameters.Add(
											new MetaPartOrderInfo
											{
												Name = packageUnit,
												Description = @"@ColumnDistributorSearchAvailTooltipPrices",
												Value = priceStr,
												HasBullet = false
											});
								}

								Log.Debug(@"Add part: " + part);
								// When the row duplicates the previous one it is dropped, and
								// prevDescriptor keeps pointing at the first copy.
								if (!MergeToPrevious(prevDescriptor, part))
								{
									resultList.Add(part);
									prevDescriptor = part;
								}
							}
						}
					}
				}
			}
			return resultList;
		}

		/// <summary>
		/// Decides whether current is a duplicate of prev. Name, resolved manufacturer and detail
		/// link must be exactly equal, and the descriptions may differ by at most 6 edits in
		/// Damerau-Levenshtein distance. Nothing is copied between the two; the caller just skips
		/// current.
		/// </summary>
		private bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current)
		{
			if (prev == null)
			{
				// No previous row at the start of a search, so nothing can merge.
				return false;
			}

			// NAME
			if (!string.Equals(prev.Name, current.Name))
			{
				return false;
			}

			// MANUFACTURER
			if (!string.Equals(prev.Manufacturer, current.Manufacturer))
			{
				return false;
			}

			// URL
			if (!string.Equals(prev.DetailsUrl, current.DetailsUrl))
			{
				return false;
			}

			// DESC: Text and number -> to be sure allow on deviation from describtion
			if (DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) > 6)
			{
				// Descriptions three characters apart still merge, while seven edits apart keep
				// both rows.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the same descriptor after a 1 ms delay, since the search rows already carry all
		/// the detail data.
		/// </summary>
		public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
		{
			//for this distributor the search part data contains the overall data
			await Task.Delay(1);
			return part;
		}

		/// <summary>
		/// Always reports success after a 1 ms delay, because the datasheet links were already
		/// built during parsing.
		/// </summary>
		public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
		{
			//for this distributor the search part data contains the datasheet links
			await Task.Delay(1);
			return true;
		}

		/// <summary>
		/// Splits the full name into a short part number and extra description text, writing the
		/// extra text back through description. Patterns are tried in order and the first that
		/// matches wins; if none matches, the full name comes back unchanged and description is not
		/// touched.
		/// </summary>
		private string GetShortPartNumber(string partNameFull, MetaSearchCategory category, ref string description, bool hasManufacturer, bool circuitProtection)
		{
			// Passive categories keep the full name as the part number, with no splitting.
			switch (category)
			{
				case MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC:
				case MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC:
				case MetaSearchCategory.PASSIVE_CAPACITOR_FILM:
				case MetaSearchCategory.PASSIVE_INDUCTOR:
				case MetaSearchCategory.PASSIVE_RESISTOR:
					return partNameFull;
				default:
					Match match;
					if (hasManufacturer)
					{
						// Circuit-protection rows move the speed or type keyword and any text
						// after it into the description, keeping the leading text as the part
						// number.
						if (circuitProtection)
						{
							// For "T 1A TIME LAG 5x20" the lazy first group grows until a keyword
							// follows: the result is "T 1A", and the description becomes "TIME LAG
							// 5x20 " plus the old description.
							match = Regex.Match(partNameFull, @"(.+?) (CERAMIC  ?TIME LAG|TIME LAG|VERY FAST|FAST|POLYFUSE|MULTIFUSE) ?(.*)?");
							if (match.Success && match.Groups.Count == 4)
							{
								description = match.Groups[2].Value?.Trim() + @" " + match.Groups[3].Value?.Trim() + @" " + description;
								return match.Groups[1].Value?.Trim();
							}
						}

						// A leading product-type keyword moves into the description, and the rest
						// of the name becomes the part number.
						match = Regex.Match(partNameFull, @"(BIZTOSÍTÉK FOGL.|HŐBIZTOSÍTÉK AX.|HŐBIZTOSÍTÉK RAD.|THERMOSTAT|FORRASZTÓ GYANTA|FORRASZTÓ KRÉM|FORRASZTÓ OLAJ|FORRASZTÓ ÓN|FORRASZTÓ GYANTA OLDAT|FORRASZTÓ GYANTA|TÁVTARTÓ FÉM|TÁVTARTÓ MŰANYAG|GYORSMARATÓ|KÉMIAI ÓNOZÓ|MARATÁSÁLLÓ FILCTOLL|SPRAY) (.*)");
						if (match.Success && match.Groups.Count == 3)
						{
							description = match.Groups[1].Value?.Trim() + @" " + description;
							return match.Groups[2].Value?.Trim();
						}

						// Keyword, then one word, then the rest: the single word after the keyword
						// is the part number. Here the description is replaced with keyword plus
						// the rest instead of being extended.
						match = Regex.Match(partNameFull, @"(F CSATLAKOZÓ APA|F CSATLAKOZÓ TOLDÓ|MŰSZER DIGITAL|SZERSZÁM FOGÓ|SZERSZÁM CS.FOGÓ|SZERSZÁM CSIPESZ|SZERSZÁM ÓNSZIPPANTÓ|SZERSZÁM ÓNSZÍVÓ|SZERSZÁM PÁKA|SZERSZÁM PÁKAHEGY|SZERSZÁM PÁKASZIVACS) (.+?) (.*)");
						if (match.Success && match.Groups.Count == 4)
						{
							description = match.Groups[1].Value?.Trim() + @" " + match.Groups[3].Value?.Trim();
							return match.Groups[2].Value?.Trim();
						}

						// Crystal and filter rows keep the text before the keyword as the part
						// number and move the keyword and any tail to the front of the
						// description.
						match = Regex.Match(partNameFull, @"(.+?) (QUARZ|QUARTZ|RF FILTER|SAW FILTER|FILTER|SAW RESONATOR|CER.RESONATOR|RESONATOR|OSCILLATOR) ?(.*)?");
						if (match.Success && match.Groups.Count == 4)
						{
							description = match.Groups[2].Value?.Trim() + @" " + match.Groups[3].Value?.Trim() + @" " + description;
							return match.Groups[1].Value?.Trim();
						}

						// transitor-s can have: BC846B NXP SOT23, szam joforma: BC846B / NXP SOT23. ignore that, because of reverse conversion: name + " NXP"
						if (partNameFull?.EndsWith(@" )") == true)
						{
							// Removes the space before a closing parenthesis at the end, so the
							// last-space split below doesn't leave a lone ")" as the part number.
							partNameFull = partNameFull.Replace(@" )", @")");
						}

						// Last resort: the greedy first group splits at the last space, so "AAA
						// BBB CCC" gives part number "CCC" and puts "AAA BBB " in front of the
						// description. A name with no space doesn't match and comes back whole.
						match = Regex.Match(partNameFull, @"(.*) (.*)");
						if (match.Success && match.Groups.Count == 3)
						{
							description = match.Groups[1].Value?.Trim() + @" " + description;
							return match.Groups[2].Value?.Trim();
						}
					}
					else
					{
						// Same keyword-word-rest split as the manufacturer branch, for tool and
						// spacer rows without a manufacturer code.
						match = Regex.Match(partNameFull, @"(SZERSZÁM FOGÓ|SZERSZÁM CS.FOGÓ|SZERSZÁM CSIPESZ|SZERSZÁM ÓNSZÍVÓ|SZERSZÁM PÁKA|SZERSZÁM PÁKAHEGY|SZERSZÁM PÁKASZIVACS|TÁVTARTÓ FÉM|TÁVTARTÓ MŰANYAG) (.+?) (.*)");
						if (match.Success && match.Groups.Count == 4)
						{
							description = match.Groups[1].Value?.Trim() + " " + match.Groups[3].Value?.Trim();
							return match.Groups[2].Value?.Trim();
						}

						// The first group may be empty; the keyword and any text before it go to
						// the description, and everything after the keyword becomes the part
						// number.
						match = Regex.Match(partNameFull, @"(.*?)(ALÁTÉT|METR. ANYA|LEMEZCSAVAR|CSAVAR|AKKU CERUZA|AKKU GÓLIÁT|AKKU MEMÓRIA|AKKU MIKRO|AKKU ZSELÉS|ADAPTER|HŐBIZTOSÍTÉK AX.|HŐBIZTOSÍTÉK RAD.|ACCESSORIES BUTTON|JACK|BUZZER) (.*)");
						if (match.Success && match.Groups.Count == 4)
						{
							description = match.Groups[1].Value?.Trim() + @" " + match.Groups[2].Value?.Trim();
							return match.Groups[3].Value?.Trim();
						}

						// Connector, battery and meter rows keep the text before the keyword as
						// the part number; the keyword and the rest replace the description.
						match = Regex.Match(partNameFull, @"(.+?) (SZTEREO|MONO|LENGŐ|BEÉPÍTHETŐ|NYÁK|CSIPTETŐS|FELÜLETRE|BEPATTAN.|BEPATTANÓ|CSAVAROS|CINK-KL.|CINK-LEVEGŐ|SUPER ALKALINE|ULTRA ALKALINE|ULTRA PLUS ALKALINE|LITIUM|CLAMP METER|MULTIMETER|MŰSZERÉSZ|MŰSZERDOBOZ) (.*)");
						if (match.Success && match.Groups.Count == 4)
						{
							description = match.Groups[2].Value?.Trim() + @" " + match.Groups[3].Value?.Trim();
							return match.Groups[1].Value?.Trim();
						}
					}
					// Reached when no pattern matched, including every branch above that fell
					// through.
					return partNameFull;
			}
		}

		/// <summary>
		/// Maps the breadcrumb text to a category through the key in LomexCategoryMappingDictionary
		/// that the text starts with. It also returns a fresh parameter list per call, which the
		/// caller later fills further, and a flag for the circuit-protection branch of the tree.
		/// </summary>
		private MetaSearchCategory GetCategoryFromTree(string itemTree, out bool circuitProtection, out IList<MetaPartParameter> parameters)
		{
			// Checked on its own, apart from the dictionary, so the flag is set for every row
			// under that branch whatever category it maps to.
			circuitProtection = itemTree.StartsWith(@"Áramkörvédelem");
			// Stays NONE when no key is a prefix; the caller then guesses the category from the
			// row text.
			MetaSearchCategory detectedCategory = MetaSearchCategory.NONE;
			parameters = new List<MetaPartParameter>();
			// Matching uses a prefix test, so a short key such as a single top-level word covers
			// every sub-branch below it; the loop stops at the first key found in enumeration
			// order.
			foreach (KeyValuePair<string, MetaSearchCategory> search in LomexCategoryMappingDictionary)
			{
				if (itemTree.StartsWith(search.Key))
				{
					detectedCategory = search.Value;
					break;
				}
			}

			// RESISTOR TYPE
			if (detectedCategory == MetaSearchCategory.PASSIVE_RESISTOR)
			{
				// Resistor subtype comes from the last breadcrumb element, compared without regard
				// to case; other endings add no parameter.
				if (itemTree.EndsWithIgnoreCase(@"Szénréteg"))
				{
					MetaSearchUtil.AddParamToList(parameters, MetaSearchParam.PASSIVE_RESISTOR_TYPE, @"Carbon film", null, MetaPartParameter.MetaPartParameterType.MAX);
				}
				else if (itemTree.EndsWithIgnoreCase(@"Fémréteg"))
				{
					MetaSearchUtil.AddParamToList(parameters, MetaSearchParam.PASSIVE_RESISTOR_TYPE, @"Metal film", null, MetaPartParameter.MetaPartParameterType.MAX);
				}
				else if (itemTree.EndsWithIgnoreCase(@"Metaloxid"))
				{
					MetaSearchUtil.AddParamToList(parameters, MetaSearchParam.PASSIVE_RESISTOR_TYPE, @"Metal oxid", null, MetaPartParameter.MetaPartParameterType.MAX);
				}
				else if (itemTree.EndsWithIgnoreCase(@"Teljesítmény ellenállások"))
				{
					MetaSearchUtil.AddParamToList(parameters, MetaSearchParam.PASSIVE_RESISTOR_TYPE, @"Wire wound", null, MetaPartParameter.MetaPartParameterType.MAX);
				}
			}
			return detectedCategory;
		}

		/// <summary>
		/// Shop page address exposed through the search interface.
		/// </summary>
		public string BaseUrl => CONST_BASE_URL;

		// NOTE: ordered dictionary
		public static Dictionary<string, MetaSearchCategory> LomexCategoryMappingDictionary = new Dictionary<string, MetaSearchCategory>
		{
			//ANALOG_AUDIO_AMP, // Audio Intergrated Circuits
			{ @"Integrált áramkörök » Furatszerelt » Audio", MetaSearchCategory.ANALOG_AUDIO_AMP },
			//NOTE: Looks semi used!
			{ @"Integrált áramkörök » SMD » Audio", MetaSearchCategory.ANALOG_AUDIO_AMP },

			//ANALOG_OPAMP, // II. Operational amplifiers
			{ @"Integrált áramkörök » Furatszerelt » Műveleti erősítő", MetaSearchCategory.ANALOG_OPAMP },
			{ @"Integrált áramkörök » SMD » Műveleti erősítő", MetaSearchCategory.ANALOG_OPAMP },

			//ANALOG_VOLTAGE_REFERENCE, // Voltage references
			{ @"Integrált áramkörök » Furatszerelt » Referencia", MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE },
			{ @"Integrált áramkörök » SMD » Referencia", MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE },


			//DIODE_BRIDGE, // IV.I. Transistors/Diodes [Mixed aggregates contains a diodes and Transistor Darlington]
			{ @"Diódahíd", MetaSearchCategory.DIODE_BRIDGE },
			//DIODE_RECTIFIER, // General- and high voltage diodes
			{ @"Dióda » Furatszerelt » Egyenirányító", MetaSearchCategory.DIODE_RECTIFIER },
			//NOTE: SMD Rectifiers are listed under Diode » SMD » Egyenirányitó
			{ @"Dióda » SMD » Egyenirányitó", MetaSearchCategory.DIODE_RECTIFIER },


			//DIODE_SWITCH, // II.II.I. Signal- and Schottky diodes
			{ @"Dióda » Furatszerelt » Kapcsoló", MetaSearchCategory.DIODE_SWITCH },
			//NOTE: SMD switch diodes are listed under Diode » SMD » Kis jelű kapcsoló diódák
			{ @"Dióda » SMD » Kis jelű kapcsoló diódák", MetaSearchCategory.DIODE_SWITCH },

			//DIODE_SCHOTTKY // II.II.I. Signal- and Schottky diodes [same site as signal diodes]
			{ @"Dióda » Furatszerelt » Schottky", MetaSearchCategory.DIODE_SCHOTTKY },
			//NOTE: SMD Schottky diodes are listed under Diode » SMD » Schottky
			{ @"Dióda » SMD » Schottky", MetaSearchCategory.DIODE_SCHOTTKY },

			//DIODE_TVS, // IV.II. TVS or transient suppressor diodes
			{ @"Dióda » Furatszerelt » Transiens suppressor", MetaSearchCategory.DIODE_TVS },
			//NOTE: SMD transients suppressor diodes are listed under Diode » SMD » Transiens suppressor
			{ @"Dióda » SMD » Transiens suppressor", MetaSearchCategory.DIODE_TVS },
			{ @"Áramkörvédelem » Transiens suppressor", MetaSearchCategory.DIODE_TVS },

			//DIODE_ZENER, // II.II.III. Zener diodes
			{ @"Dióda » Furatszerelt » Zéner", MetaSearchCategory.DIODE_ZENER },
			{ @"Dióda » SMD » Zéner", MetaSearchCategory.DIODE_ZENER },


			//TRANSISTOR_BJT, // III. General- and special bipolar transistors
			{ @"Tranzisztor » Furatszerelt » Bipoláris", MetaSearchCategory.TRANSISTOR_BJT },
			{ @"Tranzisztor » SMD » Bipoláris ", MetaSearchCategory.TRANSISTOR_BJT },

			//TRANSISTOR_IGBT, // IV.II. IGBT Transistors
			{ @"Tranzisztor » Furatszerelt » IGBT", MetaSearchCategory.TRANSISTOR_IGBT },

			//TRANSISTOR_MOSFET, // IV.III. MOSFET Transistors
			{ @"Tranzisztor » Furatszerelt » SiC (Szilicium Carbid)", MetaSearchCategory.TRANSISTOR_MOSFET },

			//TRANSISTOR_UJT, // IV.V.I. UJT PUT
			{ @"Triac, Thyristor, Diac » Furatszerelt » Programozható UJT (PUT)", MetaSearchCategory.TRANSISTOR_UJT },

			//TRIGGER_DIAC, // Diac
			{ @"Triac, Thyristor, Diac » Furatszerelt » Diac", MetaSearchCategory.TRIGGER_DIAC },

			// TRIGGER_SCR, // Rectifier Diodes Controlled ( Thyristor / SCR )
			{ @"Triac, Thyristor, Diac » Furatszerelt » Tirisztor", MetaSearchCategory.TRIGGER_SCR },
			{ @"Triac, Thyristor, Diac » SMD » Tirisztor", MetaSearchCategory.TRIGGER_SCR },

			//TRIGGER_TRIAC, // IV.III. Triac Thyristors
			{ @"Triac, Thyristor, Diac » Furatszerelt » Triak", MetaSearchCategory.TRIGGER_TRIAC },
			{ @"Triac, Thyristor, Diac » SMD » Triak", MetaSearchCategory.TRIGGER_TRIAC },

			//OPTO_OPTOCOUPLER,
			{ @"Optoelektronika, LED, LCD » Furatszerelt » Optocsatolók", MetaSearchCategory.OPTO_OPTOCOUPLER },
			{ @"Optoelektronika, LED, LCD » SMD » Optocsatolók", MetaSearchCategory.OPTO_OPTOCOUPLER },

			//Logic 4000B Series" // I. Logical Integrated Circuits
			{ @"Integrált áramkörök » Furatszerelt » Logikai áramkörök » 4000 széria", MetaSearchCategory.DIGITAL_4000 },
			{ @"Integrált áramkörök » SMD » Logikai áramkörök » 4000 széria", MetaSearchCategory.DIGITAL_4000 },


			//Logic 74HC Series" // I. Logical Integrated Circuits
			{ @"Integrált áramkörök » Furatszerelt » Logikai áramkörök » 74- széria", MetaSearchCategory.DIGITAL_7400 },
			{ @"Integrált áramkörök » SMD » Logikai áramkörök » 74- széria", MetaSearchCategory.DIGITAL_7400 },


			//CAPACITOR_CERAMIC, // Ceramic capacitors
			{ @"Kondenzátor » Furatszerelt » Kerámia", MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC },
			//NOTE: SMD Ceramic capacitors are listed under Kondenzátor » SMD » Kerámia
			{ @"Kondenzátor » SMD » Kerámia", MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC },


			// CAPACITOR_ELECTROLITIC, // Electrolytic capacitors
			{ @"Kondenzátor » Furatszerelt » Elkó", MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC },
			//NOTE: SMD electrolic capacitors are listed under Kondenzátor » SMD » Elkó
			{ @"Kondenzátor » SMD » Elkó", MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC },


			//CAPACITOR_FILM // Foil capacitors
			{ @"Kondenzátor » Furatszerelt » Fólia", MetaSearchCategory.PASSIVE_CAPACITOR_FILM },
			//NOTE: SMD foil capacitors are listed under Kondenzátor » SMD » Fólia
			{ @"Kondenzátor » SMD » Fólia", MetaSearchCategory.PASSIVE_CAPACITOR_FILM },


			// PASSIVE_INDUCTOR, // Coils, Inductance, Chokes
			{ @"Induktivitás", MetaSearchCategory.PASSIVE_INDUCTOR },


			//PASSIVE_RESISTOR, // Passive Resistors]
			{ @"Ellenállás » Furatszerelt » Fix", MetaSearchCategory.PASSIVE_RESISTOR },
			{ @"Ellenállás » SMD » Fix", MetaSearchCategory.PASSIVE_RESISTOR },

			// PASSIVE_QUARTZ_AND_FILTER // Crystal resonator, Filter, ...
			{ @"Kvarc, rez., oszc., szűrő", MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER },

			// PASSIVE_TRANSFORMER // Transzformátorok
			{ @"Transzformátor", MetaSearchCategory.PASSIVE_TRANSFORMER },
		};

		//NOTE: manufacturer mapping
		public static Dictionary<string, string> LomexManufacturerMappingDictionary = new Dictionary<string, string>
		{
			{ @"ABC", @"ABC Electroincs group" },
			{ @"ABR", @"Abracon" },
			{ @"ACT", @"Advanced Crystal Technology" },
			{ @"AD", @"Analog Devices" },
			{ @"AGI", @"Agilent" },
			{ @"AKE", @"Asahi Kasei" },
			{ @"AKI", @"Asahi Kasei" },
			{ @"ALE", @"Allegro" },
			{ @"ALP", @"ALPS Electric" },
			{ @"ALT", @"Altera" },
			{ @"AMC", @"A.M.C" },
			{ @"AMD", @"Advanced Micro Devices" },
			{ @"AMP", @"Amphenol" },
			{ @"APE", @"APEX" },
			{ @"APX", @"Airpax" },
			{ @"ARC", @"Arcoletric" },
			{ @"ARN", @"Arnold Magnetic" },
			{ @"ARS", @"Arcotronics" },
			{ @"ASS", @"Assman" },
			{ @"ATM", @"Atmel" },
			{ @"AVA", @"Avago Technologies" },
			{ @"AVG", @"Agilent" },
			{ @"AVX", @"AVX" },
			{ @"B-B", @"Burr-Brown" },
			{ @"BCC", @"BC Components" },
			{ @"BEY", @"Vishay" },
			{ @"BOU", @"Bourns" },
			{ @"BOT", @"Botthand Enterprise" },
			{ @"BRO", @"Broadcom" },
			{ @"BRT", @"Bright Led Electronics" },
			{ @"BSI", @"Brilliance Semiconductor" },
			{ @"BTR", @"Brooktree" },
			{ @"CAD", @"Caddock Electronics" },
			{ @"CCR", @"Coilcraft" },
			{ @"CDI", @"Continental Device" },
			{ @"CHT", @"Weller Cooper Hand Tools" },
			{ @"CIR", @"Cirrus Logic" },
			{ @"CML", @"CML Technologies" },
			{ @"COM", @"Comus International" },
			{ @"COP", @"Cooper Bussmann" },
			{ @"CRC", @"CRC Industries" },
			{ @"CRY", @"Crydom" },
			{ @"CTS", @"CTS Electrocomponents" },
			{ @"CTZ", @"Citizen" },
			{ @"CYG", @"Unknown" },
			{ @"CYP", @"Cypress" },
			{ @"C&K", @"Unknown" },
			{ @"DAL", @"Dallas Semiconductor" },
			{ @"DAV", @"Davico" },
			{ @"DEC", @"Degson Electronics" },
			{ @"DEG", @"Unknown" },
			{ @"DEL", @"Delta" },
			{ @"DIA", @"Dialog Semiconductor" },
			{ @"DID", @"Diodes Incorporated" },
			{ @"DIO", @"Diotec" },
			{ @"DIS", @"Displaytech" },
			{ @"DNA", @"DNA" },
			{ @"ELN", @"Elna" },
			{ @"EKM", @"EKULIT" },
			{ @"EPC", @"Epcos" },
			{ @"EPS", @"Epson" },
			{ @"ERO", @"ERO" },
			{ @"ERI", @"Electronic Relay India" },
			{ @"ETC", @"Unknown" },
			{ @"EVE", @"Everlight Electronics" },
			{ @"EVL", @"Everel Group" },
			{ @"FAI", @"Fairchild" },
			{ @"FCI", @"FCI Electronics" },
			{ @"FER", @"FerroXcube (Yageo)" },
			{ @"FEM", @"Unknown" },
			{ @"FNG", @"Fenghua" },
			{ @"FOX", @"FOX Electronics" },
			{ @"FRA", @"Fractus" },
			{ @"FRE", @"Frontier Electronics" },
			{ @"FRS", @"Freescale Semiconductor" },
			{ @"FRT", @"Fair-Rite" },
			{ @"FRY", @"Feryster" },
			{ @"FST", @"Fastron" },
			{ @"FUJ", @"Fujitsu" },
			{ @"FTD", @"Future Technology Devices" },
			{ @"FYL", @"Foryard Optoelectronics" },
			{ @"G-S", @"Gold Star Connectors" },
			{ @"GAI", @"Gainta Industries" },
			{ @"GE", @"General Electric" },
			{ @"GÜN", @"W.Günther" },
			{ @"GP", @"GP" },
			{ @"GS", @"General Semiconductor" },
			{ @"HAH", @"Hahn" },
			{ @"HAM", @"Hamlin" },
			{ @"HAR", @"Harris" },
			{ @"HEY", @"Heyco" },
			{ @"HIR", @"Hirose" },
			{ @"HIT", @"Hitachi" },
			{ @"HLY", @"Highly" },
			{ @"HMC", @"Hittite Microwave Corporation" },
			{ @"HON", @"Hongli Tronic" },
			{ @"HP", @"Hewlett Packard" },
			{ @"HRF", @"Hope Microelectronics" },
			{ @"HOS", @"Hosiden" },
			{ @"HTN", @"Hitano" },
			{ @"HWL", @"Honeywell" },
			{ @"HYA", @"Huey Jann Electronics" },
			{ @"HYN", @"Hynix" },
			{ @"IDT", @"Integrated Device Technology" },
			{ @"INC", @"Intersil" },
			{ @"IND", @"Indel" },
			{ @"INF", @"Infineon" },
			{ @"INM", @"Intermos" },
			{ @"INT", @"Intel" },
			{ @"IR", @"International Rectifier" },
			{ @"IQD", @"IQD Frequency Product" },
			{ @"ISK", @"Iskra" },
			{ @"ISS", @"Integrated Silicon Solution" },
			{ @"ITT", @"ITT Industries" },
			{ @"ITW", @"ITW Pancon" },
			{ @"IXY", @"IXYS" },
			{ @"JAM", @"Jamicon" },
			{ @"JAU", @"Jauch Quartz" },
			{ @"JST", @"JST" },
			{ @"JTE", @"Suzhou Xusheng Electronic" },
			{ @"KAS", @"Kaschke" },
			{ @"KDS", @"KDS Daishinku" },
			{ @"KEC", @"Korea Electronics" },
			{ @"KEM", @"Kemet" },
			{ @"KEP", @"Kepo" },
			{ @"KIC", @"Kingtronics" },
			{ @"KIN", @"Kingbright" },
			{ @"KNI", @"Knitter-Switch" },
			{ @"KOA", @"Koa" },
			{ @"KPR", @"Köporc" },
			{ @"KYO", @"Kyocera" },
			{ @"LAT", @"Lattice" },
			{ @"LEL", @"Lelon" },
			{ @"LFS", @"LittelFuse" },
			{ @"LGS", @"LG Semiconductors" },
			{ @"LIN", @"Linfinity" },
			{ @"LIT", @"LiteOn" },
			{ @"LLE", @"Luxeon" },
			{ @"LSE", @"LianSheng Electronic" },
			{ @"LTC", @"Linear Technology" },
			{ @"LUX", @"G.Luxon" },
			{ @"MAC", @"Macronix" },
			{ @"MAG", @"Magnetics" },
			{ @"MAR", @"Marquadt" },
			{ @"MAS", @"Micro Analog System" },
			{ @"MAX", @"Maxim" },
			{ @"MCH", @"Microchip" },
			{ @"MCI", @"Mini-Circuits" },
			{ @"MCL", @"Micrel" },
			{ @"MCM", @"Micrometalls" },
			{ @"MDR", @"Meder Electronic" },
			{ @"ME", @"Makrai Elektronik" },
			{ @"MEC", @"Mitsumi" },
			{ @"MEV", @"Mikroelektronikai Vallalat" },
			{ @"MIC", @"Micron" },
			{ @"MIT", @"Mitsubishi" },
			{ @"MMI", @"Monolithic Memories" },
			{ @"MOL", @"Molex" },
			{ @"MOT", @"Motorola" },
			{ @"MPS", @"Monolithic Power Systems" },
			{ @"MTL", @"Mitel" },
			{ @"MW", @"Mean Well" },
			{ @"MUR", @"Murata" },
			{ @"NAI", @"Matsushita" },
			{ @"NCC", @"Nic Components" },
			{ @"NCH", @"Nichia" },
			{ @"NDK", @"Nihon Dempa Kogyo" },
			{ @"NEC", @"NEC" },
			{ @"NEO", @"Neosid" },
			{ @"NIC", @"Nichicon" },
			{ @"NID", @"Nidec" },
			{ @"NIP", @"Nippon Chemi-Con" },
			{ @"NUM", @"Numonix" },
			{ @"NSC", @"National Semiconductor" },
			{ @"NSK", @"Jenjaan Quartek" },
			{ @"NTR", @"Neltron Idustrial" },
			{ @"NVE", @"NVE" },
			{ @"NVT", @"Novatek" },
			{ @"NXE", @"Nexperia" },
			{ @"NXP", @"NXP Semiconductors" },
			{ @"OHM", @"Ohmite" },
			{ @"OKI", @"OKI" },
			{ @"OMR", @"Omron" },
			{ @"ONS", @"Onsemi" },
			{ @"OPT", @"OPTEK" },
			{ @"OSR", @"Osram" },
			{ @"OWF", @"Ole Wolff Electronics" },
			{ @"PAN", @"Panasonic" },
			{ @"PAP", @"EBM Papst" },
			{ @"PCH", @"Philips" },
			{ @"PER", @"Pericom Semicondutor" },
			{ @"PHI", @"Philips" },
			{ @"PHY", @"Phycomp" },
			{ @"PIH", @"Piher" },
			{ @"PJT", @"PanJit" },
			{ @"POW", @"Power Innovations" },
			{ @"PRE", @"Precidip" },
			{ @"PRH", @"Preh" },
			{ @"PTR", @"PTR Messtechnik" },
			{ @"PUL", @"Pulse Electronics" },
			{ @"PWR", @"Power Integrations" },
			{ @"QIM", @"Qimonda" },
			{ @"QTC", @"Quality Technology" },
			{ @"RAK", @"Rakon" },
			{ @"RAM", @"Ramtron" },
			{ @"RAY", @"Rayex" },
			{ @"REC", @"RECOM" },
			{ @"REM", @"Remix" },
			{ @"REN", @"Renesas" },
			{ @"RFM", @"RFMD" },
			{ @"RIC", @"Ricoh" },
			{ @"RIF", @"Rifa" },
			{ @"RLT", @"Realtek" },
			{ @"ROE", @"ROE" },
			{ @"ROH", @"Rohm" },
			{ @"RST", @"Raystar" },
			{ @"RUB", @"Rubycon" },
			{ @"S-S", @"Shiny-Space" },
			{ @"SAC", @"Sino-American Electronics" },
			{ @"SAM", @"Samsung" },
			{ @"SAN", @"Sanyo" },
			{ @"SAY", @"Samyoung" },
			{ @"SCH", @"Schurter" },
			{ @"SCI", @"Unknown" },
			{ @"SCN", @"Unknown" },
			{ @"SCO", @"Scott" },
			{ @"SEC", @"Secme" },
			{ @"SEI", @"Seiko" },
			{ @"SEM", @"Semikron" },
			{ @"SER", @"Sony Ericsson" },
			{ @"SFR", @"Schaffner" },
			{ @"SHA", @"Samwha" },
			{ @"SHP", @"Sharp" },
			{ @"SIB", @"SIBA" },
			{ @"SIE", @"Siemens" },
			{ @"SIR", @"Sirenza Microdevices" },
			{ @"SIW", @"Siward" },
			{ @"SLA", @"Silicon Labs" },
			{ @"SLD", @"Sunlord" },
			{ @"SLX", @"Signal-Lux" },
			{ @"SNY", @"Sony" },
			{ @"SPA", @"Spansion" },
			{ @"SPC", @"SPC-Multicomp" },
			{ @"SPE", @"Spectrol" },
			{ @"SPR", @"Sprague" },
			{ @"STC", @"Semtech" },
			{ @"STE", @"Stelvio" },
			{ @"STM", @"STMicroelectronics" },
			{ @"STP", @"Stackpole Electronics" },
			{ @"STX", @"Supertex" },
			{ @"STY", @"Stanley" },
			{ @"SUM", @"Sumida" },
			{ @"SUN", @"Sunon" },
			{ @"SUP", @"Supertronic" },
			{ @"SYF", @"Syfer Technology" },
			{ @"T-T", @"T&T Connection System" },
			{ @"T-Y", @"Taiyo Yuden" },
			{ @"TAK", @"Takamisawa" },
			{ @"TAL", @"Talema" },
			{ @"TCL", @"Viking Tech" },
			{ @"TDK", @"TDK" },
			{ @"TEA", @"Teapo" },
			{ @"TEM", @"Temic" },
			{ @"TES", @"Tesla" },
			{ @"TFK", @"Telefunken" },
			{ @"THI", @"Thine" },
			{ @"THL", @"Triwoods Holding" },
			{ @"TI", @"Texas Instruments" },
			{ @"TIT", @"TA-I Technology" },
			{ @"TLK", @"Tele Quartz Group Crystal" },
			{ @"TLM", @"Tianli" },
			{ @"TKN", @"NEC" },
			{ @"TOS", @"Toshiba" },
			{ @"TRA", @"Transcom" },
			{ @"TRC", @"Unknown" },
			{ @"TRO", @"Tronser Trimmer" },
			{ @"TRQ", @"Triquint Semiconductor" },
			{ @"TRX", @"Trxcom Electronic" },
			{ @"TSC", @"Taiwan Semiconductor" },
			{ @"TUN", @"Tungsram" },
			{ @"TXC", @"TXC" },
			{ @"TYC", @"Tyco" },
			{ @"UCH", @"Uchiya" },
			{ @"UEC", @"Upec" },
			{ @"UMC", @"United Microelectronic" },
			{ @"VAC", @"VacuumSchmelze" },
			{ @"VIK", @"Viking Tech" },
			{ @"VIS", @"Vishay" },
			{ @"VLS", @"VLSI Solution" },
			{ @"VIT", @"Vitrohm" },
			{ @"WAL", @"Walsin" },
			{ @"WIC", @"Wickmann" },
			{ @"WIM", @"Wima" },
			{ @"WIN", @"Winbond" },
			{ @"WLF", @"Wolf" },
			{ @"WME", @"Wolfson Micro Electronics" },
			{ @"WOE", @"Woer" },
			{ @"WML", @"Wolfson Micro Electronics" },
			{ @"WÜR", @"Würth" },
			{ @"XIL", @"Xilinx" },
			{ @"YAG", @"Yageo" },
			{ @"YAM", @"Yamatake" },
			{ @"YET", @"Yangjie" },
			{ @"YOL", @"YOLDAL" },
			{ @"ZIL", @"Zilog" },
			{ @"ZIP", @"Zippy" },
			{ @"ZMD", @"Zentrum Mikroelektronic" },
			{ @"ZOW", @"Zowie Technolgy Corporation" },
			{ @"ZRL", @"Zarlink Seminconductor" },
			{ @"ZTX", @"Zetex" }
		};

	}
}
