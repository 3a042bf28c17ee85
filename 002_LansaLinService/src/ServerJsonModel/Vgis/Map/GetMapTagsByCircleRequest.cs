/*
 * Carries a layer type, a point px and py with a radius, altitude, vertical angle and tilt, and a
 * name initialised to empty rather than null.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.Vgis.Map
{
    public class GetMapTagsByCircleRequest
    {
        public int layertype;
        public System.Double px;
        public System.Double py;
        public System.Double radius;
        public System.Double Altitude;
        public System.Double AngleVertical;
        public System.Double Tilt;
        public System.String name = "";
    }
}
