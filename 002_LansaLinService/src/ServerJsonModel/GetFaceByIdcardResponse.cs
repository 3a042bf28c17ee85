/*
 * Holds plain shapes for fetching a face picture by ID card number and for sending a base64 face.
 * The request and the first reply use public fields; the other two use properties.
 */
namespace LansaLin.Service.ServerJsonModel
{
    public class GetFaceByIdcardRequest
    {
        public string idcard;
    }

    public class GetFaceByIdcardResponse
    {
        public string rtn;
        public string message;
        public string Picture;
    }

    public class GetFaceMember
    {
        public string rtn { get; set; }
        public string message { get; set; }
        public string faceUri { get; set; }
        public string face64 { get; set; }
    }

    public class FaceRequest
    {
        public string base64 { get; set; }
    }

}
