using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 方案基本实体类
    /// </summary>
    public class PlanInfo
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public string id;
        /// <summary>
        /// 版本号
        /// </summary>
        public int version;
        /// <summary>
        /// （所属 ：用户自建类）
        /// </summary>
        public string userid;

        /// <summary>
        /// 方案名称
        /// </summary>
        public string name;

        /// <summary>
        /// 方案类型
        /// </summary>
        public int planType;

        /// <summary>
        /// 描述
        /// </summary>
        public string sdescription;

        /// <summary>
        /// 目标高点联动GB坐标
        /// </summary>
        public string gb_codes;

        /// <summary>
        /// 方案中关联的标签
        /// </summary>
        public List<TagInfo> listArTag;

        /// <summary>
        /// 方案参数
        /// </summary>
        public string planParams;

        /// <summary>
        ///播放时间间隔(s)
        /// </summary>
        public int timeinterval;

        /// <summary>
        /// 是否共享
        /// </summary>
        public int ispublic;

        /// <summary>
        /// 顺序号
        /// </summary>
        public int ssequence;

        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid;

        /// <summary>
        /// 创建者名称
        /// </summary>
        public string screatorname;

        /// <summary>
        /// 更新者id
        /// </summary>
        public string supdatorid;

        /// <summary>
        /// 更新者姓名
        /// </summary>
        public string supdatorname;

        /// <summary>
        ///  行创建时间
        /// </summary>
        public long rowcreatetime;

        /// <summary>
        /// 行更新时间 
        /// </summary>
        public long rowupdatetime;

        /// <summary>
        /// 属性是否有效
        /// </summary>
        public int svalidstate;
               
    }
}
