namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 编辑布控任务请求json
    /// </summary>
    public class UrbanFaceUpdateControlTaskRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 任务ID(编辑时使用)
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务有效开始时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string startTime;
        /// <summary>
        /// 任务有效结束时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string endTime;
        /// <summary>
        /// 目击阈值得分（70 到 85）
        /// </summary>
        public string threshold;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string name;
        /// <summary>
        /// 任务类型(0 动态目击；1 静态目击)
        /// </summary>
        public string type;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string username;
        /// <summary>
        /// 据点地址
        /// </summary>
        public string gjjsr;
        /// <summary>
        /// 任务类型(10 证件类型)
        /// </summary>
        public string grade;
        /// <summary>
        /// 布控库编码，形如：1,2,3,46
        /// </summary>
        public string kuids;
        /// <summary>
        /// 案件编号
        /// </summary>
        public string ajbh;
        /// <summary>
        /// 摄像机编码 形如：1,2,3,46
        /// </summary>
        public string cameras;
        /// <summary>
        /// 备注
        /// </summary>
        public string context;
        /// <summary>
        /// 布控类型(1 1V2、2 大小 N 布控;3 全布控)
        /// </summary>
        public string areaId;
    }
}
