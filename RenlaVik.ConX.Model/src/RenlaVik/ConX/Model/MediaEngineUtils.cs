/*
 * Packs diagnostic files into zip archives. ZipMediaEngineSupportFiles gathers files that match a
 * mask under TEMP\profile and were created after a start time. It copies them flat into a Tmp
 * subfolder, zips that folder next to it and returns the archive path, or an empty string when
 * nothing matched or a step failed. ZipAttachedSupportFiles builds an archive from uploaded files
 * entirely in memory and returns its bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace RenlaVik.ConX.Model
{
    public static class MediaEngineUtils
    {
        public static string ZipMediaEngineSupportFiles(string meProfile, string fileMask, string zipFileSufix, DateTime startTime)
        {
            try
            {
                //Get Supporting file list
                var SupportingFiles = Directory
                            .EnumerateFiles(Path.Combine(Environment.GetEnvironmentVariable("TEMP"), meProfile), fileMask, SearchOption.AllDirectories)
                            .Where(f => new FileInfo(f).CreationTime > startTime);
                // The query is lazy: Count() walks the directory tree here, and the foreach below
                // walks it again.
                if (SupportingFiles.Count() == 0)
                    return "";

                //cp files to Temp/Profile but we have to ensure that TEMP does not contain same file. Cannot use the first folder as result.
                var SourceFiles = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), meProfile, "Tmp");
                // The name is the suffix plus local time as
                // month_day_two-digit-year_hour_minutes_seconds, with the hour unpadded.
                var fileName = zipFileSufix + DateTime.Now.ToString("MM_dd_yy_H_mm_ss") + ".zip";
                string zipPath = Path.Combine(Path.Combine(Environment.GetEnvironmentVariable("TEMP"), meProfile), fileName);

                if (Directory.Exists(SourceFiles))
                    new DirectoryInfo(SourceFiles).Clear();

                Directory.CreateDirectory(SourceFiles);

                foreach (string file in SupportingFiles)
                {
                    // Copies are flattened to their file names with overwrite on, so when
                    // subfolders hold files with the same name, only the last one copied is kept.
                    // A failed copy just leaves that file out of the archive.
                    string trgDiagnosticFilePath = Path.Combine(SourceFiles, Path.GetFileName(file));
                    try
                    {
                        File.Copy(file, trgDiagnosticFilePath, true);
                    }
                    catch (Exception)
                    {
                        // Ignore it
                    }
                }
                //zip files
                try
                {
                    ZipFile.CreateFromDirectory(SourceFiles, zipPath);
                    File.Move(zipPath, Path.Combine(SourceFiles, zipPath));
                }
                catch (Exception)
                {
                    // Ignore it
                }

                // zipPath is rooted, so Path.Combine returns it unchanged, and the method returns
                // the archive's full path when that file exists.
                if (File.Exists(Path.Combine(SourceFiles, zipPath)))
                {
                    return Path.Combine(SourceFiles, zipPath);
                }
            }
            catch (Exception)
            {
                // ignore
            }

            return "";
        }

        public static byte[] ZipAttachedSupportFiles(List<IUploadedFileInfo> files)
        {
            byte[] data = null;
            // The archive must be disposed, which ends the inner using, before ToArray runs, so
            // that its central directory gets written. leaveOpen true keeps the stream readable
            // after that. An empty list still yields a valid empty archive.
            using (var compressedFileStream = new MemoryStream())
            {
                //Create an archive and store the stream in memory.
                using (var zipArchive = new ZipArchive(compressedFileStream, ZipArchiveMode.Update, true))
                    //Create a zip entry for each attachment
                    foreach (var attachment in files)
                    {
                        var zipEntry = zipArchive.CreateEntry(attachment.FileName, CompressionLevel.Fastest);
                        //Get the stream of the attachment
                        using (var originalFileStream = zipEntry.Open())
                            using (var originalMemoryStream = new MemoryStream(attachment.Data))
                            {
                                originalMemoryStream.CopyTo(originalFileStream);
                            }
                    }
                data = compressedFileStream.ToArray();
            }
            return data;
        }
    }
}
