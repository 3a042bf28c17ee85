namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 查询执勤方案响应
    /// </summary>
    public class QueryPreplanResponse:TrafficPoliceDataResponsBase<PreplanInfo>
    {
    }
}
