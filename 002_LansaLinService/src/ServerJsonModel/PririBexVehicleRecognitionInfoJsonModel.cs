/*
 * Pages vehicle recognition results on the base response: Json.NET attributes bind
 * VehicleRecognitionInfos to "result" and CurrentPage to "curPage".
 */
using System.Collections.Generic;
using LansaLin.Service.JsonModel;
using LansaLin.Models.Entities;
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel
{
    /// <summary>
    /// 获取车辆识别信息接口返回实体
    /// </summary>
    public class PririBexVehicleRecognitionInfoJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 车辆识别信息结果
        /// </summary>
        [JsonProperty(PropertyName="result")]
        public List<VehicleRecognitionInfo> VehicleRecognitionInfos { get; set; }

        /// <summary>
        /// 当前页码
        /// </summary>
        [JsonProperty(PropertyName = "curPage")]
        public long CurrentPage { get; set; }

        /// <summary>
        /// With no attribute, TotalRows binds by its own name, which Json.NET matches without
        /// regard to case.
        /// </summary>
        public long TotalRows { get; set; }
    }
}
