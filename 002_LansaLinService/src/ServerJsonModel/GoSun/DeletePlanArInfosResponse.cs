using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 删除多个方案实体接口
    /// </summary>
    public class DeletePlanArInfosResponse : PririBexJsonBaseModel
    {

    }
}
