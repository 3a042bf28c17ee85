using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 新建方案
    /// </summary>
    public class NewPlanArInfoRequest
    {
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid;
        /// <summary>
        /// 创建者名称
        /// </summary>
        public string screatorname;
        /// <summary>
        /// 方案类型
        /// 1巡航方案 2轮巡方案 3普通方案
        /// </summary>
        public int plantype;
        /// <summary>
        /// 是否共享
        /// </summary>
        public string ispublic;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid;
        /// <summary>
        /// 方案名称
        /// </summary>
        public string name;
        /// <summary>
        /// 方案参数
        /// </summary>
        public string planparams;
        /// <summary>
        /// 方案描述
        /// </summary>
        public string sdescription;
        /// <summary>
        /// 目标高点国标码
        /// </summary>
        public string Gb_codes;
        /// <summary>
        /// 方案参数
        /// </summary>
        public string planParams;
        /// <summary>
        /// 标签信息
        /// </summary>
        public List<TagInfo> tags;
    }
}
