/*
 * Bindable description of a web source: a display text, a tool tip and a link to open. Each setter
 * goes through NotifyPropertyBase.SetProperty, so that value changes can be announced to the UI
 * bindings.
 */
using DocumentFormat.OpenXml.Bibliography;
using MCore.Model;

namespace MyParts.WebScraping {
    public class WebSourceInfo : NotifyPropertyBase
    {
        private string _displayText;

        public string DisplayText
        {
            get { return this._displayText; }
            set { this.SetProperty(ref this._displayText, value); }
        }

        private string _toolTip;

        public string ToolTip
        {
            get { return this._toolTip; }
            set { this.SetProperty(ref this._toolTip, value); }
        }

        private string _openLink;

        public string OpenLink
        {
            get { return this._openLink; }
            set { this.SetProperty(ref this._openLink, value); }
        }
    }
}
