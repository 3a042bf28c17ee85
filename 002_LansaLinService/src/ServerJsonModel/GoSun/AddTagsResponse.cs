using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 向高点联动标签列表里添加多个标签结果类
    /// </summary>
    public class AddTagsResponse : PririBexJsonBaseModel
    {
        /// <summary>
        /// 添加的标签列表
        /// </summary>
        public List<string> listar;
    }
}
