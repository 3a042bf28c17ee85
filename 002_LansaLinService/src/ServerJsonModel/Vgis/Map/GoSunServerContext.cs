using System.Collections.Generic;
using LansaLin.Service.Commons;
using LansaLin.Tools;

namespace LansaLin.Service.ServerJsonModel.Vgis.Map
{
    /// <summary>
    /// 执勤地图服务器上下文
    /// </summary>
    public static class GoSunServerContext
    {
        /// <summary>
        /// 地图服务IP
        /// </summary>
        public static string MapServerIP
        {
            // Every map URL below is built from this value on each read, so changing it redirects
            // all three area queries at once.
            get => System.Configuration.ConfigurationManager.AppSettings["GoSunMapServer"]?.Split(':')[0] ?? "203.0.113.21";
        }
        /// <summary>
        /// 地图服务端口
        /// </summary>
        public static string MapServerPort
        {
            // Kept as a string because it is only ever joined into URLs, never parsed as a number.
            get => System.Configuration.ConfigurationManager.AppSettings["GoSunMapServer"]?.Split(':')[1] ?? "8089";
        }
        /// <summary>
        /// 获取圆形范围地图标注Url
        /// </summary>
        public static string GetMapTagsByCircleUrl
        {
            // The circle query uses a different endpoint naming pattern from the fan and rectangle
            // queries, so the three paths cannot be derived from one template.
            get => "http://" + MapServerIP + ":" + MapServerPort + "/api/QueryNear/GetXingHuoMapdataByCircle";
        }
        /// <summary>
        /// 获取扇形范围地图标注Url
        /// </summary>
        public static string GetMapTagsByFanUrl
        {
            get => "http://" + MapServerIP + ":" + MapServerPort + "/api/QueryNear/GetMapdataByFanShape";
        }
        /// <summary>
        /// 获取矩形范围地图标注Url
        /// </summary>
        public static string GetMapTagsByRectangleUrl
        {
            get => "http://" + MapServerIP + ":" + MapServerPort + "/api/QueryNear/GetMapdataByRectangle";
        }
        /// <summary>
        /// 发送JSON POST请求获取相应
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="reqJson">JSON请求数据</param>
        /// <returns>JSON响应字符串</returns>
        private static string PostJson(string url, string reqJson)
        {
            // All three area queries go through this single point, so any header or timeout change
            // made in HttpWebServerContext applies to every map request.
            return HttpWebServerContext.PostJson(url, reqJson);
        }

        /// <summary>
        /// 获取圆形范围地图标注
        /// </summary>
        /// <param name="reqJson">JSON请求数据</param>
        /// <returns>JSON响应字符串</returns>
        private static string GetMapTagsByCircle(string reqJson)
        {
            // Returns the raw response text; parsing is done by the public overload so both forms
            // share one URL.
            return PostJson(GetMapTagsByCircleUrl, reqJson);
        }
        /// <summary>
        /// 获取圆形范围地图标注
        /// </summary>
        /// <param name="req">请求数据</param>
        /// <returns>响应</returns>
        public static MapTagDataResponse GetMapTagsByCircle(GetMapTagsByCircleRequest req)
        {
            // Serializes the request, posts it, then parses the reply. The result's state must be
            // checked for 2000 before data is used, since error replies carry the same shape.
            return JsonHelper.DeserializeJsonToObject<MapTagDataResponse>(GetMapTagsByCircle(JsonHelper.SerializeObject(req)), true);
        }

        /// <summary>
        /// 获取扇形范围地图标注
        /// </summary>
        /// <param name="reqJson">JSON请求数据</param>
        /// <returns>JSON响应字符串</returns>
        private static string GetMapTagsByFan(string reqJson)
        {
            return PostJson(GetMapTagsByFanUrl, reqJson);
        }
        /// <summary>
        /// 获取扇形范围地图标注
        /// </summary>
        /// <param name="req">请求数据</param>
        /// <returns>响应</returns>
        public static MapTagDataResponse GetMapTagsByFan(GetMapTagsByFanRequest req)
        {
            // Same flow as the circle query; only the endpoint and the request type differ, and
            // the reply type is shared.
            return JsonHelper.DeserializeJsonToObject<MapTagDataResponse>(GetMapTagsByFan(JsonHelper.SerializeObject(req)), true);
        }

