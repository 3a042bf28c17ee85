/*
 * Models a subscription task with every SubscribeTaskInfo key, plus its id, a senseid camera set
 * and creation time, but with PushUserName held as a single string. JsonProperty attributes bind
 * each JSON key, so keep the quoted names when renaming properties.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅任务信息
    /// </summary>
    public class TaskInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [JsonProperty("userid")]
        public string UserId
        {
            set;
            get;
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            set;
            get;
        }

        /// <summary>
        /// 布控库ID（多个需以,分隔）
        /// </summary>
        [JsonProperty("subDatabase")]
        public string SubDatabase
        {
            // Multiple ids share one comma-separated string rather than a list, so splitting is
            // left to the code that uses them.
            set;
            get;
        }

        /// <summary>
        /// 摄像机ID（多个需以,分隔）
        /// </summary>
        [JsonProperty("cameras")]
        public string Cameras
        {
            set;
            get;
        }

        /// <summary>
        /// 报警阀值
        /// </summary>
        [JsonProperty("threshold")]
        public int Threshold
        {
            // Threshold, SubPeriod and Status are ints: an absent key leaves 0, and a JSON null or
            // non-numeric value fails deserialization.
            set;
            get;
        }

        /// <summary>
        /// 推送人员ID（多个需以,分隔）
        /// </summary>
        [JsonProperty("pushUser")]
        public string PushUser
        {
            set;
            get;
        }

        /// <summary>
        /// 通知时间
        /// </summary>
        [JsonProperty("subPeriod")]
        public int SubPeriod
        {
            set;
            get;
        }

        /// <summary>
        /// 任务状态
        /// </summary>
        [JsonProperty("status")]
        public int Status
        {
            set;
            get;
        }

        /// <summary>
        /// 布控时间
        /// </summary>
        [JsonProperty("exectime")]
        public string Exectime
        {
            set;
            get;
        }

        /// <summary>
        /// 经度
        /// </summary>
        [JsonProperty("lng")]
        public string Lng
        {
            set;
            get;
        }

        /// <summary>
        /// 纬度
        /// </summary>
        [JsonProperty("lat")]
        public string Lat
        {
            set;
            get;
        }

        /// <summary>
        /// 任务地点
        /// </summary>
        [JsonProperty("addr")]
        public string Address
        {
            set;
            get;
        }

        /// <summary>
        /// 推荐用户
        /// </summary>
        [JsonProperty("pushUserName")]
        public string PushUserName
        {
            // This maps pushUserName to a string, while SubscribeTaskInfo maps that key to a
            // PushUser array, so one payload cannot be read into both types.
            set;
            get;
        }

        /// <summary>
        /// 任务Id
        /// </summary>
        [JsonProperty("id")]
        public string Id
        {
            set;
            get;
        }

        /// <summary>
        /// 摄像机ID集
        /// </summary>
        [JsonProperty("senseid")]
        public string SenseId
        {
            // SenseId comes from its own key, senseid, separate from cameras; the two are not
            // merged here.
            set;
            get;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("createtime")]
        public string CreateTime
        {
            // CreateTime and Exectime stay strings, so no date parsing or format check happens.
            set;
            get;
        }
    }
}
