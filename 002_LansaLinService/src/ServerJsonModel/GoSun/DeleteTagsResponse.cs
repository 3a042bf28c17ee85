using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 从高点下删除多个标签请求类
    /// </summary>
    public class DeleteTagsResponse : PririBexJsonBaseModel
    {

    }
}
