/*
 * Builds spreadsheet packages in the Open XML format, with small helpers to fill their worksheets
 * and to read cell text back. CreateSpreadsheet sets up the workbook, an empty sheet list, a fixed
 * stylesheet and a theme. AddSheet then adds each worksheet with a tab color, one sheet view and a
 * default row height. The row and cell helpers write values whose StyleIndex points at the four
 * cell formats that stylesheet defines. The view and table helpers work on the sheet view and
 * child list that AddSheet created, so callers must append worksheet children in the order the
 * worksheet schema lists them. All addressing goes through CellIndexToReference, with 1-based row
 * and column numbers.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MCore.Utils;
using System;
using System.Linq;
using System.Text;
using Color = System.Drawing.Color;
using Fill = DocumentFormat.OpenXml.Spreadsheet.Fill;
using Font = DocumentFormat.OpenXml.Spreadsheet.Font;
using FontScheme = DocumentFormat.OpenXml.Drawing.FontScheme;
using GradientFill = DocumentFormat.OpenXml.Drawing.GradientFill;
using GradientStop = DocumentFormat.OpenXml.Drawing.GradientStop;
using Hyperlink = DocumentFormat.OpenXml.Drawing.Hyperlink;
using Outline = DocumentFormat.OpenXml.Drawing.Outline;
using PatternFill = DocumentFormat.OpenXml.Spreadsheet.PatternFill;
using Table = DocumentFormat.OpenXml.Spreadsheet.Table;
using Fonts = DocumentFormat.OpenXml.Spreadsheet.Fonts;
using LeftBorder = DocumentFormat.OpenXml.Spreadsheet.LeftBorder;
using RightBorder = DocumentFormat.OpenXml.Spreadsheet.RightBorder;
using TopBorder = DocumentFormat.OpenXml.Spreadsheet.TopBorder;
using BottomBorder = DocumentFormat.OpenXml.Spreadsheet.BottomBorder;

namespace MyParts.ExportImport {
    // See:
    // https://github.com/OfficeDev/Open-XML-SDK/tree/main/DocumentFormat.OpenXml.Examples/Spreadsheet
    public static class SpreadsheetUtil {

        /// <summary>
        /// These are indices into the cellXfs list that AddWorkbookStyles builds, in its append
        /// order: 0 is the plain format, 1 the bold centered header, 2 top-aligned base text and 3
        /// top-aligned text with wrapping. Reordering the appends there changes what each constant
        /// styles, and any value of 4 or more points past the list.
        /// </summary>
        public const int CELL_FORMAT_ID_DEFAULT = 0;
        /// <summary>
        /// Used only by AddHeaderCell, so header cells get the bold font and centered alignment.
        /// </summary>
        public const int CELL_FORMAT_ID_HEADER = 1;
        /// <summary>
        /// Used for single-line text and for every numeric cell. The existing notes on the numeric
        /// helpers say the cell must carry a style index.
        /// </summary>
        public const int CELL_FORMAT_ID_BASE = 2;
        /// <summary>
        /// Chosen by AddDataCell only when the text holds at least one line feed.
        /// </summary>
        public const int CELL_FORMAT_ID_WRAP_TEXT = 3;

        /// <summary>
        /// Creates the package at filePath and returns it open. The caller must add sheets and
        /// content, then dispose the document so the SDK writes the package out. The stylesheet and
        /// theme are added here, before any sheet, so every StyleIndex written later already has a
        /// target.
        /// </summary>
        public static SpreadsheetDocument CreateSpreadsheet(string filePath) {
            // SpreadsheetDocumentType.Workbook gives a regular workbook package rather than a
            // template or macro-enabled one.
            SpreadsheetDocument doc = SpreadsheetDocument.Create(filePath, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook);
            WorkbookPart workbookPart = doc.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();
            workbookPart.Workbook.AppendChild(new Sheets()); // こうしないとシートを追加できない
            // Every cell written by this class sets StyleIndex, and without this stylesheet those
            // indices would refer to nothing.
            AddWorkbookStyles(doc);
            // AddOfficeTheme is public, but this is the call that attaches the theme to each new
            // document.
            AddOfficeTheme(doc);
            return doc;
        }
        
        /// <summary>
        /// sheetIndex serves both as the workbook relationship id ("rId" + sheetIndex) and as the
        /// SheetId, so each sheet of one workbook needs its own value. sheetName is written
        /// unchanged, which is why callers can run it through GetValidTabName first. The returned
        /// worksheet already holds three children, and anything the caller appends must follow them
        /// in schema order.
        /// </summary>
        public static Worksheet AddSheet(SpreadsheetDocument document, uint sheetIndex, string sheetName, Color tabColor) {
            WorkbookPart workbookPart = document.WorkbookPart;
            // create worksheet part, and add it to workbook
            WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>("rId" + sheetIndex);
            // This reads back the id assigned just above, for example "rId3" for sheetIndex 3, so
            // the Sheet entry links to the new part.
            string relationshipId = workbookPart.GetIdOfPart(worksheetPart);
            // Id links the Sheet entry to its part, SheetId is the numeric sheet id, and Name is
            // the tab text shown to the user.
            Sheet sheet = new Sheet() { Id = relationshipId, SheetId = sheetIndex, Name = sheetName };
            // This appends to the Sheets element that CreateSpreadsheet put under the workbook, so
            // sheets appear in the order AddSheet is called.
            workbookPart.Workbook.Sheets.Append(sheet);
            // Create empty worksheet
            Worksheet worksheet = new Worksheet();
            // ToArgb as eight hex digits is the ARGB hex that TabColor.Rgb expects; for example,
            // opaque red becomes "FFFF0000".
            string tabColorStr = tabColor.ToArgb().ToString("X8");
            // SheetProperties must be the first worksheet child, which is why it is appended
            // before the view and format elements.
            SheetProperties properties = new SheetProperties(new TabColor() { Rgb = tabColorStr });
            worksheet.Append(properties);
            // Sheet view
            SheetViews sheetViews = new SheetViews();
            // WorkbookViewId 0 ties this view to the first workbook view. FreezePane and
            // AddSelection later find this SheetView with GetFirstChild, so they need AddSheet to
            // have run on the worksheet.
            SheetView sheetView = new SheetView() { WorkbookViewId = 0 };
            sheetViews.Append(sheetView);
            // The sheet view list follows SheetProperties and precedes the format properties, as
            // the schema orders them.
            worksheet.Append(sheetViews);
            // Sheet format properties
            SheetFormatProperties sheetFormatProperties = new SheetFormatProperties() { DefaultRowHeight = 15D };
            // The default row height is 15 points, the same per-line height AddDataCell multiplies
            // when it makes rows taller.
            worksheet.Append(sheetFormatProperties);
            // Assigning the worksheet here binds the DOM to the part. Elements the caller appends
            // later still end up in the saved part.
            worksheetPart.Worksheet = worksheet;
            return worksheet;
        }

        /// <summary>
        /// Freezes everything above rowIndex and left of colIndex. For example, rowIndex 2 and
        /// colIndex 1 freeze only the first row: the vertical split is 1 row, the horizontal split
        /// is 0 columns and the top-left scrolling cell is "A2". Both indices are unsigned and are
        /// reduced by one, so they are expected to be at least 1.
        /// </summary>
        public static void FreezePane(Worksheet worksheet, uint rowIndex, uint colIndex) {
            // This assumes the SheetViews element and its SheetView that AddSheet created.
            SheetView sheetView = worksheet.SheetViews.GetFirstChild<SheetView>();
            string c1 = CellIndexToReference(rowIndex, colIndex); // 固定されていない左上の行列インデックス
            // HorizontalSplit and VerticalSplit count frozen columns and rows, and TopLeftCell is
            // the first cell of the scrolling area. Frozen state keeps the split from being
            // dragged, and the bottom-right pane is the active one.
            Pane pane1 = new Pane() {
                HorizontalSplit = colIndex - 1,
                VerticalSplit = rowIndex - 1,
                TopLeftCell = c1,
                ActivePane = PaneValues.BottomRight,
                State = PaneStateValues.Frozen
            };
            sheetView.InsertAt(pane1, 0); // オブジェクトのインデックスを指定して配置する順番を指定しないとエラー
            string c2 = CellIndexToReference(rowIndex, 1); // レイアウト的には固定されていない左上の行列インデックスに合わせておくとよい。
            // Each selection names one of the panes the split creates. The top-right and
            // bottom-right ones put the cursor on the first column of the first unfrozen row.
            Selection selection1 = new Selection() {
                Pane = PaneValues.TopRight,
                ActiveCell = c2,
                SequenceOfReferences = new ListValue<StringValue>() { InnerText = c2 },
            };
            // The bottom-left selection carries only its pane name, so no active cell is set for
            // that pane.
            Selection selection2 = new Selection() {
                Pane = PaneValues.BottomLeft,
            };
            Selection selection3 = new Selection() {
                Pane = PaneValues.BottomRight,
                ActiveCell = c2,
                SequenceOfReferences = new ListValue<StringValue>() { InnerText = c2 },
            };
            // AddChild with true places each selection at its schema position after the pane, and
            // throws instead of silently skipping when the element cannot be placed there.
            sheetView.AddChild(selection1, true);
            sheetView.AddChild(selection2, true);
            sheetView.AddChild(selection3, true);
        }

        /// <summary>
        /// Sets the active cell and its selected range to a single cell, for example "C4" for
        /// rowIndex 4 and colIndex 3. The selection has no Pane attribute, so it refers to the
        /// view's default pane.
        /// </summary>
        public static void AddSelection(Worksheet worksheet, uint rowIndex, uint colIndex) {
            SheetView sheetView = worksheet.SheetViews.GetFirstChild<SheetView>();
            string c2 = CellIndexToReference(rowIndex, colIndex);
            Selection selection = new Selection() {
                ActiveCell = c2,
                SequenceOfReferences = new ListValue<StringValue>() { InnerText = c2 },
            };
            // Inserting at index 0 makes the selection the first child of the sheet view. That
            // fits the schema order only while the view holds no Pane element, so this suits
            // sheets that were not frozen with FreezePane.
            sheetView.InsertAt(selection, 0);
        }

        /// <summary>
        /// Adds a sheet-level filter over the given rectangle. For example, rows 1 to 10 and
        /// columns 1 to 3 give the range "A1:C10". The element is appended at the end of the
        /// worksheet, so it must be called after the sheet data and before any element the schema
        /// places after the filter, such as table parts.
        /// </summary>
        public static void AddAutoFilter(Worksheet worksheet, uint fromRowIndex, uint toRowIndex, uint fromColIndex, uint toColIndex) {
            string reference = CellIndexToReference(fromRowIndex, fromColIndex) + ":" + CellIndexToReference(toRowIndex, toColIndex);
            AutoFilter autoFilter = new AutoFilter() { Reference = reference };
            worksheet.Append(autoFilter);
        }

        /// <summary>
        /// Turns the rectangle into a styled table in a separate table part. fromRowIndex is the
        /// header row, and tableColumns should hold one TableColumn per column of the range, as
        /// AddHeaderCell fills it. sheetIndex becomes the table id, its names ("Table" +
        /// sheetIndex) and its relationship id, so this supports one table per sheet with distinct
        /// sheet indices. If addAutoFilter is true, the filter lives inside the table rather than
        /// on the sheet.
        /// </summary>
        public static void AddThemeTableFormatting(WorksheetPart worksheetPart, Worksheet worksheet, TableColumns tableColumns, uint sheetIndex, uint fromRowIndex, uint toRowIndex, uint fromColIndex, uint toColIndex, bool addAutoFilter) {
            string reference = CellIndexToReference(fromRowIndex, fromColIndex) + ":" + CellIndexToReference(toRowIndex, toColIndex);
            // TotalsRowShown false tells readers that no totals row is part of the range.
            Table newTable0 = new Table() { Id = sheetIndex, Name = "Table" + sheetIndex, DisplayName = "Table" + sheetIndex, Reference = reference, TotalsRowShown = false };
            if (addAutoFilter) {
                AutoFilter autoFilter0 = new AutoFilter() { Reference = reference };
                newTable0.Append(autoFilter0);
            }
            // Children are appended in schema order: the table's filter, then the columns, then
            // the style info.
            newTable0.Append(tableColumns);
            // This applies a built-in table style by name. Only row banding is switched on; the
            // first and last columns and column stripes get no special look.
            TableStyleInfo tableStyleInfo0 = new TableStyleInfo() { Name = "TableStyleMedium2", ShowFirstColumn = false, ShowLastColumn = false, ShowRowStripes = true, ShowColumnStripes = false };
            newTable0.Append(tableStyleInfo0);
            // Relationship ids are scoped to the part that owns them. "rId" + sheetIndex here
            // belongs to the worksheet part, so it does not clash with the identical string
            // AddSheet used on the workbook part.
            TableDefinitionPart tableDefinitionPart0 = worksheetPart.AddNewPart<TableDefinitionPart>("rId" + sheetIndex);
            tableDefinitionPart0.Table = newTable0;
            // これは最後に実施する必要があるっぽい
            TableParts tableParts = new TableParts() { Count = 1U };
            // The TablePart id must equal the relationship id given to the table part above, or
            // the sheet would point at no table.
            TablePart tablePart = new TablePart() { Id = "rId" + sheetIndex };
            tableParts.Append(tablePart);
            worksheet.Append(tableParts);
        }
        
        /// <summary>
        /// Rows are appended at the end of the sheet data. The file format expects rows in
        /// ascending RowIndex order, so callers must add rows top to bottom. The cell helpers take
        /// their row number from this RowIndex.
        /// </summary>
        public static Row AddRow(SheetData sheetData, uint rowIndex) {
            Row row = new Row() { RowIndex = rowIndex };
            sheetData.Append(row);
            return row;
        }

        /// <summary>
        /// Writes one header column in a single call: a width entry, an optional table column, a
        /// bold centered header cell and, when a message is given, an input prompt shown on that
        /// cell. Like cells, width entries and table columns are appended, so columns must be added
        /// left to right. tableColumns and dataValidations may be null to skip those parts.
        /// </summary>
        public static void AddHeaderCell(Columns columns, TableColumns tableColumns, Row row, uint colIndex, int colWidth, string text, DataValidations dataValidations, string tooltipTitle, string tooltipMessage) {
            // For example, row 1 and colIndex 2 give "B1". The same reference is used for the cell
            // and for the prompt's range.
            string refStr = CellIndexToReference(row.RowIndex, colIndex);
            // Cells to columns
            // Min と Max は列の先頭と最後を表しており、これらに同じ値を指定しないと…
            // 「数式の入力方法を確認してください。」のMsoxmlExceptionが出る。
            columns.Append(new Column() { Min = colIndex, Max = colIndex, Width = colWidth, BestFit = true, CustomWidth = true });
            // Columns to Excel Table => ヘッダー
            if (tableColumns != null) {
                // colIndex is reused as the table column id, and the name is the header text, so
                // table column names match the header cells written below.
                TableColumn tableColumn = new TableColumn() { Id = colIndex, Name = text };
                tableColumns.Append(tableColumn);
            }
            // Values to cells
            Cell cell = new Cell() { CellReference = refStr, StyleIndex = CELL_FORMAT_ID_HEADER };
            // The text is stored in the cell itself, typed as a string, so writing needs no shared
            // string table.
            cell.CellValue = new CellValue(text);
            cell.DataType = new EnumValue<CellValues>(CellValues.String);
            row.Append(cell);
            // ツールチップ
            if (dataValidations != null && tooltipMessage != null) {
                // No validation type or rule is set and errors are not shown, so the entry only
                // shows a title and message when the cell is selected, and any input stays
                // allowed.
                DataValidation dataValidation = new DataValidation() {
                    AllowBlank = true,
                    PromptTitle = tooltipTitle,
                    Prompt = tooltipMessage,
                    ShowErrorMessage = false,
                    ShowInputMessage = true,
                    SequenceOfReferences = new ListValue<StringValue>() {  InnerText = refStr }
                };
                dataValidations.Append(dataValidation);
            }
        }

        /// <summary>
        /// Writes a text cell in column colIndex of the given row, choosing the style and adjusting
        /// the row height from the number of lines. Because cells are appended, the caller must add
        /// cells left to right within a row.
        /// </summary>
        public static void AddDataCell(Row row, uint colIndex, string text) {
            // Null or empty text leaves no cell at all, so the position stays absent rather than
            // holding an empty string. Text made only of spaces is still written.
            if (string.IsNullOrEmpty(text)) {
                return;
            }
            uint cellFormatId = CELL_FORMAT_ID_BASE;
            // The line count is the number of line feeds plus one. Carriage returns are not
            // counted, so "a\r\nb" counts as 2 lines.
            int lineCount = (text.Count(c => c.Equals('\n')) + 1);
            if (lineCount > 1) {
                // 改行入りのテキストを入力する場合に行の高さを調整しないと一行のまま
                double rowHeight = 15 * lineCount;
                // The height only grows. If a 3-line cell set 45 and a later 2-line cell in the
                // same row asks for 30, the row keeps 45, so the tallest cell wins whatever the
                // column order.
                if (row.Height == null || row.Height < rowHeight) {
                    row.Height = rowHeight;
                }
                // Without the wrap format, the line feeds would stay in the value but the cell
                // would show on one line.
                cellFormatId = CELL_FORMAT_ID_WRAP_TEXT;
            }
            // Values to cells
            Cell cell = new Cell() {
                CellReference = CellIndexToReference(row.RowIndex, colIndex),
                StyleIndex = cellFormatId
            };
            cell.CellValue = new CellValue(text);
            cell.DataType = new EnumValue<CellValues>(CellValues.String);
            row.Append(cell);
        }

        /// <summary>
        /// Writes a number cell in the base style. Unlike AddDataCell, it always writes a cell,
        /// including for zero.
        /// </summary>
        public static void AddDataCellInteger(Row row, uint colIndex, int number) {
            Cell cell = new Cell() {
                CellReference = CellIndexToReference(row.RowIndex, colIndex),
                StyleIndex = CELL_FORMAT_ID_BASE // これがないと Cell."s" が null になって開かない。
            };
            // The CellValue constructor turns the integer into the text stored in the cell.
            cell.CellValue = new CellValue(number);
            // The Number type tells readers to treat the stored text as a numeric value rather
            // than as a string.
            cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            row.Append(cell);
        }

        /// <summary>
        /// Same as AddDataCellInteger, but for a double. The value is stored as number text and
        /// typed as Number.
        /// </summary>
        public static void AddDataCellDouble(Row row, uint colIndex, double number) {
            Cell cell = new Cell() {
                CellReference = CellIndexToReference(row.RowIndex, colIndex),
                StyleIndex = CELL_FORMAT_ID_BASE // これがないと Cell."s" が null になって開かない。
            };
            // The CellValue constructor turns the double into the stored text.
            cell.CellValue = new CellValue(number);
            cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            row.Append(cell);
        }

        /// <summary>
        /// Reads a cell's text back. A null cell gives an empty string. A shared-string cell is
        /// looked up in stringTable when one is given. Any other cell returns its inner text as
        /// stored, for example "42" for a number cell.
        /// </summary>
        public static string GetCellText(Cell cell, SharedStringTablePart stringTable) {
            // Only a null cell leads to the early return here; other cells go on to the lookup
            // below.
            if (cell == null || cell.InnerText.Length < 0) {
                return string.Empty;
            }
            string text = cell.InnerText;
            // In a shared-string cell the text is a zero-based index into the table. "3" selects
            // the fourth entry. int.Parse throws on non-numeric text, and ElementAt throws when
            // the index is past the end.
            if (cell.DataType?.Value == CellValues.SharedString && stringTable != null) {
                // ElementAt walks the table's children from the start, so each lookup costs time
                // in proportion to the index.
                text = stringTable.SharedStringTable.ElementAt(int.Parse(text)).InnerText;
            }
            // When the cell is a shared string but stringTable is null, the raw index text such as
            // "3" is returned.
            return text;
        }

        /// <summary>
        /// Builds the stylesheet that all written cells point into. The counts set on each list
        /// match the number of elements appended to it, and the lists are added to the stylesheet
        /// in the order the schema requires.
        /// </summary>
        private static void AddWorkbookStyles(SpreadsheetDocument document) {
            WorkbookStylesPart workbookStylesPart = document.WorkbookPart.AddNewPart<WorkbookStylesPart>();
            // font 
            Font font0 = new Font(
                new FontSize() { Val = 11 }, // Font size
                new FontName() { Val = "Calibri" } // Font name
            );
            // Font 1 is the bold variant of the same face and size, and only the header format
            // uses it.
            Font font1 = new Font(
                new Bold(),
                new FontSize() { Val = 11 }, // Font size
                new FontName() { Val = "Calibri" } // Font name
            );
            Fonts fonts = new Fonts() { Count = 2 };
            fonts.Append(font0);
            fonts.Append(font1);
            /*
             * セルの背景色は Office 側で用意されているやつでは対応していないものをセットすると
             * Excel でファイルを開こうとすると修復が行われる。
             */
            Fill fill0 = new Fill(new PatternFill() { PatternType = PatternValues.None });
            Fill fill1 = new Fill(new PatternFill() { PatternType = PatternValues.Gray125 });
            Fills fills = new Fills() { Count = 2 };
            fills.Append(fill0);
            fills.Append(fill1);
            // A single border with all sides empty, used by every format through BorderId 0.
            Border border0 = new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder());
            Borders borders = new Borders() { Count = 1 };
            borders.Append(border0);
            /*
             *  数値は適用する操作の順序のインデックス(フォントを設定したセルのスタイルを作る => 数値フォーマットを設定 => セルに適用)に
             *  readonly とまでは行かないかもしれないが、実行中ずっと変わらないようにする。
             */
            CellFormat cellFormat0 = new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 };
            CellStyleFormats cellStyleFormats = new CellStyleFormats() { Count = 1 };
            cellStyleFormats.Append(cellFormat0);
            // Index 0 in cellXfs: the plain format, matching CELL_FORMAT_ID_DEFAULT.
            CellFormat cellFormat1 = new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 };
            // Index 1: the bold font and centered horizontal alignment, which AddHeaderCell uses.
            // The Apply flags mark which settings override the base style.
            CellFormat cellFormat2 = new CellFormat() { NumberFormatId = 0, FontId = 1, FillId = 0, BorderId = 0, FormatId = 0, ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            cellFormat2.Append(new Alignment() { Horizontal = HorizontalAlignmentValues.Center });
            // Index 2: top vertical alignment with no wrapping, used for single-line text and
            // numbers.
            CellFormat cellFormat3 = new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0, ApplyNumberFormat = true, ApplyAlignment = true };
            cellFormat3.Append(new Alignment() { Vertical = VerticalAlignmentValues.Top }); // WrapText を false にするのと同じ
            // Index 3: top alignment with wrapping, so the line feeds AddDataCell detects break
            // the text inside the cell.
            CellFormat cellFormat4 = new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0, ApplyAlignment = true };
            cellFormat4.Append(new Alignment() { Vertical = VerticalAlignmentValues.Top, WrapText = true });
            // The append order below fixes the index each CELL_FORMAT_ID constant refers to.
            CellFormats cellFormats = new CellFormats() { Count = 4 };
            cellFormats.Append(cellFormat1);
            // Column headings font
            cellFormats.Append(cellFormat2);
            // Base font
            cellFormats.Append(cellFormat3);
            // Wrap text
            cellFormats.Append(cellFormat4);
            // One named style, Normal, built-in id 0, bound to the single cellStyleXfs entry.
            CellStyles cellStyles = new CellStyles() { Count = 1 };
            CellStyle cellStyle = new CellStyle() { Name = "Normal", FormatId = 0, BuiltinId = 0 };
            cellStyles.Append(cellStyle);
            // Fonts, fills, borders, cell style formats, cell formats and cell styles are appended
            // in this schema order, since the stylesheet is read in that sequence.
            Stylesheet stylesheet = new Stylesheet();
            stylesheet.Append(fonts);
            stylesheet.Append(fills);
            stylesheet.Append(borders);
            stylesheet.Append(cellStyleFormats);
            stylesheet.Append(cellFormats);
            stylesheet.Append(cellStyles);
            workbookStylesPart.Stylesheet = stylesheet;
        }


        /// <summary>
        /// Adds a theme part to the workbook and fills it with a complete DrawingML theme: a color
        /// scheme, a font scheme with heading and body fonts per script, a format scheme with fill,
        /// line, effect and background styles, and an extension naming the theme family.
        /// CreateSpreadsheet calls it for each new document.
        /// </summary>
        public static void AddOfficeTheme(SpreadsheetDocument document) {
            ThemePart themePart = document.WorkbookPart.AddNewPart<ThemePart>();
            // The theme name is written as a plain attribute.
            Theme theme0 = new Theme() { Name = "Office Theme" };
            // Declaring the "a" prefix makes the DrawingML elements of the theme serialize with
            // that prefix.
            theme0.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            ThemeElements themeElements = new ThemeElements();
            // The color scheme slots must be appended in the fixed order: dark 1, light 1, dark 2,
            // light 2, six accents, hyperlink, then followed hyperlink. The appends further down
            // keep that order.
            ColorScheme colorScheme = new ColorScheme() { Name = "Office" };
            Dark1Color dark1Color0 = new Dark1Color();
            // The two first slots use system colors. LastColor holds a six-digit hex fallback for
            // readers that do not resolve system colors.
            SystemColor systemColor2 = new SystemColor() { Val = SystemColorValues.WindowText, LastColor = "000000" };
            dark1Color0.Append(systemColor2);
            Light1Color light1Color0 = new Light1Color();
            SystemColor systemColor3 = new SystemColor() { Val = SystemColorValues.Window, LastColor = "FFFFFF" };
            light1Color0.Append(systemColor3);
            Dark2Color dark2Color0 = new Dark2Color();
            // The other slots use six-digit RGB hex values with no alpha part.
            RgbColorModelHex rgbColorModelHex18 = new RgbColorModelHex() { Val = "44546A" };
            dark2Color0.Append(rgbColorModelHex18);
            Light2Color light2Color0 = new Light2Color();
            RgbColorModelHex rgbColorModelHex19 = new RgbColorModelHex() { Val = "E7E6E6" };
            light2Color0.Append(rgbColorModelHex19);
            Accent1Color accent1Color0 = new Accent1Color();
            RgbColorModelHex rgbColorModelHex20 = new RgbColorModelHex() { Val = "4472C4" };
            accent1Color0.Append(rgbColorModelHex20);
            Accent2Color accent2Color0 = new Accent2Color();
            RgbColorModelHex rgbColorModelHex21 = new RgbColorModelHex() { Val = "ED7D31" };
            accent2Color0.Append(rgbColorModelHex21);
            Accent3Color accent3Color0 = new Accent3Color();
            RgbColorModelHex rgbColorModelHex22 = new RgbColorModelHex() { Val = "A5A5A5" };
            accent3Color0.Append(rgbColorModelHex22);
            Accent4Color accent4Color0 = new Accent4Color();
            RgbColorModelHex rgbColorModelHex23 = new RgbColorModelHex() { Val = "FFC000" };
            accent4Color0.Append(rgbColorModelHex23);
            Accent5Color accent5Color0 = new Accent5Color();
            RgbColorModelHex rgbColorModelHex24 = new RgbColorModelHex() { Val = "5B9BD5" };
            accent5Color0.Append(rgbColorModelHex24);
            Accent6Color accent6Color0 = new Accent6Color();
            RgbColorModelHex rgbColorModelHex25 = new RgbColorModelHex() { Val = "70AD47" };
            accent6Color0.Append(rgbColorModelHex25);
            // Through the using alias, Hyperlink here is the DrawingML color slot for links, not a
            // cell hyperlink.
            Hyperlink hyperlink0 = new Hyperlink();
            RgbColorModelHex rgbColorModelHex26 = new RgbColorModelHex() { Val = "0563C1" };
            hyperlink0.Append(rgbColorModelHex26);
            FollowedHyperlinkColor followedHyperlinkColor0 = new FollowedHyperlinkColor();
            RgbColorModelHex rgbColorModelHex27 = new RgbColorModelHex() { Val = "954F72" };
            followedHyperlinkColor0.Append(rgbColorModelHex27);

            colorScheme.Append(dark1Color0);
            colorScheme.Append(light1Color0);
            colorScheme.Append(dark2Color0);
            colorScheme.Append(light2Color0);
            colorScheme.Append(accent1Color0);
            colorScheme.Append(accent2Color0);
            colorScheme.Append(accent3Color0);
            colorScheme.Append(accent4Color0);
            colorScheme.Append(accent5Color0);
            colorScheme.Append(accent6Color0);
            colorScheme.Append(hyperlink0);
            colorScheme.Append(followedHyperlinkColor0);

            // The font scheme holds two collections: major fonts for headings and minor fonts for
            // body text.
            FontScheme fontScheme = new FontScheme() { Name = "Office" };

            MajorFont majorFont0 = new MajorFont();
            // Each collection starts with its Latin font. The Panose string is passed through as
            // given.
            LatinFont latinFont0 = new LatinFont() { Typeface = "Calibri Light", Panose = "020F0302020204030204" };
            // The Latin, East Asian and complex script elements must come first and in this order,
            // before any supplemental font.
            EastAsianFont eastAsianFont0 = new EastAsianFont() { Typeface = "" };
            ComplexScriptFont complexScriptFont0 = new ComplexScriptFont() { Typeface = "" };
            // Supplemental fonts map a four-letter script code to the typeface used for that
            // script.
            SupplementalFont supplementalFont0 = new SupplementalFont() { Script = "Jpan", Typeface = "游ゴシック Light" };
            SupplementalFont supplementalFont1 = new SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" };
            SupplementalFont supplementalFont2 = new SupplementalFont() { Script = "Hans", Typeface = "等线 Light" };
            SupplementalFont supplementalFont3 = new SupplementalFont() { Script = "Hant", Typeface = "新細明體" };
            SupplementalFont supplementalFont4 = new SupplementalFont() { Script = "Arab", Typeface = "Times New Roman" };
            SupplementalFont supplementalFont5 = new SupplementalFont() { Script = "Hebr", Typeface = "Times New Roman" };
            SupplementalFont supplementalFont6 = new SupplementalFont() { Script = "Thai", Typeface = "Tahoma" };
            SupplementalFont supplementalFont7 = new SupplementalFont() { Script = "Ethi", Typeface = "Nyala" };
            SupplementalFont supplementalFont8 = new SupplementalFont() { Script = "Beng", Typeface = "Vrinda" };
            SupplementalFont supplementalFont9 = new SupplementalFont() { Script = "Gujr", Typeface = "Shruti" };
            SupplementalFont supplementalFont10 = new SupplementalFont() { Script = "Khmr", Typeface = "MoolBoran" };
            SupplementalFont supplementalFont11 = new SupplementalFont() { Script = "Knda", Typeface = "Tunga" };
            SupplementalFont supplementalFont12 = new SupplementalFont() { Script = "Guru", Typeface = "Raavi" };
            SupplementalFont supplementalFont13 = new SupplementalFont() { Script = "Cans", Typeface = "Euphemia" };
            SupplementalFont supplementalFont14 = new SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" };
            SupplementalFont supplementalFont15 = new SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" };
            SupplementalFont supplementalFont16 = new SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" };
            SupplementalFont supplementalFont17 = new SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" };
            SupplementalFont supplementalFont18 = new SupplementalFont() { Script = "Deva", Typeface = "Mangal" };
            SupplementalFont supplementalFont19 = new SupplementalFont() { Script = "Telu", Typeface = "Gautami" };
            SupplementalFont supplementalFont20 = new SupplementalFont() { Script = "Taml", Typeface = "Latha" };
            SupplementalFont supplementalFont21 = new SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont22 = new SupplementalFont() { Script = "Orya", Typeface = "Kalinga" };
            SupplementalFont supplementalFont23 = new SupplementalFont() { Script = "Mlym", Typeface = "Kartika" };
            SupplementalFont supplementalFont24 = new SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" };
            SupplementalFont supplementalFont25 = new SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" };
            SupplementalFont supplementalFont26 = new SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" };
            SupplementalFont supplementalFont27 = new SupplementalFont() { Script = "Viet", Typeface = "Times New Roman" };
            SupplementalFont supplementalFont28 = new SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" };
            SupplementalFont supplementalFont29 = new SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" };
            SupplementalFont supplementalFont30 = new SupplementalFont() { Script = "Armn", Typeface = "Arial" };
            SupplementalFont supplementalFont31 = new SupplementalFont() { Script = "Bugi", Typeface = "Leelawadee UI" };
            SupplementalFont supplementalFont32 = new SupplementalFont() { Script = "Bopo", Typeface = "Microsoft JhengHei" };
            SupplementalFont supplementalFont33 = new SupplementalFont() { Script = "Java", Typeface = "Javanese Text" };
            SupplementalFont supplementalFont34 = new SupplementalFont() { Script = "Lisu", Typeface = "Segoe UI" };
            SupplementalFont supplementalFont35 = new SupplementalFont() { Script = "Mymr", Typeface = "Myanmar Text" };
            SupplementalFont supplementalFont36 = new SupplementalFont() { Script = "Nkoo", Typeface = "Ebrima" };
            SupplementalFont supplementalFont37 = new SupplementalFont() { Script = "Olck", Typeface = "Nirmala UI" };
            SupplementalFont supplementalFont38 = new SupplementalFont() { Script = "Osma", Typeface = "Ebrima" };
            SupplementalFont supplementalFont39 = new SupplementalFont() { Script = "Phag", Typeface = "Phagspa" };
            SupplementalFont supplementalFont40 = new SupplementalFont() { Script = "Syrn", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont41 = new SupplementalFont() { Script = "Syrj", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont42 = new SupplementalFont() { Script = "Syre", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont43 = new SupplementalFont() { Script = "Sora", Typeface = "Nirmala UI" };
            SupplementalFont supplementalFont44 = new SupplementalFont() { Script = "Tale", Typeface = "Microsoft Tai Le" };
            SupplementalFont supplementalFont45 = new SupplementalFont() { Script = "Talu", Typeface = "Microsoft New Tai Lue" };
            SupplementalFont supplementalFont46 = new SupplementalFont() { Script = "Tfng", Typeface = "Ebrima" };

            // These appends put the three required fonts first, then the supplemental fonts in the
            // order they were created.
            majorFont0.Append(latinFont0);
            majorFont0.Append(eastAsianFont0);
            majorFont0.Append(complexScriptFont0);
            majorFont0.Append(supplementalFont0);
            majorFont0.Append(supplementalFont1);
            majorFont0.Append(supplementalFont2);
            majorFont0.Append(supplementalFont3);
            majorFont0.Append(supplementalFont4);
            majorFont0.Append(supplementalFont5);
            majorFont0.Append(supplementalFont6);
            majorFont0.Append(supplementalFont7);
            majorFont0.Append(supplementalFont8);
            majorFont0.Append(supplementalFont9);
            majorFont0.Append(supplementalFont10);
            majorFont0.Append(supplementalFont11);
            majorFont0.Append(supplementalFont12);
            majorFont0.Append(supplementalFont13);
            majorFont0.Append(supplementalFont14);
            majorFont0.Append(supplementalFont15);
            majorFont0.Append(supplementalFont16);
            majorFont0.Append(supplementalFont17);
            majorFont0.Append(supplementalFont18);
            majorFont0.Append(supplementalFont19);
            majorFont0.Append(supplementalFont20);
            majorFont0.Append(supplementalFont21);
            majorFont0.Append(supplementalFont22);
            majorFont0.Append(supplementalFont23);
            majorFont0.Append(supplementalFont24);
            majorFont0.Append(supplementalFont25);
            majorFont0.Append(supplementalFont26);
            majorFont0.Append(supplementalFont27);
            majorFont0.Append(supplementalFont28);
            majorFont0.Append(supplementalFont29);
            majorFont0.Append(supplementalFont30);
            majorFont0.Append(supplementalFont31);
            majorFont0.Append(supplementalFont32);
            majorFont0.Append(supplementalFont33);
            majorFont0.Append(supplementalFont34);
            majorFont0.Append(supplementalFont35);
            majorFont0.Append(supplementalFont36);
            majorFont0.Append(supplementalFont37);
            majorFont0.Append(supplementalFont38);
            majorFont0.Append(supplementalFont39);
            majorFont0.Append(supplementalFont40);
            majorFont0.Append(supplementalFont41);
            majorFont0.Append(supplementalFont42);
            majorFont0.Append(supplementalFont43);
            majorFont0.Append(supplementalFont44);
            majorFont0.Append(supplementalFont45);
            majorFont0.Append(supplementalFont46);

            // The minor collection mirrors the major one script for script, with body-text
            // typefaces.
            MinorFont minorFont0 = new MinorFont();
            LatinFont latinFont1 = new LatinFont() { Typeface = "Calibri", Panose = "020F0502020204030204" };
            EastAsianFont eastAsianFont1 = new EastAsianFont() { Typeface = "" };
            ComplexScriptFont complexScriptFont1 = new ComplexScriptFont() { Typeface = "" };
            SupplementalFont supplementalFont47 = new SupplementalFont() { Script = "Jpan", Typeface = "游ゴシック" };
            SupplementalFont supplementalFont48 = new SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" };
            SupplementalFont supplementalFont49 = new SupplementalFont() { Script = "Hans", Typeface = "等线" };
            SupplementalFont supplementalFont50 = new SupplementalFont() { Script = "Hant", Typeface = "新細明體" };
            SupplementalFont supplementalFont51 = new SupplementalFont() { Script = "Arab", Typeface = "Arial" };
            SupplementalFont supplementalFont52 = new SupplementalFont() { Script = "Hebr", Typeface = "Arial" };
            SupplementalFont supplementalFont53 = new SupplementalFont() { Script = "Thai", Typeface = "Tahoma" };
            SupplementalFont supplementalFont54 = new SupplementalFont() { Script = "Ethi", Typeface = "Nyala" };
            SupplementalFont supplementalFont55 = new SupplementalFont() { Script = "Beng", Typeface = "Vrinda" };
            SupplementalFont supplementalFont56 = new SupplementalFont() { Script = "Gujr", Typeface = "Shruti" };
            SupplementalFont supplementalFont57 = new SupplementalFont() { Script = "Khmr", Typeface = "DaunPenh" };
            SupplementalFont supplementalFont58 = new SupplementalFont() { Script = "Knda", Typeface = "Tunga" };
            SupplementalFont supplementalFont59 = new SupplementalFont() { Script = "Guru", Typeface = "Raavi" };
            SupplementalFont supplementalFont60 = new SupplementalFont() { Script = "Cans", Typeface = "Euphemia" };
            SupplementalFont supplementalFont61 = new SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" };
            SupplementalFont supplementalFont62 = new SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" };
            SupplementalFont supplementalFont63 = new SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" };
            SupplementalFont supplementalFont64 = new SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" };
            SupplementalFont supplementalFont65 = new SupplementalFont() { Script = "Deva", Typeface = "Mangal" };
            SupplementalFont supplementalFont66 = new SupplementalFont() { Script = "Telu", Typeface = "Gautami" };
            SupplementalFont supplementalFont67 = new SupplementalFont() { Script = "Taml", Typeface = "Latha" };
            SupplementalFont supplementalFont68 = new SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont69 = new SupplementalFont() { Script = "Orya", Typeface = "Kalinga" };
            SupplementalFont supplementalFont70 = new SupplementalFont() { Script = "Mlym", Typeface = "Kartika" };
            SupplementalFont supplementalFont71 = new SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" };
            SupplementalFont supplementalFont72 = new SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" };
            SupplementalFont supplementalFont73 = new SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" };
            SupplementalFont supplementalFont74 = new SupplementalFont() { Script = "Viet", Typeface = "Arial" };
            SupplementalFont supplementalFont75 = new SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" };
            SupplementalFont supplementalFont76 = new SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" };
            SupplementalFont supplementalFont77 = new SupplementalFont() { Script = "Armn", Typeface = "Arial" };
            SupplementalFont supplementalFont78 = new SupplementalFont() { Script = "Bugi", Typeface = "Leelawadee UI" };
            SupplementalFont supplementalFont79 = new SupplementalFont() { Script = "Bopo", Typeface = "Microsoft JhengHei" };
            SupplementalFont supplementalFont80 = new SupplementalFont() { Script = "Java", Typeface = "Javanese Text" };
            SupplementalFont supplementalFont81 = new SupplementalFont() { Script = "Lisu", Typeface = "Segoe UI" };
            SupplementalFont supplementalFont82 = new SupplementalFont() { Script = "Mymr", Typeface = "Myanmar Text" };
            SupplementalFont supplementalFont83 = new SupplementalFont() { Script = "Nkoo", Typeface = "Ebrima" };
            SupplementalFont supplementalFont84 = new SupplementalFont() { Script = "Olck", Typeface = "Nirmala UI" };
            SupplementalFont supplementalFont85 = new SupplementalFont() { Script = "Osma", Typeface = "Ebrima" };
            SupplementalFont supplementalFont86 = new SupplementalFont() { Script = "Phag", Typeface = "Phagspa" };
            SupplementalFont supplementalFont87 = new SupplementalFont() { Script = "Syrn", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont88 = new SupplementalFont() { Script = "Syrj", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont89 = new SupplementalFont() { Script = "Syre", Typeface = "Estrangelo Edessa" };
            SupplementalFont supplementalFont90 = new SupplementalFont() { Script = "Sora", Typeface = "Nirmala UI" };
            SupplementalFont supplementalFont91 = new SupplementalFont() { Script = "Tale", Typeface = "Microsoft Tai Le" };
            SupplementalFont supplementalFont92 = new SupplementalFont() { Script = "Talu", Typeface = "Microsoft New Tai Lue" };
            SupplementalFont supplementalFont93 = new SupplementalFont() { Script = "Tfng", Typeface = "Ebrima" };

            // This uses the same order as the major collection: the required fonts, then the
            // script entries.
            minorFont0.Append(latinFont1);
            minorFont0.Append(eastAsianFont1);
            minorFont0.Append(complexScriptFont1);
            minorFont0.Append(supplementalFont47);
            minorFont0.Append(supplementalFont48);
            minorFont0.Append(supplementalFont49);
            minorFont0.Append(supplementalFont50);
            minorFont0.Append(supplementalFont51);
            minorFont0.Append(supplementalFont52);
            minorFont0.Append(supplementalFont53);
            minorFont0.Append(supplementalFont54);
            minorFont0.Append(supplementalFont55);
            minorFont0.Append(supplementalFont56);
            minorFont0.Append(supplementalFont57);
            minorFont0.Append(supplementalFont58);
            minorFont0.Append(supplementalFont59);
            minorFont0.Append(supplementalFont60);
            minorFont0.Append(supplementalFont61);
            minorFont0.Append(supplementalFont62);
            minorFont0.Append(supplementalFont63);
            minorFont0.Append(supplementalFont64);
            minorFont0.Append(supplementalFont65);
            minorFont0.Append(supplementalFont66);
            minorFont0.Append(supplementalFont67);
            minorFont0.Append(supplementalFont68);
            minorFont0.Append(supplementalFont69);
            minorFont0.Append(supplementalFont70);
            minorFont0.Append(supplementalFont71);
            minorFont0.Append(supplementalFont72);
            minorFont0.Append(supplementalFont73);
            minorFont0.Append(supplementalFont74);
            minorFont0.Append(supplementalFont75);
            minorFont0.Append(supplementalFont76);
            minorFont0.Append(supplementalFont77);
            minorFont0.Append(supplementalFont78);
            minorFont0.Append(supplementalFont79);
            minorFont0.Append(supplementalFont80);
            minorFont0.Append(supplementalFont81);
            minorFont0.Append(supplementalFont82);
            minorFont0.Append(supplementalFont83);
            minorFont0.Append(supplementalFont84);
            minorFont0.Append(supplementalFont85);
            minorFont0.Append(supplementalFont86);
            minorFont0.Append(supplementalFont87);
            minorFont0.Append(supplementalFont88);
            minorFont0.Append(supplementalFont89);
            minorFont0.Append(supplementalFont90);
            minorFont0.Append(supplementalFont91);
            minorFont0.Append(supplementalFont92);
            minorFont0.Append(supplementalFont93);

            // Major comes before minor, as the font scheme requires.
            fontScheme.Append(majorFont0);
            fontScheme.Append(minorFont0);

            // The format scheme holds four lists: fills, lines, effects and background fills. Each
            // has three entries here, as the DrawingML schema asks for at least three in each
            // list.
            FormatScheme formatScheme = new FormatScheme() { Name = "Office" };

            FillStyleList fillStyleList = new FillStyleList();
            SolidFill solidFill2 = new SolidFill();
            // PhColor is the placeholder color. When a shape uses the style, the color is taken
            // from the shape's own style reference.
            SchemeColor schemeColor18 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            solidFill2.Append(schemeColor18);
            GradientFill gradientFill0 = new GradientFill() { RotateWithShape = true };
            GradientStopList gradientStopList0 = new GradientStopList();
            // Gradient stop positions, and modulation, tint and shade values, are in thousandths
            // of a percent, so 0, 50000 and 100000 mark the start, middle and end of the gradient.
            GradientStop gradientStop0 = new GradientStop() { Position = 0 };
            SchemeColor schemeColor19 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            LuminanceModulation luminanceModulation0 = new LuminanceModulation() { Val = 110000 };
            SaturationModulation saturationModulation0 = new SaturationModulation() { Val = 105000 };
            Tint tint0 = new Tint() { Val = 67000 };
            schemeColor19.Append(luminanceModulation0);
            schemeColor19.Append(saturationModulation0);
            schemeColor19.Append(tint0);
            gradientStop0.Append(schemeColor19);
            GradientStop gradientStop1 = new GradientStop() { Position = 50000 };
            SchemeColor schemeColor14 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            LuminanceModulation luminanceModulation1 = new LuminanceModulation() { Val = 105000 };
            SaturationModulation saturationModulation1 = new SaturationModulation() { Val = 103000 };
            Tint tint1 = new Tint() { Val = 73000 };
            schemeColor14.Append(luminanceModulation1);
            schemeColor14.Append(saturationModulation1);
            schemeColor14.Append(tint1);
            gradientStop1.Append(schemeColor14);
            GradientStop gradientStop2 = new GradientStop() { Position = 100000 };
            SchemeColor schemeColor15 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            LuminanceModulation luminanceModulation2 = new LuminanceModulation() { Val = 105000 };
            SaturationModulation saturationModulation2 = new SaturationModulation() { Val = 109000 };
            Tint tint2 = new Tint() { Val = 81000 };
            schemeColor15.Append(luminanceModulation2);
            schemeColor15.Append(saturationModulation2);
            schemeColor15.Append(tint2);
            gradientStop2.Append(schemeColor15);
            gradientStopList0.Append(gradientStop0);
            gradientStopList0.Append(gradientStop1);
            gradientStopList0.Append(gradientStop2);
            // The angle is in the DrawingML unit of 60000ths of a degree. Scaled false keeps the
            // angle from being scaled with the shape's proportions.
            LinearGradientFill linearGradientFill0 = new LinearGradientFill() { Angle = 5400000, Scaled = false };
            // The stop list comes before the linear setting inside a gradient fill.
            gradientFill0.Append(gradientStopList0);
            gradientFill0.Append(linearGradientFill0);
            GradientFill gradientFill1 = new GradientFill() { RotateWithShape = true };
            GradientStopList gradientStopList1 = new GradientStopList();
            GradientStop gradientStop3 = new GradientStop() { Position = 0 };
            SchemeColor schemeColor16 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            SaturationModulation saturationModulation3 = new SaturationModulation() { Val = 103000 };
            LuminanceModulation luminanceModulation3 = new LuminanceModulation() { Val = 102000 };
            Tint tint3 = new Tint() { Val = 94000 };
            schemeColor16.Append(saturationModulation3);
            schemeColor16.Append(luminanceModulation3);
            schemeColor16.Append(tint3);
            gradientStop3.Append(schemeColor16);
            GradientStop gradientStop4 = new GradientStop() { Position = 50000 };
            SchemeColor schemeColor17 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            SaturationModulation saturationModulation4 = new SaturationModulation() { Val = 110000 };
            LuminanceModulation luminanceModulation4 = new LuminanceModulation() { Val = 100000 };
            Shade shade0 = new Shade() { Val = 100000 };
            schemeColor17.Append(saturationModulation4);
            schemeColor17.Append(luminanceModulation4);
            schemeColor17.Append(shade0);
            gradientStop4.Append(schemeColor17);
            GradientStop gradientStop5 = new GradientStop() { Position = 100000 };
            SchemeColor schemeColor13 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            LuminanceModulation luminanceModulation5 = new LuminanceModulation() { Val = 99000 };
            SaturationModulation saturationModulation5 = new SaturationModulation() { Val = 120000 };
            Shade shade1 = new Shade() { Val = 78000 };
            schemeColor13.Append(luminanceModulation5);
            schemeColor13.Append(saturationModulation5);
            schemeColor13.Append(shade1);
            gradientStop5.Append(schemeColor13);
            gradientStopList1.Append(gradientStop3);
            gradientStopList1.Append(gradientStop4);
            gradientStopList1.Append(gradientStop5);
            LinearGradientFill linearGradientFill1 = new LinearGradientFill() { Angle = 5400000, Scaled = false };
            gradientFill1.Append(gradientStopList1);
            gradientFill1.Append(linearGradientFill1);
            // Fill style list order is solid, then the lighter gradient, then the second gradient.
            fillStyleList.Append(solidFill2);
            fillStyleList.Append(gradientFill0);
            fillStyleList.Append(gradientFill1);
            LineStyleList lineStyleList = new LineStyleList();
            // Line widths are in EMUs. The three outlines differ only in width, and each holds a
            // placeholder-colored solid fill, a solid dash and a miter join, appended in that
            // order.
            Outline outline0 = new Outline() { Width = 6350, CapType = LineCapValues.Flat, CompoundLineType = CompoundLineValues.Single, Alignment = PenAlignmentValues.Center };
            SolidFill solidFill3 = new SolidFill();
            SchemeColor schemeColor20 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            solidFill3.Append(schemeColor20);
            PresetDash presetDash0 = new PresetDash() { Val = PresetLineDashValues.Solid };
            Miter miter0 = new Miter() { Limit = 800000 };
            outline0.Append(solidFill3);
            outline0.Append(presetDash0);
            outline0.Append(miter0);
            Outline outline1 = new Outline() { Width = 12700, CapType = LineCapValues.Flat, CompoundLineType = CompoundLineValues.Single, Alignment = PenAlignmentValues.Center };
            SolidFill solidFill4 = new SolidFill();
            SchemeColor schemeColor21 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            solidFill4.Append(schemeColor21);
            PresetDash presetDash1 = new PresetDash() { Val = PresetLineDashValues.Solid };
            Miter miter1 = new Miter() { Limit = 800000 };
            outline1.Append(solidFill4);
            outline1.Append(presetDash1);
            outline1.Append(miter1);
            Outline outline2 = new Outline() { Width = 19050, CapType = LineCapValues.Flat, CompoundLineType = CompoundLineValues.Single, Alignment = PenAlignmentValues.Center };
            SolidFill solidFill5 = new SolidFill();
            SchemeColor schemeColor22 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            solidFill5.Append(schemeColor22);
            PresetDash presetDash2 = new PresetDash() { Val = PresetLineDashValues.Solid };
            Miter miter2 = new Miter() { Limit = 800000 };
            outline2.Append(solidFill5);
            outline2.Append(presetDash2);
            outline2.Append(miter2);
            lineStyleList.Append(outline0);
            lineStyleList.Append(outline1);
            lineStyleList.Append(outline2);
            // Effect styles: the first two hold empty effect lists and the third adds an outer
            // shadow.
            EffectStyleList effectStyleList = new EffectStyleList();
            EffectStyle effectStyle0 = new EffectStyle();
            EffectList effectList0 = new EffectList();
            effectStyle0.Append(effectList0);
            EffectStyle effectStyle1 = new EffectStyle();
            EffectList effectList1 = new EffectList();
            effectStyle1.Append(effectList1);
            EffectStyle effectStyle2 = new EffectStyle();
            EffectList effectList2 = new EffectList();
            // Blur radius and distance are in EMUs, and the direction uses the same angle unit as
            // the gradients.
            OuterShadow outerShadow0 = new OuterShadow() { BlurRadius = 57150L, Distance = 19050L, Direction = 5400000, Alignment = RectangleAlignmentValues.Center, RotateWithShape = false };
            RgbColorModelHex rgbColorModelHex28 = new RgbColorModelHex() { Val = "000000" };
            // Alpha is in thousandths of a percent, making the shadow's black partly transparent.
            Alpha alpha0 = new Alpha() { Val = 63000 };
            rgbColorModelHex28.Append(alpha0);
            outerShadow0.Append(rgbColorModelHex28);
            effectList2.Append(outerShadow0);
            effectStyle2.Append(effectList2);
            effectStyleList.Append(effectStyle0);
            effectStyleList.Append(effectStyle1);
            effectStyleList.Append(effectStyle2);
            // Background fills repeat the pattern of the fill list: a plain placeholder fill, a
            // tinted one and a three-stop gradient.
            BackgroundFillStyleList backgroundFillStyleList = new BackgroundFillStyleList();
            SolidFill solidFill6 = new SolidFill();
            SchemeColor schemeColor23 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            solidFill6.Append(schemeColor23);
            SolidFill solidFill7 = new SolidFill();
            SchemeColor schemeColor24 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            Tint tint4 = new Tint() { Val = 95000 };
            SaturationModulation saturationModulation6 = new SaturationModulation() { Val = 170000 };
            schemeColor24.Append(tint4);
            schemeColor24.Append(saturationModulation6);
            solidFill7.Append(schemeColor24);
            GradientFill gradientFill2 = new GradientFill() { RotateWithShape = true };
            GradientStopList gradientStopList2 = new GradientStopList();
            GradientStop gradientStop6 = new GradientStop() { Position = 0 };
            SchemeColor schemeColor25 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            Tint tint5 = new Tint() { Val = 93000 };
            SaturationModulation saturationModulation7 = new SaturationModulation() { Val = 150000 };
            Shade shade2 = new Shade() { Val = 98000 };
            LuminanceModulation luminanceModulation6 = new LuminanceModulation() { Val = 102000 };
            schemeColor25.Append(tint5);
            schemeColor25.Append(saturationModulation7);
            schemeColor25.Append(shade2);
            schemeColor25.Append(luminanceModulation6);
            gradientStop6.Append(schemeColor25);
            GradientStop gradientStop7 = new GradientStop() { Position = 50000 };
            SchemeColor schemeColor26 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            Tint tint6 = new Tint() { Val = 98000 };
            SaturationModulation saturationModulation8 = new SaturationModulation() { Val = 130000 };
            Shade shade3 = new Shade() { Val = 90000 };
            LuminanceModulation luminanceModulation7 = new LuminanceModulation() { Val = 103000 };
            schemeColor26.Append(tint6);
            schemeColor26.Append(saturationModulation8);
            schemeColor26.Append(shade3);
            schemeColor26.Append(luminanceModulation7);
            gradientStop7.Append(schemeColor26);
            GradientStop gradientStop8 = new GradientStop() { Position = 100000 };
            SchemeColor schemeColor27 = new SchemeColor() { Val = SchemeColorValues.PhColor };
            Shade shade4 = new Shade() { Val = 63000 };
            SaturationModulation saturationModulation9 = new SaturationModulation() { Val = 120000 };
            schemeColor27.Append(shade4);
            schemeColor27.Append(saturationModulation9);
            gradientStop8.Append(schemeColor27);
            gradientStopList2.Append(gradientStop6);
            gradientStopList2.Append(gradientStop7);
            gradientStopList2.Append(gradientStop8);
            LinearGradientFill linearGradientFill2 = new LinearGradientFill() { Angle = 5400000, Scaled = false };
            gradientFill2.Append(gradientStopList2);
            gradientFill2.Append(linearGradientFill2);
            backgroundFillStyleList.Append(solidFill6);
            backgroundFillStyleList.Append(solidFill7);
            backgroundFillStyleList.Append(gradientFill2);
            formatScheme.Append(fillStyleList);
            formatScheme.Append(lineStyleList);
            formatScheme.Append(effectStyleList);
            formatScheme.Append(backgroundFillStyleList);
            // The theme elements hold the color, font and format schemes in this order.
            themeElements.Append(colorScheme);
            themeElements.Append(fontScheme);
            themeElements.Append(formatScheme);
            // Empty object defaults and an empty extra color scheme list are added because they
            // come between the theme elements and the extension list in the theme.
            ObjectDefaults objectDefaults0 = new ObjectDefaults();
            ExtraColorSchemeList extraColorSchemeList0 = new ExtraColorSchemeList();
            // OfficeStyleSheetExtensionList
            DocumentFormat.OpenXml.Drawing.OfficeStyleSheetExtensionList officeStyleSheetExtensionList = new DocumentFormat.OpenXml.Drawing.OfficeStyleSheetExtensionList();
            // The extension's Uri attribute says which extension the content is, and the content
            // is the theme family element below.
            DocumentFormat.OpenXml.Drawing.OfficeStyleSheetExtension officeStyleSheetExtension = new DocumentFormat.OpenXml.Drawing.OfficeStyleSheetExtension() { Uri = "{05A4C25C-085E-4340-85A3-A5531E510DB2}" };
            DocumentFormat.OpenXml.Office2013.Theme.ThemeFamily themeFamily = new DocumentFormat.OpenXml.Office2013.Theme.ThemeFamily() { Name = "Office Theme", Id = "{62F939B6-93AF-4DB8-9C6B-D6C7DFDC589F}", Vid = "{4A3C46E8-61CC-4603-A589-7422A47A8E4A}" };
            // The "thm15" prefix is declared so the theme family element serializes in its own
            // namespace.
            themeFamily.AddNamespaceDeclaration("thm15", "http://schemas.microsoft.com/office/thememl/2012/main");
            officeStyleSheetExtension.Append(themeFamily);
            officeStyleSheetExtensionList.Append(officeStyleSheetExtension);
            // The order is theme elements, object defaults, extra color schemes, then extensions,
            // as the theme element lists them.
            theme0.Append(themeElements);
            theme0.Append(objectDefaults0);
            theme0.Append(extraColorSchemeList0);
            theme0.Append(officeStyleSheetExtensionList);
            // Assigning the built theme binds it to the part created at the start of the method.
            themePart.Theme = theme0;
        }

        /// <summary>
        /// Turns a reference such as "AB5" into row 5 and column 28. Digits build the row in base
        /// 10, and each letter A to Z adds its 1-to-26 value in base 26: A gives 1, then B gives
        /// 1*26+2=28. Any other character, such as "$" or a lowercase letter, is skipped. A null
        /// reference, or one without digits or letters, leaves the corresponding index at 0.
        /// </summary>
        public static void CellReferenceToIndex(string reference, out uint rowIndex, out uint colIndex) {
            rowIndex = 0;
            colIndex = 0;
            if (reference == null) return;
            char[] chars = reference.ToCharArray();
            for (int i = 0; i < chars.Length; i++) {
                char c = chars[i];
                // Digits and letters are read anywhere in the string, so "5AB" gives the same
                // result as "AB5".
                if (c >= '0' && c <= '9') rowIndex = (rowIndex * 10) + (uint)(c - '0');
                if (c >= 'A' && c <= 'Z') colIndex = (colIndex * 26) + (uint)((c - 'A') + 1);
            }
        }

        /// <summary>
        /// Turns 1-based indices into a reference by building the column letters in bijective base
        /// 26, from right to left. For colIndex 28: (28-1)%26=1 gives "B" and (28-1)/26=1 remains;
        /// then (1-1)%26=0 gives "A" and 0 remains. With row 5 the result is "AB5". colIndex 0 adds
        /// no letters and returns only the row number.
        /// </summary>
        public static string CellIndexToReference(uint rowIndex, uint colIndex) {
            StringBuilder reference = new StringBuilder();
            while (colIndex > 0) {
                // Subtracting 1 before the modulo makes 26 map to "Z" rather than rolling over,
                // because no letter stands for zero.
                uint modulo = (colIndex - 1) % 26;
                // Each new letter is inserted at the front, because the loop finds the rightmost
                // letter first.
                reference.Insert(0, (char)('A' + modulo));
                colIndex = (colIndex - 1) / 26;
            }
            // The row is appended as written, so rowIndex 0 gives a reference ending in "0".
            reference.Append(rowIndex);
            return reference.ToString();
        }

        /// <summary>
        ///    シート名用
        /// </summary>
        /// <param name="inputTabName"></param>
        /// <returns></returns>
        public static string GetValidTabName(string inputTabName) {
            // Produces a sheet name for AddSheet. A null or blank input becomes "Tab". Longer
            // names are cut to their first 31 characters before anything is replaced. Each of / \
            // ? * : [ ] becomes StringUtil.STR_UNDERLINE. Quotes are replaced only when the name
            // starts or ends with one. A name equal to "History" gets " Tab" appended.
            string validTabName = inputTabName;
            // シート名の長さが0文字なら、シート名を "Tab" にする
            if (string.IsNullOrWhiteSpace(validTabName)) {
                validTabName = "Tab";
            }
            // シート名の長さが31文字より長いなら、シート名の長さは31文字に丸める
            if (validTabName.Length > 31) {
                // The cut is made before the replacements below, so the final length also depends
                // on the length of StringUtil.STR_UNDERLINE.
                validTabName = validTabName.Substring(0, 31);
            }
            // シート名に/ \ ? * : [ ] が使われていたら、アンダーバーに置換する。 見つからない場合は何もしない。
            validTabName = validTabName.Replace("/", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace("\\", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace("?", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace("*", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace(":", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace("[", StringUtil.STR_UNDERLINE);
            validTabName = validTabName.Replace("]", StringUtil.STR_UNDERLINE);
            // シート名の先頭か末尾がシングルコートの場合、シングルクォートをアンダーバーに置換する。
            if (validTabName.StartsWith("'") || validTabName.EndsWith("'")) {
                // When the name starts or ends with a quote, every quote in it is replaced, inner
                // ones included: "'a'b" loses all three. A name with quotes only in the middle
                // keeps them.
                validTabName = validTabName.Replace("'", StringUtil.STR_UNDERLINE);
            }
            // The comparison is exact and case-sensitive, so only "History" itself becomes
            // "History Tab" and "history" stays unchanged.
            if ("History".Equals(validTabName)) {
                // シート名がHistoryと重複するので嫌らしい
                validTabName += " Tab";
            }
            return validTabName;
        }
    }
}
