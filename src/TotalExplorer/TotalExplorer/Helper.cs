/*
 * Copies a directory tree: every file of the source goes into the target folder, which is created
 * if missing, and then each subfolder is copied by a recursive call into the target path joined
 * with that subfolder's name.
 */
using System;
using System.IO;

namespace TotalExplorer
{
    class Helper
    {
        /// <summary>
        /// Helper method to copy directory.
        /// Found on: https://msdn.microsoft.com/en-us/library/bb762914(v=vs.110).aspx
        /// </summary>
        /// <param name="source">Path to directory for copying</param>
        /// <param name="target">Path to directory for copying in.</param>
        public static void DirectoryCopy(string source, string target)
        {
            DirectoryInfo dir = new DirectoryInfo(source);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Slozka neexistuje");
            }

            // Comparing full paths catches a copy of a folder onto itself, even when target is
            // given as a relative path.
            if (dir.FullName == Path.GetFullPath(target))
            {
                throw new IOException("Slozku nelze zkopirovat do ni same");
            }

            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            var files = dir.GetFiles();
            foreach (var file in files)
            {
                string tempPath = Path.Combine(target, file.Name);
                // No overwrite: a file that already exists in the target throws, and whatever was
                // copied before that stays in place.
                file.CopyTo(tempPath, false);

            }

            foreach (DirectoryInfo subdir in dirs)
            {
                string tempPath = Path.Combine(target, subdir.Name);
                DirectoryCopy(subdir.FullName, tempPath);
            }
        }
    }
}
