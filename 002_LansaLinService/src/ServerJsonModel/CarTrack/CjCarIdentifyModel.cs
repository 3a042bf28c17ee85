namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Class CjCarIdentifyModel.
    /// </summary>
    public class CjCarIdentifyModel
    {
        /// <summary>
        /// 调用返回的唯一标识(查询方式时传入的参数)
        /// </summary>
        /// <value>The uuid.</value>
        public string Uuid { get; set; }
        /// <summary>
        /// 从 1 开始，1默认为车脸，2为车尾
        /// </summary>
        /// <value>The cjbh.</value>
        public string Cjbh { get; set; } = "1";
    }
}
