using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 修改方案请求类
    /// </summary>
    public class UpdatePlanArInfoRequest
    {
        /// <summary>
        /// 标签状态
        /// </summary>
        public int state;
        /// <summary>
        /// 方案类型
        /// 1巡航方案 2轮巡方案 3普通方案
        /// </summary>
        public int plantype;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string id;
        /// <summary>
        /// 用户编号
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
        /// 更新者姓名
        /// </summary>
        public string supdatorname;
        /// <summary>
        /// 方案描述
        /// </summary>
        public string sdescription;
        /// <summary>
        /// 目标高点国标编码，如果传入多个,以分号“;”隔开。
        /// </summary>
        public string gbcode;
        /// <summary>
        /// 标签列表
        /// </summary>
        public List<TagInfo> tags;
    }
}
