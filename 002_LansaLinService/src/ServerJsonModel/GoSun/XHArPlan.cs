namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// A plan as the PRIDENO server returns it. Gb_codes and gb_codes differ only in case, and
    /// Json.NET prefers an exact name match, so each binds to its own key.
    /// </summary>
    public class XhArPlan
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 方案类型
        /// </summary>
        public int planType { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string sdescription { get; set; }
        /// <summary>
        /// 顺序号
        /// </summary>
        public string ssequence { get; set; }
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid { get; set; }
        /// <summary>
        /// 创建者名称
        /// </summary>
        public string screatorname { get; set; }
        /// <summary>
        /// 更新着ID
        /// </summary>
        public string supdatorid { get; set; }
        /// <summary>
        /// 更新着姓名
        /// </summary>
        public string supdatorname { get; set; }
        /// <summary>
        /// 属性是否有效
        /// </summary>
        public string svalidstate { get; set; }
        /// <summary>
        /// 目标高点联动GB坐标
        /// </summary>
        public string Gb_codes { get; set; }
        /// <summary>
        /// 方案参数
        /// </summary>
        public string planParams { get; set; }
        /// <summary>
        /// 目标高点国标码，如果传入多个,以分号“;”隔开。
        /// </summary>
        public string gb_codes { get; set; }
    }
}
