using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 获取高点下的多个标签信息请求返回
    /// </summary>
    public class GoSun_GetTagByHighCamIdAndTagIdResponse : GoSunResponse<GetTagByHighCamIdAndTagIdResponseData> { }

    /// <summary>
    /// 根据ID获取摄像机信息返回
    /// </summary>
    public class GoSun_GetCameraByIdResponse : GoSunResponse<GetCameraByIdResponseData> { }
    /// <summary>
    /// Camera details returned by an ID lookup. The field names are lower camel case here, unlike
    /// GoSunCameraInfo, but Json.NET matches names without regard to case.
    /// </summary>
    public class GetCameraByIdResponseData
    {
        /// <summary>
        /// Record identifier on the platform side.
        /// </summary>
        public long Id;
        /// <summary>
        /// 所属智能分析区域ID
        /// </summary>
        public long intelligentareaId;
        /// <summary>
        /// 行政层级
        /// </summary>
        public string hierarchy;
        /// <summary>
        /// 视频设备名称
        /// </summary>
        public string name;
        /// <summary>
        /// 标签信息
        /// </summary>
        public string tag;
        /// <summary>
        /// 平台内部编码
        /// </summary>
        public string linkCode;
        /// <summary>
        /// 国标编码
        /// </summary>
        public string stdCode;
        /// <summary>
        /// 是否为高点联动 0否 1是
        /// </summary>
        public int isHighPoint;
        /// <summary>
        /// 镜头朝向
        /// </summary>
        public int facade;
        /// <summary>
        /// 球机摄像头类型
        /// </summary>
        public int controlType;
        /// <summary>
        /// 所属平台ID
        /// </summary>
        public long platformId;
        /// <summary>
        /// Latitude and longitude. They default to 0 when absent from the response.
        /// </summary>
        public double latBd;
        public double lngBd;
    }

    /// <summary>
    /// 获取高点下的多个标签信息请求返回数据
    /// </summary>
    public class GetTagByHighCamIdAndTagIdResponseData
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
        public List<GoSunDeviceTag> Rows;
    }

    /// <summary>
    /// 标签信息
    /// </summary>
    public class GoSunDeviceTag
    {
        /// <summary>
        /// Row identifier, which is separate from TagId.
        /// </summary>
        public long Id;
        /// <summary>
        /// 标签ID
        /// </summary>
        public long TagId;
        /// <summary>
        /// 标签名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 标签地址
        /// </summary>
        public string Addr;
        /// <summary>
        /// 标签级别
        /// </summary>
        public int Level;
        /// <summary>
        /// 标签子类型
        /// </summary>
        public int TagSubType;
        /// <summary>
        /// 标签参数
        /// </summary>
        public string Param;
        /// <summary>
        /// 所属高点编号
        /// </summary>
        public long HighCamId;
        /// <summary>
        /// 设备编码
        /// </summary>
        public string LowCamId;
        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime;
        /// <summary>
        /// 平台ID
        /// </summary>
        public long PlatformId;
    }
}
