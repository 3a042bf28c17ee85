/*
 * Holds a red-list person lookup result; every field starts as an empty string, so keys missing
 * from the JSON read as empty rather than null.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 查询红名单人员信息返回
    /// </summary>
    public class GetRedListPersonInfoResponse
    {
        public string idCard = string.Empty;
        public string name = string.Empty;
        /// <summary>
        /// 人像类型编码
        /// </summary>
        public string dataSource = string.Empty;
        public string rtn = string.Empty;
        public string message = string.Empty;
    }
}
