using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LansaLin.Tests
{
    /// <summary>
    /// Small pictures made at run time (no picture files in the repo).
    /// </summary>
    internal static class TestImages
    {
        /// <summary>
        /// A size x size PNG of one colour in a temp file; returns its path.
        /// </summary>
        public static string Png(Color color, int size = 4)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new Bitmap(size, size))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(color);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A file's bytes as Base64.
        /// </summary>
        public static string Base64(string path)
        {
            return Convert.ToBase64String(File.ReadAllBytes(path));
        }
    }
}
