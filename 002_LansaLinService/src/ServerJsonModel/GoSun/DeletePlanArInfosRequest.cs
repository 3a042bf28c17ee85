namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 删除多个方案实体接口
    /// </summary>
    public class DeletePlanArInfosRequest
    {
        /// <summary>
        /// 方案编号
        /// </summary>
        public string ids;

        /// <summary>
        /// 创建者编号
        /// </summary>
        public string userid;
    }
}
