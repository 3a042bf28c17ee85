using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel
{
    /// <summary>
    /// Query parameters for a person-library search. Paging values are sent as strings, so the
    /// caller formats the numbers itself.
    /// </summary>
    public class LibQueryRequest
    {
        /// <summary>
        /// 点位编号//重点人
        /// </summary>
        public string libId { get; set; }
        /// <summary>
        /// 名字
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string idcard { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public string page { get; set; }
        /// <summary>
        /// 页面大小
        /// </summary>
        public string size { get; set; }
    }
    #region Json Result
    /// <summary>
    /// Envelope of the person-library search result. Every member is a string, so the code and the
    /// counts arrive as text and must be parsed before any numeric use.
    /// </summary>
    public class LibQueryResoult
    {
        public string code { get; set; }
        public string message { get; set; }
        public Data data { get; set; }
    }

    /// <summary>
    /// One page of person-library results along with its paging figures.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// 总数
        /// </summary>
        public string total { get; set; }
        /// <summary>
        /// 数据总页数 
        /// </summary>
        public string totalPage { get; set; }
        /// <summary>
        /// 页面大小
        /// </summary>
        public string size { get; set; }
        /// <summary>
        /// 当前页码
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// The JSON key is "list" and the element type is the class named list, so renaming either
        /// breaks deserialization.
        /// </summary>
        public List<list> list { get; set; }
    }

    /// <summary>
    /// One person record on a result page. The member names must match the server's JSON keys
    /// exactly, since no JsonProperty attributes map them.
    /// </summary>
    public class list
    {
        /// <summary>
        /// 地址
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 名字
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 身份证
        /// </summary>
        public string idcard { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string gender { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public string birthday { get; set; }
        /// <summary>
        /// 小区名称
        /// </summary>
        public string comments { get; set; }
    }
    #endregion
}
