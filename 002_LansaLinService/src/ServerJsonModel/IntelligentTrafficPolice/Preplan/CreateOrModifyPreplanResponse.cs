namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 创建或修改执勤方案响应
    /// </summary>
    public class CreateOrModifyPreplanResponse:TrafficPoliceResponsBase
    {
    }
}
