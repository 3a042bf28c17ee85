using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加标签
    /// </summary>
    class AddTagRequest
    {
        /// <summary>
        /// 标签信息列表
        /// </summary>
        public List<TagItem> list { get; set; }
    }

    /// <summary>
    /// 标签信息
    /// </summary>
    class TagItem
    {
        /// <summary>
        /// {标签pkid}
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// {标签名称}
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// {标签类型}
        /// </summary>
        public int tagType { get; set; }

        /// <summary>
        /// {标签相对与地图原图的X坐标}
        /// </summary>
        public double locx { get; set; }

        /// <summary>
        /// {标签相对与地图原图的Y坐标}
        /// </summary>
        public double locy { get; set; }

        /// <summary>
        /// {标签在原点位置时的X}
        /// </summary>
        public double locoriginx { get; set; }

        /// <summary>
        /// {标签在原点位置时的Y}
        /// </summary>
        public double locoriginy { get; set; }

        /// <summary>
        /// X方向缩放比例
        /// </summary>
        public double scalex { get; set; }

        /// <summary>
        /// Y方向缩放比例
        /// </summary>
        public double scaley { get; set; }

        /// <summary>
        /// 角度旋转弧度
        /// </summary>
        public double angle { get; set; }

        /// <summary>
        /// 对象id
        /// </summary>
        public string objId { get; set; }

        /// <summary>
        /// 对象类型
        /// </summary>
        public int objType { get; set; }

        /// <summary>
        /// 地图标识
        /// </summary>
        public string mapId { get; set; }

        /// <summary>
        /// 地图轨迹标识
        /// </summary>
        public string mapPathId { get; set; }

        /// <summary>
        /// 地图轨迹数据
        /// </summary>
        public string mapPathData { get; set; }

        /// <summary>
        /// 是否为地面标签
        /// </summary>
        public int isGroundtag { get; set; }

        /// <summary>
        /// 创建者id
        /// </summary>
        public string screatorid { get; set; }

        /// <summary>
        /// 操作者带的数据
        /// </summary>
        public string userData { get; set; }

        /// <summary>
        /// listaCamera
        /// </summary>
        public List<TagItemVideo> listaCamera { get; set; }
    }

    /// <summary>
    /// 标签对应的摄像机
    /// </summary>
    class TagItemVideo
    {
        /// <summary>
        /// 摄像机编码{摄像机全局编码}
        /// </summary>
        public string cameraid { get; set; }

        /// <summary>
        /// 经纬度
        /// </summary>
        public string gpsLocation { get; set; }

        /// <summary>
        /// 方案标签关系专用
        /// </summary>
        public string planId { get; set; }

        /// <summary>
        /// 可视距离
        /// </summary>
        public double visibledistance { get; set; }

        /// <summary>
        /// 创建者姓名{这个字段探头组 存储信息使用}
        /// </summary>
        public string screatorid { get; set; }

        /// <summary>
        /// 云台参数{这个是标签和云台的关联关系}
        /// </summary>
        public string ptValue { get; set; }
    }
}
