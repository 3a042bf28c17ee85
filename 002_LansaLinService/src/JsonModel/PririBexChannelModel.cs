/*
 * One channel entry: doubles px, py and distance, the camera's name, id and integer type id, and
 * its full XHCameraInfo record. PririBexPeripheryChannelModel carries these entries in body.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexChannelModel
    {
        public double px { get; set; }
        public double py { get; set; }
        public double distance { get; set; }
        public string cameraName { get; set; }
        public string cameraId { get; set; }
        public int devTypeId { get; set; }
        public XHCameraInfo cameraBean { get; set; }
    }
}
