using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 分页数据响应请求基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagingResponseBaseModel<T> : ResponseBaseModel<T>
    {
        /// <summary>
        /// 适用于 分页请求
        /// </summary>
        public Int64 Count { get; set; }
    }
}
