using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 根据关键字查询获取方案列表
    /// </summary>
    public class GetArPlanInfoResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 获取方案列表
        /// </summary>
        public List<ArPlan> listArPlan;
    }
    /// <summary>
    /// 预案信息
    /// </summary>
    public class ArPlan
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public string id;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid;
        /// <summary>
        /// 方案名称
        /// </summary>
        public string name;
        /// <summary>
        /// 描述
        /// </summary>
        public string sdescription;
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid;
        /// <summary>
        /// 创建者名称
        /// </summary>
        public string screatorname;
        /// <summary>
        /// 版本号
        /// </summary>
        public int version;
        /// <summary>
        /// 方案类型
        /// </summary>
        public int planType;
        /// <summary>
        ///  是否共享
        /// </summary>
        public int ispublic;
        /// <summary>
        /// 顺序号
        /// </summary>
        public int ssequence;
        /// <summary>
        /// 属性是否有效
        /// </summary>
        public int svalidstate;
        /// <summary>
        /// 方案参数
        /// </summary>
        public string planParams;
        /// <summary>
        /// 目标高点国标码
        /// </summary>
        public string gb_codes;
        /// <summary>
        /// 行创建时间
        /// </summary>
        public long rowcreatetime;
        /// <summary>
        /// 行更新时间
        /// </summary>
        public long rowupdatetime;
        /// <summary>
        /// 更新者id
        /// </summary>
        public string supdatorid;
        /// <summary>
        /// 更新者姓名
        /// </summary>
        public string supdatorname;
        /// <summary>
        /// 轮巡组时间间隔
        /// </summary>
        public string timeinterval;
        /// <summary>
        /// 方案中关联的标签
        /// </summary>
        public List<TagInfo> listArTag;

    }
}
