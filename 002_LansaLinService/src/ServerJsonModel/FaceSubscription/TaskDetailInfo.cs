/*
 * Models a subscription task's details. It has the core fields of SubscribeTaskInfo, from name and
 * owner to status, execution time and coordinates, but no address or push-user names. It adds a
 * list of CameraInfo objects under the list key. Each key is fixed by a JsonProperty attribute.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅任务详情
    /// </summary>
    public class TaskDetailInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            set;
            get;
        }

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
        /// 布控库ID（多个需以,分隔）
        /// </summary>
        [JsonProperty("subDatabase")]
        public string SubDatabase
        {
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
            // Threshold, SubPeriod and Status are ints: an absent key leaves 0, and a JSON null
            // fails deserialization.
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
        /// 推送人员ID（多个需以,分隔）
        /// </summary>
        [JsonProperty("pushUser")]
        public string PushUser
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
        public string ExecTime
        {
            // ExecTime differs only in casing from Exectime on the other task types; the JSON key
            // is exectime in each.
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
        /// 列表
        /// </summary>
        [JsonProperty("list")]
        public List<CameraInfo> CameraList
        {
            // CameraList is null when list is absent; its entries carry numeric Px and Py, while
            // this type's Lng and Lat stay strings.
            set;
            get;
        }
    }
}
