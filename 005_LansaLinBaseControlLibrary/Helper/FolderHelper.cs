using System.Diagnostics;
using System.IO;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Opens folders in Windows Explorer.
    /// </summary>
    public static class FolderHelper
    {
        /// <summary>
        /// Opens Explorer on the folder; with selectFile, Explorer opens the folder of fileName (taken
        /// relative to folderPath unless it is a full path) with that file selected. A folderPath that
        /// names a file opens the folder that holds it.
        /// </summary>
        public static void OpenFolderAndSelectFile(string folderPath, string fileName, bool selectFile)
        {
            string filePath = Path.Combine(folderPath, fileName);
            if (selectFile && File.Exists(filePath))
            {
                Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
                return;
            }
            string folder = Directory.Exists(folderPath) ? folderPath : Path.GetDirectoryName(folderPath);
            Process.Start("explorer.exe", "\"" + folder + "\"");
        }
    }
}
