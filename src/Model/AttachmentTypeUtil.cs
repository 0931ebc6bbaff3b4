using System;
using MCore.Utils;

namespace MyParts.Model
{
    public static class AttachmentTypeUtil
    {
        #region *** Display parameters ***

        public static readonly EnumValueToDisplayParamsDictionary AttachmentTypeDisplayParams = new EnumValueToDisplayParamsDictionary.Builder
        {
            { AttachmentType.UNKNOWN,    EnumDisplayParams.FromResourceText("EnumAttachmentTypeUnknown")},
            { AttachmentType.PDF,        EnumDisplayParams.FromResourceText("EnumAttachmentTypePdf")},
            { AttachmentType.IMAGE,      EnumDisplayParams.FromResourceText("EnumAttachmentTypeImage")},
            { AttachmentType.TEXT,       EnumDisplayParams.FromResourceText("EnumAttachmentTypeText")}
        }.ToReadOnly();

        #endregion

        public static AttachmentType FileNameToAttachmentType(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return AttachmentType.UNKNOWN;
            }

            var ext = System.IO.Path.GetExtension(fileName);
            if (string.IsNullOrWhiteSpace(ext))
            {
                return AttachmentType.UNKNOWN;
            }

            if (StringUtil.EqualsWithIgnoreCase(ext, ".pdf"))
            {
                return AttachmentType.PDF;
            }
            else if (StringUtil.EqualsWithIgnoreCaseAny(ext, FileUtil.ACCEPTED_IMAGE_FORMATS))
            {
                return AttachmentType.IMAGE;
            }
            else if (StringUtil.EqualsWithIgnoreCase(ext, ".txt"))
            {
                return AttachmentType.TEXT;
            }

            return AttachmentType.UNKNOWN;
        }

        #region *** Converter methods ***

        public static AttachmentType GetImportValue(string value)
        {
            switch (value)
            {
                case "PDF":
                    return AttachmentType.PDF;
                case "IMAGE":
                    return AttachmentType.IMAGE;
                case "TEXT":
                    return AttachmentType.TEXT;
                default:
                    return AttachmentType.UNKNOWN;
            }
        }

        #endregion
    }

}
