/*
 * Identifies two database columns; NAME is zero and so the default.
 */
namespace MyParts.Model
{
    public enum DbColumnId
    {
        NAME,
        DESCRIPTION
    }
}
