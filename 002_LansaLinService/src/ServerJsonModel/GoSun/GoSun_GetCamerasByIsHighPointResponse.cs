using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 查询高点联动摄像机列表（分页）返回
    /// </summary>
    public class GoSun_GetCamerasByIsHighPointResponse : GoSunResponse<GoSunGetCamerasByIsHighPointResponseData> { }

    /// <summary>
    /// 查询高点联动摄像机列表（分页）返回的数据体
    /// </summary>
    public class GoSunGetCamerasByIsHighPointResponseData
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage;
        /// <summary>
        /// 每页显示的条数
        /// </summary>
        public int PageSize;
        /// <summary>
        /// 总共的条数
        /// </summary>
        public long Total;
        /// <summary>
        /// 当前页的数据
        /// </summary>
        public List<GoSunCameraInfo> Rows;
    }

    /// <summary>
    /// 摄像机信息
    /// </summary>
    public class GoSunCameraInfo
    {
        /// <summary>
        /// Record identifier on the platform side.
        /// </summary>
        public long Id;
        /// <summary>
        /// 所属智能分析区域ID
        /// </summary>
        public long IntelligentAreaId;
        /// <summary>
        /// 行政层级
        /// </summary>
        public string Hierarchy;
        /// <summary>
        /// 视频设备名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 标签信息
        /// </summary>
        public string tag;
        /// <summary>
        /// 平台内部编码
        /// </summary>
        public string LinkCode;
        /// <summary>
        /// 国标编码
        /// </summary>
        public string StdCode;
        /// <summary>
        /// 是否为高点联动 0否 1是
        /// </summary>
        public int IsHighPoint;
        /// <summary>
        /// 镜头朝向
        /// </summary>
        public int Facade;
        /// <summary>
        /// 球机摄像头类型
        /// </summary>
        public int ControlType;
        /// <summary>
        /// 所属平台ID
        /// </summary>
        public long PlatformId;
        /// <summary>
        /// Latitude and longitude of the camera. They default to 0 when absent from the response.
        /// </summary>
        public double LatBd;
        public double LngBd;
    }
}
