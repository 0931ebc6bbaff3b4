using MCore.Utils;

namespace MyParts.MetaSearch
{
    /// <summary>
    /// One row of a distributor's order information (order number, stock, minimum order, prices).
    /// Name and Description hold either plain text or a resource id with a leading "@".
    /// </summary>
    public class MetaPartOrderInfo
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// A row without a bullet continues the row above it, like the prices under their header.
        /// </summary>
        public bool HasBullet { get; set; } = true;

        /// <summary>
        /// Name as shown: a "@" resource id is resolved, plain text is kept.
        /// </summary>
        public string NameText => GetText(Name);

        /// <summary>
        /// Description as shown (the tooltip), resolved like NameText.
        /// </summary>
        public string DescriptionText => GetText(Description);

        private static string GetText(string text)
        {
            return text != null && text.StartsWith("@") ? StringUtil.GetResourceText(text.Substring(1)) : text;
        }
    }
}
