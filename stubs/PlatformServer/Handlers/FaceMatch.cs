// Stand-in for the face servers' matching (static face, urban face, IFaaS, face subscription): how alike two pictures are.
using System;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Compares two Base64 pictures byte by byte: the share of equal bytes at the same offset, 0..100
    /// (the same picture gives 100).
    /// </summary>
    public static class FaceMatch
    {
        /// <summary>
        /// The bytes of a Base64 text, or null when it is empty or not Base64.
        /// </summary>
        public static byte[] Decode(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
            {
                return null;
            }
            try
            {
                return Convert.FromBase64String(base64);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// The similarity of two Base64 pictures in percent; 0 when either is missing.
        /// </summary>
        public static double Score(string a, string b)
        {
            var x = Decode(a);
            var y = Decode(b);
            if (x == null || y == null || x.Length == 0 || y.Length == 0)
            {
                return 0;
            }
            int same = 0;
            for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
            {
                if (x[i] == y[i])
                {
                    same++;
                }
            }
            return Math.Round(100.0 * same / Math.Max(x.Length, y.Length), 2);
        }
    }
}
