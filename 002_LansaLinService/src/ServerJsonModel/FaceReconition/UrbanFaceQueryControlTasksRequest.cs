namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 查询布控任务列表请求json
    /// </summary>
    public class UrbanFaceQueryControlTasksRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 页码
        /// </summary>
        public string page;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public string number;
        /// <summary>
        /// 关键字
        /// </summary>
        public string keywords;
        /// <summary>
        /// 任务类型（0 动态目击，1 静态目击）
        /// </summary>
        public string type;
        /// <summary>
        /// 任务类型(10 领导关注级任务、11 省厅级任务、12 市局级任务、13 县区级任务)
        /// </summary>
        public string grade;
        /// <summary>
        /// 创建时间起始时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string startTime;
        /// <summary>
        /// 创建时间截止时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string endTime;
        /// <summary>
        /// 任务状态，启用 1，禁用 0
        /// </summary>
        public string status;
        /// <summary>
        /// 布控类型(1 1V2、2 大小 N 布控;3 全布控)
        /// </summary>
        public string dateStatus;
    }
}
