namespace LansaLin.Service.ServerJsonModel
{
    using LansaLin.Service.JsonModel;

    /// <summary>
    /// 判断案件是否重复
    /// </summary>
    public class GetRepetitionCaseRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        public string ajbh { get; set; }
    }

    /// <summary>
    /// 判断案件是否重复
    /// </summary>
    public class GetRepetitionCaseResponse : PririBexJsonBaseModel
    {
         /// <summary>
        /// 重复案件信息
        /// </summary>
        public RepetitionCaseMap map { get; set; }
    }

    /// <summary>
    /// 重复案件信息
    /// </summary>
    public class RepetitionCaseMap
    {
        /// <summary>
        /// 重复案件所属单位
        /// </summary>
        public string uploadorgname { get; set; }

        /// <summary>
        /// 重复案件提交人
        /// </summary>
        public string uploadusernickname { get; set; }

        /// <summary>
        /// 重复案件封面图片
        /// </summary>
        public string coverimagepath { get; set; }
    }
}
