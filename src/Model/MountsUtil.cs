using MCore.Utils;

namespace MyParts.Model
{
    public static class MountsUtil
    {
        #region *** Display parameters ***

        public static readonly EnumValueToDisplayParamsDictionary MountsDisplayParams = new EnumValueToDisplayParamsDictionary.Builder
        {
            { Mounts.UNKNOWN,         EnumDisplayParams.FromResourceText("EnumMountingUnknown")},
            { Mounts.THT,             EnumDisplayParams.FromResourceText("EnumMountingTHT")},
            { Mounts.SMD,             EnumDisplayParams.FromResourceText("EnumMountingSMD")},
            { Mounts.STUD,            EnumDisplayParams.FromResourceText("EnumMountingStud")},
            { Mounts.OTHER,           EnumDisplayParams.FromResourceText("EnumMountingOther")},
        }.ToReadOnly();

        #endregion

        #region *** Converter methods ***

        public static string GetExportName(Mounts mount)
        {
            switch (mount)
            {
                case Mounts.THT:   return "THT";
                case Mounts.SMD:   return "SMD";
                case Mounts.STUD:  return "Stud";
                case Mounts.OTHER: return "Other";
            }

            return null;
        }

        public static Mounts GetImportValue(string value)
        {
            switch (value)
            {
                case "THT": return Mounts.THT;
                case "SMD": return Mounts.SMD;
                case "Stud": return Mounts.STUD;
                case "Other": return Mounts.OTHER;
                default:
                    return Mounts.UNKNOWN;
            }
        }

        #endregion
    }

}
