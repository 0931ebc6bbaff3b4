/*
 * Kinds of project history events; UNKNOWN is the zero default.
 */
namespace MyParts.Model
{
    public enum ProjectHistoryEventType
    {
        UNKNOWN,
        CREATED,
        MODIFIED,
        ARCHIVED
    }
}
