namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 响应请求基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ResponseBaseModel<T>
    {
        /// <summary>
        /// 返回值 0 为成功  其他的位置错误
        /// Json返回值0为失败，1为成功
        /// </summary>
        public int RetCode { get; set; }

        /// <summary>
        /// Message text that comes with RetCode.
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Payload of type T; with a reference type it is null when the reply omits it.
        /// </summary>
        public T Data { get; set; }
    }
}
