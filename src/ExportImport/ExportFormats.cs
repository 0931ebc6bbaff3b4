/*
 * Names the two export formats, XLSX spreadsheet and JSON text.
 */
namespace MyParts.ExportImport
{
    public enum ExportFormats
    {
        XLSX,
        JSON,
    }
}
