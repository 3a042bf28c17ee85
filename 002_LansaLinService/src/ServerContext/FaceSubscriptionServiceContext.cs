/*
 * Client for the face subscription service. HTTP calls to Server manage subscription tasks, pushed
 * records and subscription libraries. A single WebSocket to SocketServer, created in the static
 * constructor, receives login results, pings and alarm pushes. Login stores the police number and
 * opens the socket; the open handler sends a login message, and the message handler records UserId
 * from the reply and raises OnLoginEvent. UserId is then sent with the task add, revoke, list and
 * history requests, so those depend on a completed login. All state is static and shared by every
 * caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel.FaceSubscription;
using LansaLin.Tools;
using LansaLin.Utilities;
using LansaLin.Utilities.Extensions;
using WebSocketSharp;
using System.Windows.Forms;

namespace LansaLin.Service.ServerContext
{
    public static class FaceSubscriptionServiceContext
    {
        #region 属性
        /// <summary>
        /// 人员订阅服务器地址
        /// </summary>
        public static string Server => System.Configuration.ConfigurationManager.AppSettings["FaceSubscriptionServer"] ?? "http://203.0.113.17:8010/";

        /// <summary>
        /// WebSocket地址
        /// </summary>
        public static string SocketServer => System.Configuration.ConfigurationManager.AppSettings["FaceSubscriptionSocketServer"] ?? "ws://203.0.113.17:8092/websocket";
        /// <summary>
        /// 登录人
        /// </summary>
        public static string UserId;

        /// <summary>
        /// Police number sent in the login message when the socket opens; set only by Login.
        /// </summary>
        private static string _policeNo;
        /// <summary>
        /// 订阅库列表
        /// </summary>
        public static List<SubLibInfo> Sublibs { get; set; }
        /// <summary>
        /// 任务列表（不含已结束任务）
        /// </summary>
        static List<TaskInfo> TaskList { get; set; }

        /// <summary>
        /// 订阅服务器连接成功代码
        /// </summary>
        public const string LoginSuccessCode = "988";
        /// <summary>
        /// 订阅服务器Ping代码
        /// </summary>
        public const string PingCode = "476";
        /// <summary>
        /// 订阅服务器Push代码
        /// </summary>
        public const string PushCode = "1756";

        /// <summary>
        /// One socket for the lifetime of the type; Login and LogOut close and reconnect this same
        /// instance.
        /// </summary>
        private static readonly WebSocket webSocket;
        #endregion

        /// <summary>
        /// 登录事件
        /// </summary>
        public static OnLoginEventDelegate OnLoginEvent;

        /// <summary>
        /// 推送人员置顶到客户端事件 
        /// </summary>
        public static Action<PubAlarmMsg> OnRecevieMessageAction;

        /// <summary>
        /// 构造函数
        /// </summary>
        static FaceSubscriptionServiceContext()
        {
            // SocketServer is read only here, so a later change to that setting does not affect
            // this connection. Constructing the socket does not connect it; connecting happens in
            // Login.
            webSocket = new WebSocket(SocketServer);
            webSocket.OnOpen += Socket_Opened;
            webSocket.OnMessage += WebSocket_OnMessage;
            webSocket.OnError += WebSocket_OnError;
        }

        /// <summary>
        /// 连接WebSocket服务器成功后事件
        /// </summary>
        private static void Socket_Opened(object sender, EventArgs e)
        {
            // Login message sent as soon as the socket opens. It carries the police number from
            // the last Login call, a fixed code and empty password and session id.
            var loginInfo = new LoginInfo()
            {
                Code = "10001",
                PoliceNo = _policeNo,
                Password = "",
                SessionId = ""
            };
            string reqJson = Newtonsoft.Json.JsonConvert.SerializeObject(loginInfo);

            webSocket.Send(reqJson);
        }

        /// <summary>
        /// 收到订阅服务器推送信息事件
        /// </summary>
        private static void WebSocket_OnMessage(object sender, MessageEventArgs e)
        {
            // Each message is parsed as JSON, and its uri value selects a branch matching one of
            // the three code constants; other uris are ignored.
            var data = JObject.Parse(e.Data);

            var uri = data["uri"].ToString();

            switch (uri)
            {
                //登录订阅服务器响应
                case LoginSuccessCode:
                    var loginResult = JsonConvert.DeserializeObject<LoginResult>(e.Data);
                    //连接失败
                    if (loginResult.Extend.Mess == "1") { return; }
                    // Any Mess other than the failure value is taken as the user id: a reply with
                    // Mess "u42" sets UserId to "u42" before OnLoginEvent fires. On failure UserId
                    // keeps its previous value.
                    UserId = loginResult.Extend.Mess;
                    OnLoginEvent?.Invoke();
                    break;
                //ping订阅服务器
                case PingCode:
                    // Answers the server's ping on the same socket.
                    webSocket.Send("{code:10016}");
                    break;
                //订阅消息推送
                case PushCode:
                    // The push is deserialized from the whole message text and handed to
                    // OnRecevieMessageAction; with no subscriber it is dropped.
                    var alarmMsg = JsonConvert.DeserializeObject<PubAlarmMsg>(e.Data);
                    OnRecevieMessageAction?.Invoke(alarmMsg);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// WebSocket连接出错事件
        /// </summary>
        private static void WebSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {

        }

        /// <summary>
        /// 登录订阅服务器
        /// </summary>
        public static bool Login(string policeNo)
        {
            // A new police number closes a live connection, so the next open sends a login with
            // the new number. The same number leaves a live connection untouched.
            if (_policeNo != policeNo)
            {
                _policeNo = policeNo;
                if (webSocket.IsAlive)
                    webSocket.Close();
            }

            // ConnectAsync only starts connecting, so true is returned before the outcome is
            // known; success is reported later through OnLoginEvent, and failure raises no event.
            if (!webSocket.IsAlive)
            {
                webSocket.ConnectAsync();
            }

            return true;
        }
        /// <summary>
        /// 退出WebSocket服务器登陆
        /// </summary>
        public static void LogOut()
        {
            if (webSocket.IsAlive)
                webSocket.Close();
        }

        /// <summary>
        /// 发布订阅任务到订阅服务器
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <returns></returns>
        public static PririBexJsonBaseModel SubscribeTask(SubscribeTaskInfo taskInfo)
        {
            // Server is read from the FaceSubscriptionServer app setting on each call, with a
            // built-in default. Paths are appended directly, so a configured value is expected to
            // end with a slash like the default.
            string url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/task/add";
            // The task is stamped with UserId from the last socket login, and the longitude and
            // latitude fields get fixed values.
            taskInfo.UserId = UserId;
            taskInfo.Lng = "11";
            taskInfo.Lat = "13";
            // SubDatabase lists every cached library code with the task's threshold, joined by
            // commas: libraries A and B with threshold 80 give "A-80,B-80". If GetSubLibList has
            // not filled Sublibs, the field keeps whatever the caller set.
            if (Sublibs != null && Sublibs.Count > 0)//参数非空校验
            {
                taskInfo.SubDatabase = string.Join(",", Sublibs.Select(s => s.Code + "-" + taskInfo.Threshold));
            }

            string reqJson = Newtonsoft.Json.JsonConvert.SerializeObject(taskInfo);
            string resultJson = HttpWebServerContext.HttpPostDownLoadString(url, reqJson);

            return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(resultJson);
        }

        /// <summary>
        /// 撤销任务
        /// </summary>
        /// <param name="taskId">任务ID(多个任务用逗号分隔)</param>
        public static PririBexJsonBaseModel RevokeTask(string taskId, TaskRevokeEnum revokeType)
        {
            // The JSON is assembled by hand. taskId and UserId go as quoted strings and revokeType
            // as its unquoted integer value: id "7", UserId "u1" and enum value 2 give
            // {"id":"7","userid":"u1","type":2}.
            string content = $"\"id\":\"{taskId}\",\"userid\":\"{UserId}\",\"type\":{(int)revokeType}";
            string reqJson = "{" + content + "}";
            string resultJson = HttpWebServerContext.HttpPostDownLoadString(Server + "facePlatform/api/n/task/update", reqJson);

            return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(resultJson);
        }

        /// <summary>
        /// 任务列表
        /// </summary>
        public static PririBexJsonDataBaseModel<List<TaskInfo>> GetTaskList(TaskTypeEnum taskType)
        {
            string content = $"\"userid\":\"{UserId}\",\"type\":{(int)taskType}";
            string reqJson = "{" + content + "}";
            string resultJson = HttpWebServerContext.HttpPostDownLoadString(Server + "facePlatform/api/n/task/list", reqJson);
            var taskList = JsonConvert.DeserializeObject<PririBexJsonDataBaseModel<List<TaskInfo>>>(resultJson);

            // Only a non-null reply replaces the cached TaskList, and its Data may itself be null.
            if (taskList != null)
            {
                TaskList = taskList.Data;
            }

            return taskList;
        }

        /// <summary>
        /// 获取任务详情
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="taskType">任务类型</param>
        public static PririBexJsonDataBaseModel<TaskDetailInfo> GetTaskDetail(string taskId, TaskTypeEnum taskType)
        {
            string content = $"\"id\":\"{taskId}\",\"type\":{(int)taskType}";
            string reqJson = "{" + content + "}";
            string url = "";

            // Current and History select different endpoints; any other task type leaves url
            // empty.
            if (taskType == TaskTypeEnum.Current)
            {
                url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/task/detail";
            }
            else if (taskType == TaskTypeEnum.History)
            {
                url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/task/historyDetail";
            }

            string resultJson = HttpWebServerContext.HttpPostDownLoadString(url, reqJson);
            return JsonHelper.DeserializeJsonToObject<PririBexJsonDataBaseModel<TaskDetailInfo>>(resultJson);
        }

        /// <summary>
        /// 获取历史推送数据(置顶未读数据)
        /// </summary>
        /// <returns></returns>
        public static PririBexJsonDataBaseModel<List<SubPersonInfo>> GetHistoryMessage(int pageSize, int currentPage, int status = 0)
        {
            string url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/push/list";
            // Every value here, including the paging numbers, is sent as a quoted string; status
            // defaults to 0.
            string content = $"\"userid\":\"{UserId}\",\"pageSize\":\"{pageSize}\",\"curPage\":\"{currentPage}\",\"status\":\"{status}\"";
            string reqJson = "{" + content + "}";

            string resultJson = HttpWebServerContext.HttpPostDownLoadString(url, reqJson);

            return Newtonsoft.Json.JsonConvert.DeserializeObject<PririBexJsonDataBaseModel<List<SubPersonInfo>>>(resultJson);
        }

        /// <summary>
        /// 获取订阅库列表
        /// </summary>
        public static PririBexJsonDataBaseModel<List<SubLibInfo>> GetSubLibList()
        {
            string url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/ku/list";
            // Fetched with a GET. A non-null reply replaces Sublibs, which SubscribeTask reads
            // when building SubDatabase.
            string resultJson = HttpWebServerContext.HttpGetDownLoadString(url);
            var subLibList = JsonConvert.DeserializeObject<PririBexJsonDataBaseModel<List<SubLibInfo>>>(resultJson);

            if (subLibList != null)
            {
                Sublibs = subLibList.Data;
            }

            return subLibList;
        }

        /// <summary>
        /// 反馈推送数据
        /// </summary>
        public static PririBexJsonBaseModel SendFeedback()
        {
            string url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/feedback/add";
            // Sent as a GET with no request data.
            string resultJson = HttpWebServerContext.HttpGetDownLoadString(url);
            return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(resultJson);
        }

        /// <summary>
        /// 开始布控
        /// </summary>
        public static PririBexJsonBaseModel StartTask(string taskId)
        {
            //开始布控
            string url = FaceSubscriptionServiceContext.Server + "facePlatform/api/n/task/start";
            // Only the task id is sent, with no user id.
            string reqJson = "{\"id\":\"" + taskId + "\"}";
            string result = HttpWebServerContext.HttpPostDownLoadString(url, reqJson);
            return JsonConvert.DeserializeObject<PririBexJsonBaseModel>(result);
        }

        public delegate void OnLoginEventDelegate();
    }
}
