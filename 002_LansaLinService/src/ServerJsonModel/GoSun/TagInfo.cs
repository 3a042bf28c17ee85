using System.Collections.Generic;
using LansaLin.Models.Enum;
using GPS = LansaLin.Models.Entities.GPS;
using Pt = LansaLin.Models.Entities.Pt;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 标签信息基类
    /// </summary>
    public class TagInfoBase
    {
        /// <summary>
        /// 标签ID
        /// </summary>
        public string id;
        /// <summary>
        /// 标签子类型
        /// </summary>
        public TagSubType tagSubType;
        /// <summary>
        /// 标签名称
        /// </summary>
        public string name;
        /// <summary>
        /// 目标国标码（用于显示标签列表）
        /// </summary>
        public string gbCode;
        /// <summary>
        /// 所属高点Id（用于显示标签列表）
        /// </summary>
        public string cameraid;
        /// <summary>
        /// PTZ坐标集合（水平方向k、垂直方向h、缩放z）
        /// </summary>
        public string pt_Sets;
        /// <summary>
        /// Parsed form of pt_Sets. This class does not keep the two in sync.
        /// </summary>
        public List<Pt> ptSetsList;
        /// <summary>
        /// GPS坐标集合（经度、纬度）
        /// </summary>
        public string gps_Sets;
        /// <summary>
        /// Parsed form of gps_Sets. This class does not keep the two in sync.
        /// </summary>
        public List<GPS> gpsSetsList;
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;
        /// <summary>
        /// 平台内部编码集合
        /// </summary>
        public string CameraCodes;
        /// <summary>
        /// 低点集合
        /// </summary>
        public List<LowCameraInfo> listLowCameraCodes;
        /// <summary>
        /// 云台控制方式（使用GPS坐标控制；使用PTZ坐标控制）
        /// </summary>
        public TagMode tagMode;
    }

    /// <summary>
    /// 标签信息
    /// </summary>
    public class TagInfo : TagInfoBase
    {
        /// <summary>
        /// 国标码
        /// </summary>
        public string linkId { get; set; }
        /// <summary>
        /// 平台内部编码
        /// </summary>
        public string linkCode { get; set; }
        /// <summary>
        /// 标签参数
        /// </summary>
        public string tagParam { get; set; }
        /// <summary>
        /// 标签的编码
        /// </summary>
        public string stdCode { get; set; }
        /// <summary>
        /// 标签区分类型
        /// </summary>
        public string gxxTagSubType { get; set; }

        /// <summary>
        /// Key/value business data attached to a tag. It is null unless the response or the caller
        /// supplies it.
        /// </summary>
        public List<BussinessData> ListBusinessData;
    }

    /// <summary>
    /// 业务数据
    /// </summary>
    public class BussinessData
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string tagKey;
        /// <summary>
        /// 类型对应的值
        /// </summary>
        public string tagValue;

        /// <summary>
        /// The parameterless constructor lets the deserializer create instances.
        /// </summary>
        public BussinessData() { }

        /// <summary>
        /// Convenience constructor that builds a key/value pair in one step.
        /// </summary>
        public BussinessData(string tagKey,string tagValue)
        {
            this.tagKey = tagKey;
            this.tagValue = tagValue;
        }
    }

    /// <summary>
    /// 摄像机信息
    /// </summary>
    public class LowCameraInfo
    {
        /// <summary>
        /// 点位ID
        /// </summary>
        public string id;
        /// <summary>
        /// 标签ID
        /// </summary>
        public string tagId;
        /// <summary>
        /// 平台内部编码
        /// </summary>
        public string cameraid;
        /// <summary>
        /// GB或地址
        /// </summary>
        public string gbCode;
        /// <summary>
        /// 顺序
        /// </summary>
        public string ssequence;
    }
}
