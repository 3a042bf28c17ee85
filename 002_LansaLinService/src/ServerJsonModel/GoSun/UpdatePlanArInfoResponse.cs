/*
 * Extends the shared base response with a single XhArPlan rather than a list.
 */
using Newtonsoft.Json;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 更新方案返回类
    /// </summary>
    public class UpdatePlanArInfoResponse : PririBexJsonBaseModel
    {
        public XhArPlan XhArPlan;
    }
}
