/*
 * Zip archive abstraction over System.IO.Compression types. It packs a directory into an archive,
 * optionally with a compression level and base-directory inclusion, or extracts an archive.
 */
using System.IO.Compression;

namespace CommonUtils.OsFiles
{
    public interface IZipFileWrapper
    {
        void CreateFromDirectory(string sourceDirectoryName, string destinationArchiveFileName);
        void CreateFromDirectory(string sourceDirectoryName, string destinationArchiveFileName, CompressionLevel compressionLevel, bool includeBaseDirectory);
        void ExtractToDirectory(string sourceArchiveFileName, string destinationDirectoryName);
    }
}
