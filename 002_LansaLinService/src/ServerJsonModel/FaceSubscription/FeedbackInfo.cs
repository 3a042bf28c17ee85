using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅数据反馈信息
    /// </summary>
    public class FeedbackInfo
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        [JsonProperty("taskid")]
        public string TaskId
        {
            set;
            get;
        }

        /// <summary>
        /// 推送数据ID
        /// </summary>
        [JsonProperty("pushid")]
        public string PushId
        {
            set;
            get;
        }

        /// <summary>
        /// 反馈内容（00 认为是同一人；01 误报)
        ///为防止数据篡改，推荐使用16进制方式或base64方式来提交）
        /// </summary>
        [JsonProperty("content")]
        public string Content
        {
            // Per the remark above, "00" means the same person and "01" means a false alarm. Any
            // other value is passed through unchecked.
            set;
            get;
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        [JsonProperty("remark")]
        public string Remark
        {
            set;
            get;
        }

        /// <summary>
        /// 当前用户ID
        /// </summary>
        [JsonProperty("userid")]
        public string UserId
        {
            // UserId identifies who gave the feedback. TaskId and PushId tie it to one pushed
            // alarm in SubPersonInfo.
            set;
            get;
        }
    }
}
