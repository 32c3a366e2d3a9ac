using System.IO;

namespace RenlaVik.ConX.Model
{
    public static class DirectoryInfoExtension
    {
        /// <summary>
        /// Deletes every file and folder inside the directory; the directory itself stays.
        /// </summary>
        public static void Clear(this DirectoryInfo directory)
        {
            foreach (var file in directory.GetFiles())
            {
                file.Delete();
            }
            foreach (var subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }
    }
}
