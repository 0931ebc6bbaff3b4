/*
 * Provides the shared search entry for marking-code sources. A subclass runs the online search,
 * and if that returns null while a complete listing was not asked for, matching rows are read from
 * a local cache instead. The cache is a zip archive read through ZHRStream, which is prepared with
 * a key before any entry is opened. The archive holds one semicolon-separated CSV entry per
 * source. Each matching row becomes a MarkingCodeDescriptor built through the descriptor's merge
 * methods, and progress receives the record count and completion.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System;
using HtmlAgilityPack;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using MCore.Utils;
using Model = MyParts.Model;
using MyParts.WebScraping;
using System.Text;

namespace MyParts.MarkingCodeSearch
{
  internal abstract class SearchMarkingBase : IMarkingCodeSearch
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public abstract string BaseUrl { get; }
    public abstract MarkingCodeSource SourceId { get; }
    public abstract Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll);

    /// <summary>
    /// Only a null online result triggers the cache, and only when getThemAll is false. An empty
    /// list is returned as it is.
    /// </summary>
    public async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeAsync(string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
    {
      var resultList = await SearchMarkingCodeOnlineAsync(searchString, searchMode, progress, getThemAll);

      if ((resultList is null) && (!getThemAll))
      {
        resultList = await SearchMarkingCodeCacheAsync(SourceId, searchString, searchMode, progress);
        if (resultList is not null)
        {
          progress.IsFailed = false;  // Got results from cache, assume success.
        }
      }

      return resultList;
    }

    private async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeCacheAsync(MarkingCodeSource source, string searchString, SearchMode searchMode, WebProgress progress)
    {
      try
      {
        Log.Debug($"{source}: Get cached result for: " + searchString);
        var resultList = new List<MarkingCodeDescriptor>();

        var zipPath = Model.AssetManager.GetAssetFullPath(Model.AssetManager.AssetType.MarkingCache, "Marking");
        // With no archive there is no fallback, and the null keeps the online failure in place.
        if (!File.Exists(zipPath))
        {
          return null;
        }

        var entryName = source.ToString() + ".csv";
        int totalRecords = 0;

        // Reading and unzipping run on the thread pool. The lambda fills resultList and
        // totalRecords, which are read once it has been awaited.
        await Task.Run(() =>
        {
          using (FileStream fs = File.OpenRead(zipPath))
          using (var zhrStream = new ZHRStream(fs))
          using (var zipFile = new ZipFile(zhrStream))
          {
            // The key bytes are this type's assembly-qualified name cut at the first '+'. Without
            // a '+', Substring throws and the catch below returns null.
            string passPhrase = MethodBase.GetCurrentMethod().DeclaringType.AssemblyQualifiedName;
            int dotPos = passPhrase.IndexOf("+");
            var key = Encoding.UTF8.GetBytes(passPhrase.Substring(0, dotPos));
            zhrStream.Prepare(zipFile, key);
            ZipEntry entry = zipFile.GetEntry(entryName);
            // A missing entry still reaches the progress report below, so the caller sees 100%
            // with zero records and a null result.
            if(entry is null)
            {
              Log.Info($"Cannot find cache entry for {source}");
              resultList = null;
              return;
            }

            // The fields are source name, pipe-separated markings, part type, then pipe-separated
            // manufacturers, packages, pin counts and descriptions. Lines with any other field
            // count are skipped silently.
            const int fieldCount = 7;
            using (var entryStream = zipFile.GetInputStream(entry))
            using (var streamReader = new StreamReader(entryStream, Encoding.UTF8))
            {
              int entryCount = 0;
              string line;
              while ((line = streamReader.ReadLine()) != null)
              {
                entryCount++;
                var entryArray = line.Split(new char[] { StringUtil.CH_SEMICOLON });
                if ((entryArray is not null) && (entryArray.Length == fieldCount))
                {
                  var sourceStr = entryArray[0];
                  if (source.ToString().Equals(sourceStr))
                  {
                    // Null means none of the row's markings matches the search, so the row is
                    // skipped.
                    var markingList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(entryArray[1], searchString, searchMode, StringUtil.CH_PIPE, false);
                    if (markingList is not null)
                    {
                      var marking = new MarkingCodeDescriptor();
                      marking.AddSource(SourceId);
                      marking.MergeMarkings(markingList);
                      var partTypeStr = entryArray[2];
                      marking.PartType = partTypeStr;
                      var manufacturerListStr = entryArray[3];
                      if (!string.IsNullOrEmpty(manufacturerListStr))
                      {
                        var manufacturerList = StringUtil.SplitAndTrim(manufacturerListStr, StringUtil.CH_PIPE);
                        marking.MergeManufacturers(new List<string>(manufacturerList));
                      }
                      var packageListStr = entryArray[4];
                      if (!string.IsNullOrEmpty(packageListStr))
                      {
                        var packageList = StringUtil.SplitAndTrim(packageListStr, StringUtil.CH_PIPE);
                        marking.MergePackages(new List<string>(packageList));
                      }
                      var pinCountListStr = entryArray[5];
                      if (!string.IsNullOrEmpty(pinCountListStr))
                      {
                        // Pieces that are not numbers are dropped: "8|x|14" gives [8, 14].
                        var pinCountList = pinCountListStr.Split(new char[] { StringUtil.CH_PIPE }).Select(s => { if (!int.TryParse(s.Trim(), out var n)) { return (int?)null; } else { return n; } }).Where(n => n.HasValue).Select(n => n.Value).ToList();
                        marking.MergePinCounts(pinCountList);
                      }
                      var descrListStr = entryArray[6];
                      if (!string.IsNullOrEmpty(descrListStr))
                      {
                        var descrList = StringUtil.SplitAndTrim(descrListStr, StringUtil.CH_PIPE);
                        marking.MergeDescriptions(new List<string>(descrList));
                      }
                      // totalRecords counts every matching row, but at most 500 descriptors are
                      // returned.
                      totalRecords++;
                      if (resultList.Count < 500)
                      {
                        resultList.Add(marking);
                      }
                    }
                  }
                }
              }
            }
          }
        });

        progress.TotalRecords = totalRecords;
        progress.Report(100);

        return resultList;
      }
      catch (Exception ex)
      {
        // Any exception, from opening the file to parsing, is logged and becomes null, the same
        // signal as a missing cache.
        Log.Warn("EXCEPTION: " + ex.Message);
        Log.Warn($"Cannot search cache for {source}");
        return null;
      }
    }

    /// <summary>
    /// Default for sources that have no datasheet lookup: returns false after a 1 ms delay.
    /// </summary>
    public virtual async Task<bool> LoadDatasheetLink(MarkingCodeDatasheet linkInfo, WebProgress progress)
    {
      await Task.Delay(1);
      return false;
    }
  }
}
