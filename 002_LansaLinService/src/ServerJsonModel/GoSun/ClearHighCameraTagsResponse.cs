using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 清除高点下所有标签返回类
    /// </summary>
    public class ClearHighCameraTagsResponse : PririBexJsonBaseModel
    {

    }
}