        /// <summary>
        /// 获取矩形范围地图标注
        /// </summary>
        /// <param name="reqJson">JSON请求数据</param>
        /// <returns>JSON响应字符串</returns>
        private static string GetMapTagsByRectangle(string reqJson)
        {
            return PostJson(GetMapTagsByRectangleUrl, reqJson);
        }
        /// <summary>
        /// 获取矩形范围地图标注
        /// </summary>
        /// <param name="req">请求数据</param>
        /// <returns>响应</returns>
        public static MapTagDataResponse GetMapTagsByRectangle(GetMapTagsByRectangleRequest req)
        {
            // Same flow as the other area queries. All three return MapTagDataResponse, so callers
            // can handle camera, road and building lists the same way whatever the shape.
            return JsonHelper.DeserializeJsonToObject<MapTagDataResponse>(GetMapTagsByRectangle(JsonHelper.SerializeObject(req)), true);
        }
    }

    /// <summary>
    /// 执勤地图标注响应基类
    /// </summary>
    /// <typeparam name="T">数据类</typeparam>
    public class MapResponseBase<T>
    {
        /// <summary>
        /// 响应状态码 
        /// 2000：查询成功
        /// 4000：参数结构错误
        /// 4001：必须参数错误，数组类型是空数组或者是null
        /// 4002：请求参数不合法
        /// 5000：接口错误
        /// </summary>
        public int state;
        /// <summary>
        /// 响应说明
        /// </summary>
        public string message;
        /// <summary>
        /// 响应数据
        /// </summary>
        public T data;
    }

    /// <summary>
    /// 地图标注数据响应类
    /// </summary>
    public class MapTagDataResponse : MapResponseBase<MapTagDatas>
    {
    }

    /// <summary>
    /// 地图标注数据类
    /// </summary>
    public class MapTagDatas
    {
        /// <summary>
        /// 视频点位地图标注数据
        /// </summary>
        public List<MapCameraTagData> camera;
        /// <summary>
        /// 道路地图标注数据
        /// </summary>
        public List<MapRoadTagData> road;
        /// <summary>
        /// 建筑物地图标注数据
        /// </summary>
        public List<MapBuildingTagData> building;
    }

    /// <summary>
    /// 不同类型地图标注数据类基类
    /// </summary>
    public class IMapTagData
    {
        /// <summary>
        /// 对象名称
        /// </summary>
        public string name;
    }

    /// <summary>
    /// 视频点位地图标注数据类
    /// </summary>
    public class MapCameraTagData : IMapTagData
    {
        /// <summary>
        /// 对象类型
        /// </summary>
        public string type;
        /// <summary>
        /// 视频点位ID（GUID）
        /// </summary>
        public string cameraid;
        /// <summary>
        /// 视频点位位置
        /// </summary>
        public PointShape shape;
    }

    /// <summary>
    /// 道路地图标注数据类
    /// </summary>
    public class MapRoadTagData : IMapTagData
    {
        /// <summary>
        /// 对象类型
        /// </summary>
        public string type;
        /// <summary>
        /// 道路类型
        /// esri:点线转换后道路类型;osm:shp转换出来后的数据道路类型。
        /// </summary>
        public string roadtype;
        /// <summary>
        /// 道路坐标
        /// </summary>
        public LineShape shape;
    }

    /// <summary>
    /// 建筑物地图标注数据类
    /// </summary>
    public class MapBuildingTagData : IMapTagData
    {
        /// <summary>
        /// 对象ID
        /// </summary>
        public int objectid;
        /// <summary>
        /// 用地性质（1.工业用地2.交通运输用地3.水库4.住宅用地5.公益设施用地6.广场用地7.文教用地9.旅游用地10.村委会11.商业用地12.公园绿地石门街13.水域14.公园绿地15.道路用地16.特殊用地17.市政公用用地18.村庄19.公园绿地龙珠公园20.滨海栈道21.绿化公园海水浴场）
        /// </summary>
        public int userid;
        /// <summary>
        /// 对象位置
        /// </summary>
        public PointShape shape;
    }

    /// <summary>
    /// 地图形状基类
    /// </summary>
    public abstract class MapShapeBase
    {
        /// <summary>
        /// 形状类型
        /// </summary>
        public string type;
    }

    /// <summary>
    /// 点形状
    /// </summary>
    public class PointShape : MapShapeBase
    {
        /// <summary>
        /// 点坐标
        /// </summary>
        public List<double> coordinates;
    }

    /// <summary>
    /// 线形状
    /// </summary>
    public class LineShape : MapShapeBase
    {
        /// <summary>
        /// 线坐标
        /// </summary>
        public List<List<double>> coordinates;
    }

    /// <summary>
    /// 面形状
    /// </summary>
    public class PolygonShape : MapShapeBase
    {
        /// <summary>
        /// 面坐标
        /// </summary>
        public List<List<double>> coordinates;    
    }

}
