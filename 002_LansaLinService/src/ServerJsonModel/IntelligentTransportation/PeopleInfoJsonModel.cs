using System;
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTransportation
{
    /// <summary>
    /// One person record from the transit service. Every field is bound to a fixed lower camel case
    /// JSON name, so renaming a property keeps the wire format unchanged, but changing a
    /// JsonProperty name breaks deserialization. Index reuses the stop sequence wording but is only
    /// an ordinal here.
    /// </summary>
    public class PeopleInfoJsonModel
    {
        /// <summary>
        /// 站点序号
        /// </summary>
        [JsonProperty("index")]
        public int Index { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [JsonProperty("sex")]
        public string Sex { get; set; }

        /// <summary>
        /// 身份证号码
        /// </summary>
        [JsonProperty("identify")]
        public string Identify { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [JsonProperty("phoneNum")]
        public string PhoneNum { get; set; }

        /// <summary>
        /// 籍贯
        /// </summary>
        [JsonProperty("nativePlace")]
        public string NativePlace { get; set; }

        /// <summary>
        ///  工作性质
        /// </summary>
        [JsonProperty("workNature")]
        public string WorkNature { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        [JsonProperty("company")]
        public string Company { get; set; }

        /// <summary>
        /// 单位地址
        /// </summary>
        [JsonProperty("companyAddress")]
        public string CompanyAddress { get; set; }
    }
}
