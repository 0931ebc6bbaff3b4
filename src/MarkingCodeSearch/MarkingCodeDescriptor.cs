/*
 * Collects what one or more searches report about a marking code and merges further results into
 * it. Merge hands each list to its own merger, which appends, removes duplicates, usually sorts,
 * and replaces the property with a new list. Manufacturer, package and description lists start
 * with the StringUtil.STR_DASH2 placeholder and pin counts start with 0. That placeholder is
 * dropped once a real value joins it. Descriptions are also thinned so that prefixes and
 * near-duplicates are removed.
 */
using MCore.Utils;
using System.Collections.Generic;
using System.Linq;

namespace MyParts.MarkingCodeSearch
{
  public class MarkingCodeDescriptor
  {
    public List<MarkingCodeSource> SourceList { get; set; } = new List<MarkingCodeSource>();
    public List<string> MarkingList { get; set; } = new List<string>();
    public string PartType { get; set; }
    public List<string> ManufacturerList { get; set; } = new List<string> { StringUtil.STR_DASH2 };
    public List<string> PackageList { get; set; } = new List<string> { StringUtil.STR_DASH2 };
    public List<int> PinCountList { get; set; } = new List<int> { 0 };
    public List<string> PackageImageUrlList { get; set; } = new List<string>();
    public List<string> DescriptionList { get; set; } = new List<string> { StringUtil.STR_DASH2 };
    public List<MarkingCodeDatasheet> DatasheetUrlList { get; set; } = new List<MarkingCodeDatasheet>();

    /// <summary>
    /// PartType is not merged, so the receiver keeps its own value.
    /// </summary>
    public void Merge(MarkingCodeDescriptor other)
    {
      MergeSources(other.SourceList);
      MergeMarkings(other.MarkingList);
      MergeManufacturers(other.ManufacturerList);
      MergePackages(other.PackageList);
      MergePinCounts(other.PinCountList);
      MergePackageImageUrls(other.PackageImageUrlList);
      MergeDescriptions(other.DescriptionList);
      MergeDatasheetUrls(other.DatasheetUrlList);
    }

    public void AddSource(MarkingCodeSource source)
    {
      if (!SourceList.Contains(source))
      { SourceList.Add(source); }
    }

    /// <summary>
    /// Null or empty input leaves the list untouched. Otherwise the property is reassigned to a new
    /// distinct, sorted list, so a reference to the old list taken earlier does not see the merge.
    /// The other mergers behave the same way.
    /// </summary>
    public void MergeSources(List<MarkingCodeSource> sourceList)
    {
      if (sourceList?.Count > 0)
      {
        SourceList.AddRange(sourceList);
        SourceList = SourceList.Distinct().OrderBy(s => s).ToList();
      }
    }

    public void MergeMarkings(List<string> markingList)
    {
      if (markingList?.Count > 0)
      {
        MarkingList.AddRange(markingList);
        MarkingList = MarkingList.Distinct().OrderBy(m => m).ToList();
      }
    }

    public void MergeManufacturers(List<string> manufacturerList)
    {
      if (manufacturerList?.Count > 0)
      {
        ManufacturerList.AddRange(manufacturerList);
        ManufacturerList = ManufacturerList.Distinct().OrderBy(m => m).ToList();
        // The placeholder stays only while it is the sole entry: [STR_DASH2] merged with [A, B]
        // gives [A, B].
        if (ManufacturerList.Count > 1)
        {
          ManufacturerList.Remove(StringUtil.STR_DASH2);
        }
      }
    }

    public void MergePackages(List<string> packageList)
    {
      if (packageList?.Count > 0)
      {
        PackageList.AddRange(packageList);
        PackageList = PackageList.Distinct().OrderBy(p => p).ToList();
        if (PackageList.Count > 1)
        {
          PackageList.Remove(StringUtil.STR_DASH2);
        }
      }
    }

    public void MergePinCounts(List<int> pinCountList)
    {
      if (pinCountList?.Count > 0)
      {
        PinCountList.AddRange(pinCountList);
        PinCountList = PinCountList.Distinct().OrderBy(c => c).ToList();
        // Here 0 plays the placeholder role: [0] merged with [8, 0] becomes [0, 8] after Distinct,
        // then [8].
        if (PinCountList.Count > 1)
        {
          PinCountList.Remove(0);
        }
      }
    }

    public void MergePackageImageUrls(List<string> packageImageUrlList)
    {
      // Kept in insertion order; only duplicates are removed.
      if (packageImageUrlList?.Count > 0)
      {
        PackageImageUrlList.AddRange(packageImageUrlList);
        PackageImageUrlList = PackageImageUrlList.Distinct().ToList();
      }
    }

    public void MergeDescriptions(List<string> descriptionList)
    {
      if (descriptionList?.Count > 0)
      {
        DescriptionList.AddRange(descriptionList);
        DescriptionList = DescriptionList.Distinct().OrderBy(s => s).ToList();
        if (DescriptionList.Count > 1)
        {
          DescriptionList.Remove(StringUtil.STR_DASH2);
        }

        // Each entry is compared with its sorted neighbour, not with what was kept. When the next
        // entry extends the current one, the longer replaces the shorter, so [NPN, NPN transistor]
        // gives [NPN transistor]. Otherwise the next entry is added only if it differs ignoring
        // case and its Damerau-Levenshtein distance is above 6, so [Dual NPN, Dual PNP] (distance
        // 1) keeps only Dual NPN.
        if (DescriptionList.Count >= 2)
        {
          var shortenedDescriptionList = new List<string>();
          shortenedDescriptionList.Add(DescriptionList[0]);

          for (int i = 0; i < DescriptionList.Count - 1; i++)
          {
            var desription = DescriptionList[i];
            var nextDesription = DescriptionList[i + 1];
            if (nextDesription.StartsWith(desription))
            {
              // If the current entry was itself dropped earlier, Remove finds nothing and the next
              // entry is simply added.
              shortenedDescriptionList.Remove(desription);
              shortenedDescriptionList.Add(nextDesription);
            }
            else
            {
              if (!string.Equals(desription.ToUpper(), nextDesription.ToUpper()) &&
                  (DescriptionList[i + 1].DamerauLevenshteinDistanceTo(DescriptionList[i]) > 6))
              {
                shortenedDescriptionList.Add(DescriptionList[i + 1]);
              }
            }
          }
          DescriptionList = shortenedDescriptionList;
        }
      }
    }

    public void MergeDatasheetUrls(List<MarkingCodeDatasheet> datasheetUrlList)
    {
      if (datasheetUrlList?.Count > 0)
      {
        DatasheetUrlList.AddRange(datasheetUrlList);
        // MarkingCodeDatasheet does not override Equals, so Distinct drops only repeated
        // references to the same object.
        DatasheetUrlList = DatasheetUrlList.Distinct().ToList();
      }
    }

    public override string ToString()
    {
      return "MarkingCode{ " +
             "SourceList: " + string.Join("; ", SourceList) +
             ", MarkingList: " + string.Join("; ", MarkingList) +
             ", PartType: " + PartType + "}";
    }
  }
}
