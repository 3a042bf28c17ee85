using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 向高点联动标签列表里添加多个标签请求类
    /// </summary>
    public class AddTagsRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 标签列表
        /// </summary>
        public List<TagInfo> Tags;
    }
}
