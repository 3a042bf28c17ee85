// Stand-in for the picture addresses that the platform hands out (vehicle pass pictures /car/*.jpg, IFaaS faces
// /api/intellif/face/*.jpg) and for the image proxy (http://host:8091/?url=...) that the recognition detail views
// load pictures through. Data: the "Image" of a vehicle pass (area "technologyIntegration"), the "photo" of a face
// (area "ifaas"), both Base64.
using System;
using System.Text.RegularExpressions;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Serves the stored picture at its address, and through the proxy the picture at the address in "url"; the
    /// proxy looks the address's path up in the store and never fetches from another server. 404 without a picture.
    /// </summary>
    public class PictureHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the picture paths and the proxy ("/"); none needs a 3A session.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(new Regex("^/(car|api/intellif/face)/[^/]+\\.jpg$", RegexOptions.IgnoreCase), r => Serve(store, r.Path), false);
            router.Add("/", r => Serve(store, r.Get("url")), false);
        }

        /// <summary>
        /// The stored picture (Base64) at an address (absolute, or a path of this platform), or null when none is there.
        /// </summary>
        public static string Find(Store store, string url)
        {
            Uri absolute;
            var path = Uri.TryCreate(url ?? "", UriKind.Absolute, out absolute) ? absolute.AbsolutePath : url;
            var picture = (string)store.Find("technologyIntegration", "vehicles", "ImageUri", path)?["Image"]
                ?? (string)store.Find("ifaas", "faces", "imageData", path)?["photo"];
            return FaceMatch.Decode(picture) == null ? null : picture;
        }

        private static Reply Serve(Store store, string url)
        {
            var picture = Find(store, url);
            if (picture == null)
            {
                var missing = Reply.Envelope("404", "图片不存在: " + url);
                missing.Status = 404;
                return missing;
            }
            return new Reply { ContentType = "image/jpeg", Body = Convert.FromBase64String(picture) };
        }
    }
}
