using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加标签响应
    /// </summary>
    class AddTagResponse
    {
        /// <summary>
        /// 创建结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 添加的标签列表
        /// </summary>
        public List<AddTagResponseItem> list { get; set; }
    }

    /// <summary>
    /// 添加的标签列表内容
    /// </summary>
    class AddTagResponseItem
    {
        /// <summary>
        /// 标签pkid
        /// </summary>
        public string tagid { get; set; }

        /// <summary>
        /// 添加的标签在方案中如果有重复的摄像编码会提示
        /// </summary>
        public string cameraids { get; set; }
    }
}
