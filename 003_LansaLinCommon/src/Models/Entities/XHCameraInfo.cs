/*
 * Carries one node of the camera tree as the server sends it, using a single class for both
 * folders and cameras, which type tells apart. Every int field reads 0 while it is unset.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A camera or folder node as the 3A server sends it; type 1 is a folder, type 2 a camera.
    /// </summary>
    public class XHCameraInfo
    {
        public string id { get; set; }
        public string pid { get; set; }
        public string cameraCode { get; set; }
        public string cameraName { get; set; }
        public string name { get; set; }
        public string aliasname { get; set; }
        public string GB_CODE { get; set; }
        public double PX { get; set; }
        public double PY { get; set; }
        public string cameraType { get; set; }
        public int isPTZ { get; set; }
        /// <summary>
        /// camerastatus, constcategoryid, camerapolicetype and dev_type_id are ints here but
        /// strings in CounterTerrorismInfo, so convert them before comparing across the two.
        /// </summary>
        public int camerastatus { get; set; }
        public int constcategoryid { get; set; }
        public int cameraquality { get; set; }
        public string orgid { get; set; }
        public string orgName { get; set; }
        public string CameraAddress { get; set; }
        public string dvrtype { get; set; }
        public string platform_id { get; set; }
        /// <summary>
        /// Compare this with the MdevType constants: 0 is a fixed camera, 1 a patrol-car camera and
        /// 2 a prison-van camera.
        /// </summary>
        public int mdev_type { get; set; }
        public int type { get; set; }
        public int ssequence { get; set; }
        public int myCustFlag { get; set; }
        public int dev_type_id { get; set; }
        public int camerapolicetype { get; set; }
        public string locationtype { get; set; }
    }
}
