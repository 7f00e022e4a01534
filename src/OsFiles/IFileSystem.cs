/*
 * File-system abstraction for creating, copying, deleting, reading and writing files and
 * directories. It also covers MD5 hashing, pattern search, URI conversion and in-place string
 * replacement. Further members read catalog, class GUID, extension ID and version entries from INF
 * files, and a property gives the published INFs path.
 */
using System.IO;
using System.Security.AccessControl;

namespace CommonUtils.OsFiles
{
    public interface IFileSystem
    {
        string PublishedINFsPath { get; }

        string CalculateMD5(string filename);
        DirectoryInfo CreateDirectory(string path);
        DirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity);
        void DeleteDirectory(string path, bool recursive);
        void DeleteFile(string path);
        void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs);
        bool DirectoryExists(string path);
        void FileCopy(string sourceFileName, string destFileName, bool overwrite);
        FileStream FileCreate(string path, bool close = false);
        bool FileExists(string path);
        byte[] FileReadAllBytes(string path);
        string FileReadAllText(string path);
        void FileWriteAllBytes(string path, byte[] bytes);
        string GetCatalogFileFromINF(string path);
        string GetClassGuidFromINF(string path);
        string GetExtensionIDFromINF(string path);
        /// <summary>
        /// SearchOption chooses between the top directory only and all subdirectories.
        /// </summary>
        string[] GetFilesFromDirectory(string path, string searchPattern, SearchOption searchOption);
        System.Uri GetUri(string path);
        string GetVersionFromINF(string path);
        bool ReplaceStringInFile(string filename, string search, string replace);
    }
}
