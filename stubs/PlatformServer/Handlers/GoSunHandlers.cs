// Stand-in for the GoSun map-tag server that GoSunServerContext asks for the tags inside a circle, a fan
// and a rectangle (/api/QueryNear/...). Data: area "gosun" (camera, road, building; points are
// [longitude, latitude], roads a list of such points).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Map tags inside an area. Bodies carry layertype (0 all layers, 1 camera, 2 road, 3 building), an
    /// optional name to match, and the area; distances are in metres. Replies are
    /// {"state","message","data":{"camera","road","building"}}: 2000 found, 4000 no JSON body, 4002 a
    /// layer or area that is not valid. A road is inside when one of its points is.
    /// </summary>
    public class GoSunHandlers : IHandlerSet
    {
        private static readonly string[] Layers = { "camera", "road", "building" };

        /// <summary>
        /// Registers the three area queries; the map server has no session.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/api/QueryNear/GetXingHuoMapdataByCircle", r => Query(store, r, Circle), false);
            router.Add("/api/QueryNear/GetMapdataByFanShape", r => Query(store, r, Fan), false);
            router.Add("/api/QueryNear/GetMapdataByRectangle", r => Query(store, r, Rectangle), false);
        }

        private static Reply Query(Store store, Request request, Func<Request, Func<double[], bool>> area)
        {
            if (request.Json == null)
            {
                return Answer(4000, "参数结构错误", null);
            }
            var layer = (int)Number(request, "layertype");
            var inside = area(request);
            if (inside == null || layer < 0 || layer > Layers.Length)
            {
                return Answer(4002, "请求参数不合法", null);
            }
            var name = request.Get("name") ?? "";
            var data = new JObject();
            for (int i = 0; i < Layers.Length; i++)
            {
                var tags = ((JArray)store.Area("gosun")[Layers[i]]).OfType<JObject>()
                    .Where(t => (layer == 0 || layer == i + 1) && ((string)t["name"]).Contains(name) && Points(t).Any(inside));
                data[Layers[i]] = new JArray(tags);
            }
            return Answer(2000, "查询成功", data);
        }

        private static Reply Answer(int state, string message, JObject data)
        {
            return Reply.Json(new JObject { ["state"] = state, ["message"] = message, ["data"] = data });
        }

        /// <summary>
        /// The points of a tag: its one point, or every point of a line.
        /// </summary>
        private static double[][] Points(JObject tag)
        {
            var coordinates = (JArray)tag["shape"]["coordinates"];
            return coordinates.First.Type == JTokenType.Array
                ? coordinates.Select(p => p.ToObject<double[]>()).ToArray()
                : new[] { coordinates.ToObject<double[]>() };
        }

        /// <summary>
        /// {"px","py","radius"}: points within radius metres of (px, py).
        /// </summary>
        private static Func<double[], bool> Circle(Request request)
        {
            double px = Number(request, "px"), py = Number(request, "py"), radius = Number(request, "radius");
            if (!(radius > 0))
            {
                return null;
            }
            return p => Length(Offset(px, py, p)) <= radius;
        }

        /// <summary>
        /// {"px","py","radius","Pan","AngleHorizontal"}: points of the circle whose bearing from (px, py)
        /// lies within AngleHorizontal/2 degrees of Pan (degrees clockwise from north).
        /// </summary>
        private static Func<double[], bool> Fan(Request request)
        {
            var circle = Circle(request);
            double px = Number(request, "px"), py = Number(request, "py");
            double pan = Number(request, "Pan"), half = Number(request, "AngleHorizontal") / 2;
            if (circle == null || !(half > 0) || double.IsNaN(pan))
            {
                return null;
            }
            return p =>
            {
                var offset = Offset(px, py, p);
                var bearing = Math.Atan2(offset[0], offset[1]) * 180 / Math.PI;
                var turn = ((bearing - pan) % 360 + 540) % 360 - 180;
                return circle(p) && Math.Abs(turn) <= half;
            };
        }

        /// <summary>
        /// {"xmin","ymin","xmax","ymax"}: points inside the box.
        /// </summary>
        private static Func<double[], bool> Rectangle(Request request)
        {
            double xmin = Number(request, "xmin"), ymin = Number(request, "ymin");
            double xmax = Number(request, "xmax"), ymax = Number(request, "ymax");
            if (!(xmin < xmax && ymin < ymax))
            {
                return null;
            }
            return p => p[0] >= xmin && p[0] <= xmax && p[1] >= ymin && p[1] <= ymax;
        }

        /// <summary>
        /// Metres east and north of (px, py) to the point p.
        /// </summary>
        private static double[] Offset(double px, double py, double[] p)
        {
            return new[] { (p[0] - px) * 111320 * Math.Cos(py * Math.PI / 180), (p[1] - py) * 110540 };
        }

        private static double Length(double[] v)
        {
            return Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
        }

        /// <summary>
        /// A number of the body (name matched without case); NaN when absent.
        /// </summary>
        private static double Number(Request request, string name)
        {
            var token = request.Json.GetValue(name, StringComparison.OrdinalIgnoreCase);
            return token == null || token.Type == JTokenType.Null ? double.NaN : token.Value<double>();
        }
    }
}
