/*
 * Models the info payload of a pushed alarm. SubPersonInfo names the push, task, time and task
 * owner and lists PersonInfo entries, each describing one hit by age, images, threshold, identity
 * number, library, name and sex. JsonProperty attributes bind short or abbreviated JSON keys to
 * readable C# names, so the key strings, not the property names, must match the incoming data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅推荐人物信息
    /// </summary>
    public class SubPersonInfo
    {
        /// <summary>
        /// 推送数据ID
        /// </summary>
        [JsonProperty("id")]
        public string Id
        {
            set;
            get;
        }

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
        /// 推送时间
        /// </summary>
        [JsonProperty("sj")]
        public string PublishTime
        {
            // PublishTime reads the key sj and stays a string, so no date parsing or format check
            // happens here.
            set;
            get;
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        [JsonProperty("taskname")]
        public string TaskName
        {
            set;
            get;
        }

        /// <summary>
        /// 任务用户ID
        /// </summary>
        [JsonProperty("taskuserid")]
        public string TaskUserId
        {
            set;
            get;
        }

        /// <summary>
        /// 人员列表
        /// </summary>
        [JsonProperty("peopleList")]
        public List<PersonInfo> PeopleList
        {
            // PeopleList is null when peopleList is absent, and an empty list when the array is
            // empty.
            set;
            get;
        }
    }

    /// <summary>
    /// 推送人物信息
    /// </summary>
    public class PersonInfo
    {
        /// <summary>
        /// 年龄
        /// </summary>
        [JsonProperty("age")]
        public string Age
        {
            // Age is a string, so an absent or non-numeric age must be handled before any
            // arithmetic.
            set;
            get;
        }

        /// <summary>
        /// 抓拍图片
        /// </summary>
        [JsonProperty("xt")]
        public string Pic
        {
            // Pic, BigPic and SubPersonPic read the keys xt, dt and bkrytp; keep those literals
            // when renaming the properties.
            set;
            get;
        }

        /// <summary>
        /// 场景图片
        /// </summary>
        [JsonProperty("dt")]
        public string BigPic
        {
            set;
            get;
        }

        /// <summary>
        /// 布控库人员图片
        /// </summary>
        [JsonProperty("bkrytp")]
        public string SubPersonPic
        {
            set;
            get;
        }

        /// <summary>
        /// 报警阀值
        /// </summary>
        [JsonProperty("fz")]
        public string Threshold
        {
            // Threshold is a string here while the task models use int, so convert it before
            // comparing it with a task threshold.
            set;
            get;
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        [JsonProperty("idcard")]
        public string IdCard
        {
            set;
            get;
        }

        /// <summary>
        /// 命中库名称
        /// </summary>
        [JsonProperty("ku")]
        public string Library
        {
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

        /// <summary>
        /// 性别
        /// </summary>
        [JsonProperty("sex")]
        public string Sex
        {
            set;
            get;
        }
    }
}
