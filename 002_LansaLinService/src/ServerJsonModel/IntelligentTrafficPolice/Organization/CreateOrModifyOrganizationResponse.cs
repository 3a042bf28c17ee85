namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 创建或修改方案机构响应
    /// </summary>
    public class CreateOrModifyOrganizationResponse:TrafficPoliceDataResponsBase<object>
    {
    }
}
