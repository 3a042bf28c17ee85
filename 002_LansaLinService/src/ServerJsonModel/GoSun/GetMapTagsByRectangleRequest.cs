/*
 * Holds a layer type, bounds as xmin, ymin and xmax, ymax, and a name that defaults to empty.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.GoSun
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
