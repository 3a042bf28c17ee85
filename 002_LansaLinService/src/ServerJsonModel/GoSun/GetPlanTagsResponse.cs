using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 通过方案查询标签信息请求类
    /// </summary>
    public class GetPlanTagsResponse : PririBexJsonBaseModel
    {

    }
}
