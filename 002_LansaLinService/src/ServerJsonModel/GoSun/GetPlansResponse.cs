using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 获取全部方案的数据返回类
    /// </summary>
    public class GetPlansResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 方案列表
        /// </summary>
        public List<PlanInfo> listPlan;
    }
}
