using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 查询布控任务列表返回json
    /// </summary>
    public class UrbanFaceQueryControlTasksResponse:UrbanFaceServerResultResponseBase<UrbanFaceQueryControlTasksResult> { }

    /// <summary>
    /// 查询布控任务列表结果
    /// </summary>
    public class UrbanFaceQueryControlTasksResult {
        /// <summary>
        /// 记录总数
        /// </summary>
        public long total;
        /// <summary>
        /// 总页数
        /// </summary>
        public int totalPage;
        /// <summary>
        /// 当前页码
        /// </summary>
        public int page;
        /// <summary>
        /// 页大小
        /// </summary>
        public int number;
        /// <summary>
        /// 列表
        /// </summary>
        public List<ControlTaskInfo> list;
    }
    /// <summary>
    /// 布控任务信息
    /// </summary>
    public class ControlTaskInfo {
        /// <summary>
        /// ID
        /// </summary>
        public string id;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 布控类型(1 1V2、2 大小 N 布控;3 全布控)
        /// </summary>
        public string areaId;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string username;
        /// <summary>
        /// 任务有效开始时间
        /// </summary>
        public string starttime;
        /// <summary>
        /// 任务有效结束时间
        /// </summary>
        public string endtime;
        /// <summary>
        /// 案件编号
        /// </summary>
        public string ajbh;
        /// <summary>
        /// 任务性质
        /// </summary>
        public string nature;
        /// <summary>
        /// 据点地址
        /// </summary>
        public string gjjsr;
        /// <summary>
        /// 任务类型(10 证件类型)
        /// </summary>
        public string grade;
        /// <summary>
        /// 备注信息
        /// </summary>
        public string context;
        /// <summary>
        /// 布控人脸库编码
        /// </summary>
        public string kuids;
        /// <summary>
        /// 布控阈值
        /// </summary>
        public int threshold;
        /// <summary>
        /// 编辑时间
        /// </summary>
        public string updatetime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime;
        /// <summary>
        /// 任务状态 0 1 可选 取1 表示 已发送任务到布控引擎，为0 代表任务还未发送到布控引擎
        /// </summary>
        public int status;
        /// <summary>
        /// 布控任务创建者ID
        /// </summary>
        public string userid;
        /// <summary>
        /// 布控任务ID（编辑时的ID）
        /// </summary>
        public string taskId;
        /// <summary>
        /// 摄像机ID
        /// </summary>
        public string cameras;
        /// <summary>
        /// 布控任务状态(正常  未发送 已发送 保存失败等)
        /// </summary>
        public string sname;

        /// <summary>
        /// 任务性质
        /// </summary>
        public string natureName;
        /// <summary>
        /// 任务等级(10 领导关注级任务、11 省厅级任务、12 市局级任务、13 县区级任务)
        /// </summary>
        public string gradeName;
        /// <summary>
        /// 布控类型(0 动态目击，1 静态目击)
        /// </summary>
        public string typeName;
        /// <summary>
        /// 任务状态(正常  进行中 已停止 已过期)
        /// </summary>
        public string taskStatus;
    }
}
