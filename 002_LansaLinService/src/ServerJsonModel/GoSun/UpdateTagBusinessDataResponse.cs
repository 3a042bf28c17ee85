using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 修改标签业务数据请求返回类
    /// </summary>
    public class UpdateTagBusinessDataResponse : PririBexJsonBaseModel
    {

    }
}
