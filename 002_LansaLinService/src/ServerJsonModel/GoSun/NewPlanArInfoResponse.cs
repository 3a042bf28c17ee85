using System.Collections.Generic;
using Newtonsoft.Json;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 新建方案返回类
    /// </summary>
    public class NewPlanArInfoResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 方案列表
        /// </summary>
        public List<XhArPlan> XhArPlan;

    }
}
