/*
 * Models a subscription task: its owner, name, comma-separated library, camera and push-user ids,
 * an integer threshold, notification period and status, execution time, coordinates and address.
 * It also holds PushUserName, an array of PushUser pairs of police number and name. JsonProperty
 * attributes fix each JSON key, so the camelCase and lowercase keys must stay as written when
 * properties are renamed.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅任务json
    /// </summary>
    public class SubscribeTaskInfo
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
            // Multiple ids share one comma-separated string rather than a list, so splitting and
            // joining is left to the code that uses it.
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
            // non-numeric value fails deserialization instead of defaulting.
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
            // Lng and Lat are strings here, unlike the double Px and Py of CameraInfo.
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
        /// 任务地址
        /// </summary>
        [JsonProperty("addr")]
        public string Address
        {
            set;
            get;
        }

        /// <summary>
        /// 推送用户信息
        /// </summary>
        [JsonProperty("pushUserName")]
        public PushUser[] PushUserName
        {
            // PushUserName is an array of objects here, whereas TaskInfo maps the same key to a
            // string, so the two types expect different JSON shapes.
            set;
            get;
        }
    }

    /// <summary>
    /// 推送用户信息
    /// </summary>
    public class PushUser
    {
        /// <summary>
        /// 警号
        /// </summary>
        [JsonProperty("jh")]
        public string Code
        {
            // Code reads the key jh, not code.
            set;
            get;
        }

        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            set;
            get;
        }
    }
}
