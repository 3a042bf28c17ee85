using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// GetMapTagsByCircle 接口返回，实体图标接口返回
    /// </summary>
    public class MapResponseBase<T>
    {
        /// <summary>
        /// 响应结果：0.响应成功 ；-1：请求无数据；-2：参数错误
        /// </summary>
        public int state;

        /// <summary>
        /// 信息提示
        /// </summary>
        public string message;

        /// <summary>
        /// 返回的数据体
        /// </summary>
        public T data;
    }

    /// <summary>
    /// GetMapTagsByCircle 接口返回
    /// </summary>
    public class MapTagDataResponse : MapResponseBase<MapTagDatas> { };

    /// <summary>
    /// GetMapTagsByCircle 接口返回
    /// </summary>
    public class MapTagDatas
    {
        /// <summary>
        /// 摄像机图标
        /// </summary>
        public List<MapCameraTagData> camera;
        /// <summary>
        /// 道路图标
        /// </summary>
        public List<MapRoadTagData> road;
        /// <summary>
        /// 实体图标
        /// </summary>
        public List<MapBuildingTagData> building;
    };

    /// <summary>
    /// 地图摄像机图标
    /// </summary>
    public class MapCameraTagData
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// GB编码
        /// </summary>
        public string cameraid;
        /// <summary>
        /// 图形数据
        /// </summary>
        public PointShape shape;
    }

    /// <summary>
    /// 道路图标
    /// </summary>
    public class MapRoadTagData
    {
        /// <summary>
        /// Road icon fields. shape is a LineShape, whose coordinates form a list of points.
        /// </summary>
        public string type;
        public string name;
        public string roadtype;
        public LineShape shape;
    }

    /// <summary>
    /// 实体图标
    /// </summary>
    public class MapBuildingTagData
    {
        /// <summary>
        /// 实体物体ID
        /// </summary>
        public int objectid;

        /// <summary>
        /// 用户ID
        /// </summary>
        public int userid;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 图形数据
        /// </summary>
        public PointShape shape;
    }

    /// <summary>
    /// 图形数据基类
    /// </summary>
    public abstract class MapShapeBase
    {
        /// <summary>
        /// 图形类型枚举
        /// </summary>
        public string type;
    }

    /// <summary>
    /// 点图形
    /// </summary>
    public class PointShape : MapShapeBase
    {
        /// <summary>
        /// 坐标点坐标系集合
        /// </summary>
        public List<double> coordinates;
    }

    /// <summary>
    /// 线图形
    /// </summary>
    public class LineShape : MapShapeBase
    {
        /// <summary>
        /// 坐标点坐标系集合
        /// </summary>
        public List<List<double>> coordinates;
    }

    /// <summary>
    /// 面图形
    /// </summary>
    public class PolygonShape : MapShapeBase
    {
        /// <summary>
        /// 坐标点坐标系集合
        /// </summary>
        public List<List<double>> coordinates;
    }

}
