using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 根据摄像头查询标签响应
    /// </summary>
    class GetTagsByCameraResponse
    {
        /// <summary>
        /// msg
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// retCode
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 查询结果，无记录时返回页面大小的空记录
        /// </summary>
        public List<TagItem> list { get; set; }
    }
}
