/*
 * Holds a layer type, a point px and py with a radius, then altitude, vertical angle and tilt,
 * plus a name that starts empty, not null.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.GoSun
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
