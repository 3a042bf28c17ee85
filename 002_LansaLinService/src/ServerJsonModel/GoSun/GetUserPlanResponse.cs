using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 获取方案返回列表
    /// </summary>
    public class GetUserPlanResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 方案列表
        /// </summary>
        public List<ArPlan> listPlan;
    }
}
