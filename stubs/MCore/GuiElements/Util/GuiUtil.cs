// Part of the stand-in for the unavailable MCore framework.
namespace MCore.GuiElements.Util
{
    /// <summary>GUI helpers.</summary>
    public static class GuiUtil
    {
        /// <summary>Where a form label sits relative to its editor.</summary>
        public enum LabelPositions
        {
            Left,
            Top
        }
    }
}
