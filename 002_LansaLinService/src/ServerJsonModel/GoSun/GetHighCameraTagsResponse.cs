using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 查询高点下的所有标签返回类
    /// </summary>
    public class GetHighCameraTagsResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 标签列表
        /// </summary>
        public List<TagInfo> listTag;
    }
}
