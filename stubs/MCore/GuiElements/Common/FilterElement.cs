// Part of the stand-in for the unavailable MCore framework: the filter value of one MDataGrid column.
namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Column filter: a list of accepted values (List&lt;object&gt;), a text the cell must contain, or null for none.
    /// </summary>
    public class FilterElement
    {
        public object Value { get; set; }

        /// <summary>Removes the filter.</summary>
        public void Reset()
        {
            Value = null;
        }
    }
}
