namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 删除执勤方案响应
    /// </summary>
    public class DeletePreplanResponse : TrafficPoliceResponsBase
    {
    }
}
