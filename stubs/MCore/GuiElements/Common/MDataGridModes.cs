// Part of the stand-in for the unavailable MCore framework: MDataGrid style settings (plain enums, no WPF).
namespace MCore.GuiElements.Common
{
    /// <summary>Which borders an MDataGrid draws.</summary>
    public enum MDataGridBorderMode
    {
        /// <summary>No border.</summary>
        None,

        /// <summary>A border around the grid.</summary>
        Outside
    }

    /// <summary>How an MDataGrid separates its rows.</summary>
    public enum MDataGridRowSeparatorMode
    {
        /// <summary>Lines between rows and columns.</summary>
        Lines,

        /// <summary>Lines between rows only, not at the outside.</summary>
        Inside,

        /// <summary>Rows drawn apart from each other.</summary>
        SeparateRows
    }
}
