namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 根据摄像机查询标签请求
    /// </summary>
    class GetTagsByCameraRequest
    {
        /// <summary>
        /// 方案标识
        /// </summary>
        public string planid { get; set; }

        /// <summary>
        /// 摄像机编码
        /// </summary>
        public string cameraid { get; set; }

        /// <summary>
        /// 标签状态，state 必填，即使需要全部查询出来也需要填，
        /// 比如标签被隐藏后如果想继续查询仅仅传“u”（可编辑，可显示），
        /// 上传“h”时将不会返回被隐藏的标签。
        /// </summary>
        public string state { get; set; }
    }
}
