namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 删除方案机构响应
    /// </summary>
    public class DeleteOrganizationResponse:TrafficPoliceDataResponsBase<object>
    {
    }
}
