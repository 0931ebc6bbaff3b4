// Part of the stand-in for the unavailable MCore framework.
using MCore.Utils;

namespace MCore.GuiElements
{
    /// <summary>Information dialog: a message and one close button.</summary>
    public class DialogInfo : DialogWindow
    {
        internal DialogInfo(string title, string message)
            : base(title, message, null, StringUtil.GetResourceText("DialogButtonClose"), null, 600)
        {
        }
    }
}
