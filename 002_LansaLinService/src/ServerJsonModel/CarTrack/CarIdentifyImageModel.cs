namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Class CarIdentifyImageModel. 
    /// </summary>
    public class CarIdentifyImageModel
    {
        /// <summary>
        /// 上传的图像对应base64格式(单张)
        /// </summary>
        /// <value>The image.</value>
        public string Image { get; set; }

        /// <summary>
        /// 超时时效，单位秒
        /// </summary>
        /// <value>The time out.</value>
        public int TimeOut { get; set; }

        /// <summary>
        /// 调用返回的唯一标识(查询方式时传入的参数)
        /// </summary>
        /// <value>The uuid.</value>
        public string Uuid { get; set; }
    }
}
