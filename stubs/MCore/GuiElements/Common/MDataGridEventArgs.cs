// Part of the stand-in for the unavailable MCore framework: event data of MDataGrid clicks.
using System;

namespace MCore.GuiElements.Common
{
    /// <summary>Click on an action button or image cell: the column and the row object.</summary>
    public class ActionButtonEventArgs : EventArgs
    {
        public ActionButtonEventArgs(ColumnDef columnDef, object dto)
        {
            ColumnDef = columnDef;
            Dto = dto;
        }

        public ColumnDef ColumnDef { get; }

        public object Dto { get; }
    }

    /// <summary>Click on a hyperlink cell (or its "go to" menu entry).</summary>
    public class ActionHyperlinkClickedArgs : EventArgs
    {
        public ActionHyperlinkClickedArgs(ColumnDef columnDef, object dto, string linkText)
        {
            ColumnDef = columnDef;
            Dto = dto;
            LinkText = linkText;
        }

        public ColumnDef ColumnDef { get; }

        public object Dto { get; }

        public string LinkText { get; }
    }

    /// <summary>Double click on a row.</summary>
    public class RowDoubleClickEventArgs : EventArgs
    {
        public RowDoubleClickEventArgs(object dto)
        {
            Dto = dto;
        }

        public object Dto { get; }
    }
}
