/*
 * Holds request and reply shapes for face detection and token calls. A detect request carries one
 * base64 string and its reply a list of strings; token replies hold a token and an expiry as
 * strings.
 */
using System.Collections.Generic;

using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel.FaceReconition;

namespace LansaLin.Service.ServerJsonModel
{
    public class UrbanFaceDetectRequest : UrbanFaceServerRequestBase
    {
        /// <summary>
        /// This is a public field, not a property, and Json.NET includes public fields by default,
        /// so it is still written out.
        /// </summary>
        public string base64;
    }
    public class UrbanFaceDetectResponse : UrbanFaceServerResponseBase
    {
        public List<string> faceList { get; set; }
    }

    public class UrbanFaceGetTokenResponse : UrbanFaceServerResponseBaseV2
    {
        public string token { get; set; }

        public string expires { get; set; }
    }

    public class UrbanTokenModel
    {
        public string token { get; set; }

        public string expires { get; set; }
    }
}
