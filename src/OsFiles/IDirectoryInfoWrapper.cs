/*
 * Directory abstraction returning System.IO info arrays, with the path supplied through Init.
 */
using System.IO;

namespace CommonUtils.OsFiles
{
    public interface IDirectoryInfoWrapper
    {
        bool Exists();
        DirectoryInfo[] GetDirectories();
        FileInfo[] GetFiles();
        void Init(string path);
    }
}
