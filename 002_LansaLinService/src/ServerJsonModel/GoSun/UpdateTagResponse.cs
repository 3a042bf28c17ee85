using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 修改标签请求返回类
    /// </summary>
    public class UpdateTagResponse : PririBexJsonBaseModel
    {

    }
}
