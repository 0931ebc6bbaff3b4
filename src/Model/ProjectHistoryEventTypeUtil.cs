/*
 * Maps the UNKNOWN, CREATED, MODIFIED and ARCHIVED history event types to display parameters built
 * from resource text keys. This lets the enum be shown by name in the UI. The builder collects the
 * entries and ToReadOnly turns them into one shared static dictionary.
 */
using MCore.Utils;
using static MCore.Utils.EnumDisplayParams;
using static MCore.Utils.EnumValueToDisplayParamsDictionary;

namespace MyParts.Model {
    public static class ProjectHistoryEventTypeUtil 
    {
        public static readonly EnumValueToDisplayParamsDictionary ProjectHistoryEventTypeDisplayParams = new Builder
        {
            { ProjectHistoryEventType.UNKNOWN, FromResourceText("EnumProjectHistoryEventTypeUnknown") },
            { ProjectHistoryEventType.CREATED, FromResourceText("EnumProjectHistoryEventTypeCreated") },
            { ProjectHistoryEventType.MODIFIED, FromResourceText("EnumProjectHistoryEventTypeModified") },
            { ProjectHistoryEventType.ARCHIVED, FromResourceText("EnumProjectHistoryEventTypeArchived") }
        }
        .ToReadOnly();
    }
}
