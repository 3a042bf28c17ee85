/*
 * Carries a layer type, a point px and py, a radius, pan, horizontal and vertical angles,
 * altitude, tilt, and a name initialised to empty.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.Vgis.Map
{
    public class GetMapTagsByFanRequest
    {
        public int layertype;
        public System.Double px;
        public System.Double py;
        public System.Double radius;
        public System.Double Pan;
        public System.Double AngleHorizontal;
        public System.Double Altitude;
        public System.Double AngleVertical;
        public System.Double Tilt;
        public System.String name = "";
    }
}
