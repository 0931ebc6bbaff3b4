using MCore.Utils;

namespace MyParts.Model
{
    public static class ConditionsUtil
    {
        #region *** Display parameters ***

        public static readonly EnumValueToDisplayParamsDictionary ConditionsDisplayParams = new EnumValueToDisplayParamsDictionary.Builder
        {
            { Conditions.UNKNOWN,     EnumDisplayParams.FromResourceText("EnumConditionsUnknown")},
            { Conditions.NEW,         EnumDisplayParams.FromResourceText("EnumConditionsNew")},
            { Conditions.USED,        EnumDisplayParams.FromResourceText("EnumConditionsUsed")},
            { Conditions.NEW_AND_USED,EnumDisplayParams.FromResourceText("EnumConditionsNewAndUsed")},
        }.ToReadOnly();

        #endregion

        #region *** Converter methods ***

        public static string GetExportName(Conditions conditions)
        {
            switch (conditions)
            {
                case Conditions.NEW:         return "New";
                case Conditions.USED:        return "Used";
                case Conditions.NEW_AND_USED:return "New and Used";
            }

            return null;
        }

        public static Conditions GetImportValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Conditions.UNKNOWN;
            }

            if (StringUtil.EqualsWithIgnoreCaseAny(value, "New", "N"))
            {
                return Conditions.NEW;
            }

            if (StringUtil.EqualsWithIgnoreCaseAny(value, "Used", "U"))
            {
                return Conditions.USED;
            }

            if (StringUtil.EqualsWithIgnoreCaseAny(value, "New and Used","NU", "Mixed"))
            {
                return Conditions.NEW_AND_USED;
            }

            return Conditions.UNKNOWN;
        }

        #endregion
    }

}
