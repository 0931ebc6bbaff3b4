using MCore.Utils;

namespace MyParts.Model
{
    public static class ParamTypesUtil
    {
        #region *** Display parameters ***

        public static readonly EnumValueToDisplayParamsDictionary ParamTypesDisplayParams = new EnumValueToDisplayParamsDictionary.Builder
        {
            { ParamTypes.NUMBER,          EnumDisplayParams.FromResourceText("EnumParamTypesNumber")},
            { ParamTypes.MIN_MAX_RANGE,   EnumDisplayParams.FromResourceText("EnumParamTypesMinMaxRange")},
            { ParamTypes.MIN_TYP_MAX,     EnumDisplayParams.FromResourceText("EnumParamTypesMinTypMax")},
            { ParamTypes.TEXT,            EnumDisplayParams.FromResourceText("EnumParamTypesText")},
            { ParamTypes.ENUMERATION,     EnumDisplayParams.FromResourceText("EnumParamTypesEnumeration")},
            { ParamTypes.BOOLEAN,         EnumDisplayParams.FromResourceText("EnumParamTypesBoolean")},
            { ParamTypes.DATE,            EnumDisplayParams.FromResourceText("EnumParamTypesDate")},
            { ParamTypes.DIMENSION,       EnumDisplayParams.FromResourceText("EnumParamTypesDimension")},
        }.ToReadOnly();

        #endregion
    }

}
