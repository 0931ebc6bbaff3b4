/*
 * Plain data holder for one datasheet hit of a marking-code result: its source, name, file name,
 * two links, a referer and a cookie container. ToString shows only file name and link.
 */
using System.Net;

namespace MyParts.MarkingCodeSearch
{
  public class MarkingCodeDatasheet
  {
    public MarkingCodeSource Source { get; set; }
    public string Name { get; set; }
    public string FileName { get; set; }
    public string Link { get; set; }
    public string DetailsLink { get; set; }
    public string Referer { get; set; }
    public CookieContainer Cookies { get; set; }

    public override string ToString()
    {
      return "MetaPartDatasheet{ Filename: " + FileName + ", Link: " + Link + "}";
    }
  }
}
