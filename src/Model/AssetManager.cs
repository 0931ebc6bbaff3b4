using log4net;
using MCore.GuiElements.Form;
using MCore.Startup;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.Model
{
    /// <summary>
    /// Builds and deletes asset and attachment files under the data directory. Image assets hold
    /// paths relative to that directory, so a move of the data directory keeps stored names valid.
    /// </summary>
    public static class AssetManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public enum AssetType
        {
            ManufacturerLogo,
            ManufacturerIcLogo,
            PackageImage,
            PackageDimension,
            MarkingCache
        }

        public const string ASSET_MANUFACTURER_DIR = "Manufacturer";
        public const string ASSET_MANUFACTURER_LOGO_FORMAT = "{0}_logo.png";
        public const string ASSET_MANUFACTURER_IC_LOGO_FORMAT = "{0}_ic.png";

        public const string ASSET_PACKAGE_DIR = "Package";
        public const string ASSET_PACKAGE_IMAGE_FORMAT = "{0}_image.png";
        public const string ASSET_PACKAGE_DIMENSION_FORMAT = "{0}_dimension.png";

        public const string ASSET_PART_ATTACHMENT_DIR = "Part"; // relative directory containing the part attachment files

        public const string ASSET_PROJECT_ATTACHMENT_DIR = "Project"; // relative directory containing the project attachment files
        public const string ASSET_PROJECT_IMAGE_NAME = "project_cover_image.jpg";

        public const string ASSET_MARKING_CACHE_DIR = "Other";
        public const string ASSET_MARKING_CACHE_FORMAT = "{0}.dat";

        public const string TEMP_ATTACHMENT_SUBDIR_PREFIX = "_PART_TEMP_"; // prefix applied to all temp part attachment subdirs

        /// <summary>
        /// The (persistent) parent directory containing all current assets.
        /// Relative directories and keys to data files can be combined with this to generate full paths.
        /// </summary>
        public static string AssetBaseDir
        {
            get
            {
                return StartupManager.GetDataDirectory();
            }
        }

        /// <summary>
        /// Returns a path relative to the data directory, or null when the type is unhandled or id
        /// is null or whitespace. The id is trimmed and spaces become underlines, so "BC 547 "
        /// gives Manufacturer\BC_547_logo.png for a logo.
        /// </summary>
        public static string GetAssetFileName(AssetType type, string id)
        {
            string dir = null;
            string format = null;

            switch (type)
            {
                case AssetType.ManufacturerLogo:
                    dir = ASSET_MANUFACTURER_DIR;
                    format = ASSET_MANUFACTURER_LOGO_FORMAT;
                    break;
                case AssetType.ManufacturerIcLogo:
                    dir = ASSET_MANUFACTURER_DIR;
                    format = ASSET_MANUFACTURER_IC_LOGO_FORMAT;
                    break;
                case AssetType.PackageImage:
                    dir = ASSET_PACKAGE_DIR;
                    format = ASSET_PACKAGE_IMAGE_FORMAT;
                    break;
                case AssetType.PackageDimension:
                    dir = ASSET_PACKAGE_DIR;
                    format = ASSET_PACKAGE_DIMENSION_FORMAT;
                    break;
                case AssetType.MarkingCache:
                    dir = ASSET_MARKING_CACHE_DIR;
                    format = ASSET_MARKING_CACHE_FORMAT;
                    break;
                default:
                    Log.Error("GetAssetFileName: unhandled case: " + type.ToString());
                    break;
            }

            // An unhandled type leaves dir and format null, so the caller gets null rather than a
            // path with no directory.
            if (dir != null && format != null && !string.IsNullOrWhiteSpace(id))
            {
                string encoded_id = id.Trim().Replace(MCore.Utils.StringUtil.CH_SPACE, MCore.Utils.StringUtil.CH_UNDERLINE);
                string fileName = string.Format(format, encoded_id);
                return Path.Combine(dir, fileName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null when either the data directory or the relative asset name is missing, so callers
        /// must check before using the path.
        /// </summary>
        public static string GetAssetFullPath(AssetType type, string id)
        {
            string baseDir = AssetBaseDir;
            string assetFile = GetAssetFileName(type, id);

            if (!string.IsNullOrEmpty(baseDir) && !string.IsNullOrEmpty(assetFile))
            {
                return Path.Combine(baseDir, assetFile);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a full path in the base directory to the relative path specified in the parameter.
        /// </summary>
        /// <param name="fileName">A relative file name.</param>
        /// <returns>A full path combined with the data directory.</returns>
        public static string GetAssetFullPath(string fileName)
        {
            string baseDir = AssetBaseDir;

            if (!string.IsNullOrEmpty(baseDir) && !string.IsNullOrEmpty(fileName))
            {
                return Path.Combine(baseDir, fileName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Failures are only logged, never thrown, so removing a missing or locked asset does not
        /// stop the caller.
        /// </summary>
        public static void RemoveAsset(AssetType type, string id)
        {
            try
            {
                if (!string.IsNullOrEmpty(id))
                {
                    Log.Debug("RemoveAsset: type: " + type.ToString() + ", id=" + id);
                    File.Delete(GetAssetFullPath(type, id));
                }
            }
            catch (Exception e)
            {
                Log.Error("RemoveAsset: type: " + type.ToString() + ", id=" + id + " failed: " + e.Message);
            }
        }

        public static void RemoveAsset(string fileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    Log.Debug("RemoveAsset: fileName: " + fileName);
                    File.Delete(GetAssetFullPath(fileName));
                }
            }
            catch (Exception e)
            {
                Log.Error("RemoveAsset: fileName: " + fileName + " failed: " + e.Message);
            }
        }

        /// <summary>
        /// Returns the relative asset name to store. When neither the id nor the path changed, the
        /// given path comes back untouched and nothing on disk is written. An empty new path only
        /// deletes the old asset.
        /// </summary>
        public async static Task<string> CreateOrReplaceImageAsset(AssetType type, string oldId, string newId, string oldPath, string newPath, FormSelectImage formImage)
        {
            // Name change or Path change?
            if (!string.Equals(oldId, newId) || !string.Equals(oldPath, newPath, StringComparison.OrdinalIgnoreCase))
            {
                // The old file is deleted before the new one is saved, so a rename to a new id
                // leaves no stale image behind. If both ids are the same, the file is written
                // again in place.
                RemoveAsset(type, oldId);

                if (!string.IsNullOrEmpty(newPath))
                {
                    // create new
                    Log.Debug("CreateImageAsset: type: " + type.ToString() + ", id=" + newId);

                    string newFullPath = GetAssetFullPath(type, newId);

                    await formImage.SaveImageFile(newFullPath);

                    // The stored value becomes the generated relative name, not the path the user
                    // picked.
                    newPath = GetAssetFileName(type, newId);
                }
            }

            return newPath;
        }

        /// <summary>
        /// Returns null when the ids are equal or the source file does not exist. File.Copy does
        /// not overwrite, so an existing destination file throws.
        /// </summary>
        public async static Task<string> DuplicateImageAsset(AssetType type, string srcId, string destId)
        {
            string result = null;
            string destFullPath;

            // Duplicate?
            if (!string.Equals(srcId, destId))
            {
                string srcFullPath = GetAssetFullPath(type, srcId);

                if (File.Exists(srcFullPath))
                {
                    Log.Debug("DuplicateImageAsset: type: " + type.ToString() + ", srcId=" + srcId + ", destId = " + destId);

                    destFullPath = GetAssetFullPath(type, destId);

                    // The copy runs on a worker thread so the awaiting caller, such as the UI, is
                    // not blocked.
                    await Task.Run(() =>
                    {
                        File.Copy(srcFullPath, destFullPath);
                    });

                    result = GetAssetFileName(type, destId);
                }
            }

            return result;
        }

        /// <summary>
        /// Project attachments go under Project\subdir, and every other place goes under
        /// Part\subdir. It returns null when subdir is empty. When fileName is empty, it returns
        /// the subdirectory itself.
        /// </summary>
        public static string GetAttachmentFullPath(Enums.AttachmentPlace attachmentPlace, string subdir, string fileName, bool createSubdir = false)
        {
            string baseDir = AssetBaseDir;

            if (!string.IsNullOrEmpty(baseDir) && !string.IsNullOrEmpty(subdir))
            {
                if (attachmentPlace == Enums.AttachmentPlace.ProjectAttachment)
                {
                    baseDir = Path.Combine(baseDir, ASSET_PROJECT_ATTACHMENT_DIR, subdir);
                }
                else
                {
                    baseDir = Path.Combine(baseDir, ASSET_PART_ATTACHMENT_DIR, subdir);
                }

                // The directory is created only on request, so plain path lookups have no side
                // effects.
                if (createSubdir)
                {
                    Directory.CreateDirectory(baseDir);
                }

                if (!string.IsNullOrEmpty(fileName))
                {
                    return Path.Combine(baseDir, fileName);
                }
                else
                {
                    return baseDir;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A missing file is not an error. Other failures are logged and thrown again.
        /// </summary>
        public static void RemoveAttachment(Enums.AttachmentPlace attachmentPlace, string subdir, string fileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    Log.Debug("RemoveAttachment: fileName: " + fileName);

                    var fullPath = GetAttachmentFullPath(attachmentPlace, subdir, fileName);

                    if (File.Exists(fullPath))
                    {
                        File.Delete(fullPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("RemoveAttachment: fileName: " + fileName + " failed: " + e.Message);
                throw;
            }
        }

        public static void MoveAttachment(Enums.AttachmentPlace attachmentPlace, string subdir, string srcFileName, string destFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(srcFileName) && !string.IsNullOrEmpty(destFileName))
                {
                    Log.Debug("MoveAttachment: oldFileName: " + srcFileName + " newFileName: " + destFileName);

                    string srcFile = GetAttachmentFullPath(attachmentPlace, subdir, srcFileName);
                    string destFile = GetAttachmentFullPath(attachmentPlace, subdir, destFileName);

                    // Rename via temporary file to work around problems with case-insensitive names
                    string tempName = destFile + MCore.Utils.StringUtil.STR_UNDERLINE + Path.GetRandomFileName();

                    File.Move(srcFile, tempName);
                    File.Move(tempName, destFile);
                }
            }
            catch (Exception e)
            {
                Log.Error("MoveAttachment: srcFileName: " + srcFileName + " destFileName: " + destFileName + " failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Nothing is copied when the source already is the destination, ignoring case. File.Copy
        /// throws if a different file already has the destination name.
        /// </summary>
        public static void SaveNewAttachment(Enums.AttachmentPlace attachmentPlace, string subdir, string fileName, string sourcePath)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(sourcePath))
                {
                    Log.Debug("SaveNewAttachment: fileName: " + fileName + " sourcePath: " + sourcePath);

                    string destPath = GetAttachmentFullPath(attachmentPlace, subdir, fileName);

                    if (!sourcePath.Equals(destPath, StringComparison.OrdinalIgnoreCase))
                    {
                        // create new
                        Directory.CreateDirectory(Path.GetDirectoryName(destPath));

                        // copy source file to attachment file name
                        File.Copy(sourcePath, destPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("SaveNewAttachment: fileName: " + fileName + " failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Does nothing when either path cannot be built or the old directory does not exist. The
        /// two-step move allows renames that change only letter case.
        /// </summary>
        public static void RenameAttachmentSubdir(Enums.AttachmentPlace attachmentPlace, string oldSubdir, string newSubdir)
        {
            try
            {
                string oldPath = GetAttachmentFullPath(attachmentPlace, oldSubdir, null);
                string newPath = GetAttachmentFullPath(attachmentPlace, newSubdir, null);

                if (!string.IsNullOrEmpty(oldPath) && !string.IsNullOrEmpty(newPath) && Directory.Exists(oldPath))
                {
                    Log.Debug("RenameAttachmentSubdir: oldSubdir: " + oldSubdir + " newSubdir: " + newSubdir);

                    // Rename via temporary directory to work around problems with case-insensitive names
                    string tempName = newPath + MCore.Utils.StringUtil.STR_UNDERLINE + Path.GetRandomFileName();

                    Directory.Move(oldPath, tempName);
                    Directory.Move(tempName, newPath);
                }
            }
            catch (Exception e)
            {
                Log.Error("RenameAttachmentSubdir: oldSubdir: " + oldSubdir + " newSubdir: " + newSubdir + " failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Directory.Delete without recursion fails on a non-empty directory. That failure is only
        /// logged, so this removes emptied subdirectories only.
        /// </summary>
        public static void RemoveAttachmentBaseDir(Enums.AttachmentPlace attachmentPlace, string subdir)
        {
            try
            {
                string attachmentPath = GetAttachmentFullPath(attachmentPlace, subdir, null);

                if (!string.IsNullOrEmpty(subdir) && Directory.Exists(attachmentPath))
                {
                    Log.Debug("RemoveAttachmentBaseDir: attachmentPath: " + attachmentPath);

                    Directory.Delete(attachmentPath);
                }
            }
            catch (Exception e)
            {
                Log.Error("RemoveAttachmentBaseDir: subdir: " + subdir + " failed: " + e.Message);
            }
        }

        public static void DuplicateAttachment(Enums.AttachmentPlace attachmentPlace, string srcSubdir, string destSubdir, string srcFileName, string destFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(srcFileName) && !string.IsNullOrEmpty(destFileName))
                {
                    Log.Debug("DuplicateAttachment: srcFileName: " + srcFileName + " destFileName: " + destFileName);

                    string srcFile = GetAttachmentFullPath(attachmentPlace, srcSubdir, srcFileName);
                    string destFile = GetAttachmentFullPath(attachmentPlace, destSubdir, destFileName);

                    // The destination subdirectory may not exist yet when a part is duplicated.
                    Directory.CreateDirectory(Path.GetDirectoryName(destFile));

                    File.Copy(srcFile, destFile);
                }
            }
            catch (Exception e)
            {
                Log.Error("DuplicateAttachment: srcFileName: " + srcFileName + " destFileName: " + destFileName + " failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Slashes in the name would create nested directories, so they become underlines. The ID
        /// keeps names unique, for example "R/C" with ID 12 gives "R_C (12)". An unsaved part still
        /// has ID 0.
        /// </summary>
        public static string GetPartAttachmentSubdir(Part part)
        {
            return part?.Name?.Replace(MCore.Utils.StringUtil.CH_SLASH, MCore.Utils.StringUtil.CH_UNDERLINE) + " (" + part?.PartID + ")";
        }

        /// <summary>
        /// The random suffix keeps concurrent temporary subdirectories apart until the owner is
        /// saved and the directory renamed.
        /// </summary>
        public static string GetAttachmentTempSubdir()
        {
            return TEMP_ATTACHMENT_SUBDIR_PREFIX + Path.GetRandomFileName();
        }

        public static string GetProjectAttachmentSubdir(Project project)
        {
            return project?.Name?.Replace(MCore.Utils.StringUtil.CH_SLASH, MCore.Utils.StringUtil.CH_UNDERLINE) + " (" + project?.ProjectID + ")";
        }

        /// <summary>
        /// Returns the new file name to store. A case-only change of the file name in the same
        /// subdirectory is not treated as a change. The old file is deleted first, and the
        /// subdirectory is created before saving.
        /// </summary>
        public async static Task<string> CreateOrReplaceImageAttachment(Enums.AttachmentPlace attachmentPlace, string oldSubDir, string newSubDir, string oldFileName, string newFileName, FormSelectImage formImage)
        {
            // Name change or Path change?
            if (!string.Equals(oldSubDir, newSubDir) || !string.Equals(oldFileName, newFileName, StringComparison.OrdinalIgnoreCase))
            {
                RemoveAttachment(attachmentPlace, oldSubDir, oldFileName);

                if (!string.IsNullOrEmpty(newFileName))
                {
                    // create new
                    Log.Debug(string.Format("CreateImageAttachment: attachmentPlace: {0} newSubDir={1} newFileName={2}", attachmentPlace, newSubDir, newFileName));

                    string newFullPath = GetAttachmentFullPath(attachmentPlace, newSubDir, newFileName, true);

                    await formImage.SaveImageFile(newFullPath);
                }
            }

            return newFileName;
        }
    }
}
