/*
 * Carries a layer type, bounds from xmin, ymin to xmax, ymax, and a name initialised to empty.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.Vgis.Map
{
    public class GetMapTagsByRectangleRequest
    {
        public int layertype;
        public System.Double xmin;
        public System.Double ymin;
        public System.Double xmax;
        public System.Double ymax;
        public System.String name = "";
    }
}
