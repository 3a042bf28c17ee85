using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 根据地图查询标签响应
    /// </summary>
    class GetTagsByMapResponse
    {
        /// <summary>
        /// 查询结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 查询结果状态码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 查询结果，无记录时返回页面大小的空记录
        /// </summary>
        public List<TagItem> list { get; set; }
    }
}
