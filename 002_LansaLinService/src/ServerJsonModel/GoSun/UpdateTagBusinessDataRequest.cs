using System.Collections.Generic;
using LansaLin.Entities.Entities;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 修改标签业务数据请求类
    /// </summary>
    public class UpdateTagBusinessDataRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 修改的标签编号
        /// </summary>
        public string tagId;

        /// <summary>
        /// 自定义的业务数据列表
        /// </summary>
        public List<BussinessData> tags;
    }
}
