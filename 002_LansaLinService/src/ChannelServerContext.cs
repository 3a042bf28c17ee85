/*
 * Wraps the server's HTTP endpoints for camera trees, channel lists, custom theme groups, cases,
 * alerts, maps and rooms, with each endpoint address read from PririBexRequestUrl. Most methods
 * pass a JSON request straight to an HttpWebServerContext helper and return the reply string
 * unparsed, so the caller does the parsing and the RetCode check. The typed methods deserialize
 * with JsonHelper, treat RetCode "000" as success and map each server item to Channelinfo or
 * Channelgroupinfo through ChannelinfoService. The methods named Async route through
 * AsyncGetServerString, which runs the request on a delegate worker but blocks the caller until
 * the reply arrives. The tree-browsing methods instead read a protobuf stream into a TwoGrouoInfo
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LansaLin.Entities;
using LansaLin.Models;
using LansaLin.Models.Entities;
using System.Web;
using LansaLin.Tools;
using LansaLin.Service;
using LansaLin.Utilities;
using System.Collections;
using LansaLin.Commons;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel;
using System.Threading;
using LansaLin.Service.Custom;
using LansaLin.Entities.Entities;
using DevExpress.Mvvm;
using LansaLin.IModule;
using Com.Xh.XEye.Authority.Camera.Bean;

namespace LansaLin.Service
{
    public static class ChannelServerContext
    {
        private static Object o = new object();
        private static List<XHCameraInfo> _treeList = new List<XHCameraInfo>();
        private static XHCameraInfo _shareParent = new XHCameraInfo();
        #region 视频文件

        /// <summary>
        /// Serializes the group and returns the server's reply string without parsing it. If the
        /// serializer yields null or empty, it throws before any request is made.
        /// </summary>
        public static string GetChannelList(Channelgroupinfo group)
        {
            string json = JsonHelper.SerializeObject(group);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("获取镜头列表：Json转换异常.");
            }
            string getChannelListResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelListRequestUri, json);

            return getChannelListResult;
        }

        /// <summary>
        /// Returns null when the reply cannot be deserialized and an empty list when the page or
        /// its item list is missing. Otherwise it returns one Channelinfo per camera, in the
        /// server's order. An empty reply throws. RetCode is not checked here, so a failed call
        /// whose body still parses gives an empty list.
        /// </summary>
        public static List<Channelinfo> GetChannelList(string requestJson)
        {
            string channelResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelListRequestUri, requestJson);
            if (string.IsNullOrEmpty(channelResult))
            {
                throw new Exception("3A服务：请求失败.");
            }
            var jsonObj = JsonHelper.DeserializeJsonToObject<PririBexChannelGroupJsonModel>(channelResult, true);
            if (jsonObj == null) return null;
            List<Channelinfo> lstChannel = new List<Channelinfo>();
            // The null-conditional covers both a missing PageResult and a PageResult whose List is
            // null.
            if (jsonObj.PageResult?.List != null)
            {
                foreach (XHCameraInfo info in jsonObj.PageResult.List)
                {
                    Channelinfo model = ChannelinfoService.ConvertCameraInfo(info);

                    lstChannel.Add(model);
                }
            }
            return lstChannel;
        }

        /// <summary>
        /// Uses the same channel-list address as GetChannelList but reads the PlatformList groups
        /// instead of the paged cameras. Any RetCode other than "000" becomes a
        /// PririBexServiceException.
        /// </summary>
        public static List<Channelgroupinfo> GetChannelGroupList(string requestJson)
        {
            string channelGroupResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelListRequestUri, requestJson);
            if (string.IsNullOrEmpty(channelGroupResult))
            {
                throw new Exception("3A服务：请求失败.");
            }
            var jsonObjs = JsonHelper.DeserializeJsonToObject<PririBexChannelGroupJsonModel>(channelGroupResult, true);
            if (jsonObjs == null) return null;
            // Only RetCode "000" is success. Any other code is raised as an PririBexServiceException
            // carrying the server message.
            if (jsonObjs.RetCode == "000")
            {
                List<Channelgroupinfo> lstChannel = new List<Channelgroupinfo>();
                // A successful reply with no PlatformList returns null rather than an empty list,
                // so callers must handle both.
                if (jsonObjs.PlatformList == null) return null;
                foreach (XHCameraGroupInfo cg in jsonObjs.PlatformList)
                {
                    Channelgroupinfo model = new Channelgroupinfo();
                    model.Id = cg.Id;
                    model.Groupname = cg.Name;
                    model.Count = cg.Count;
                    model.OnlineCount = cg.OnlineCount;
                    // IsChild arrives as a string. For "1", Ischild becomes 1. For "" or "abc",
                    // TryParse fails and Ischild keeps the value Channelgroupinfo starts with; the
                    // -1 seed never reaches the model.
                    short temp = -1;
                    if (short.TryParse(cg.IsChild, out temp))
                    {
                        model.Ischild = temp;
                    }
                    model.Institutionid = cg.InstitutionId;
                    lstChannel.Add(model);
                }
                return lstChannel;
            }
            else
            {
                throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
            }
        }

        /// <summary>
        /// 获取下层目录
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static TwoGrouoInfo GetNextLevelGroups(string requestJson)
        {
            // Differs from GetTwoGrouoInfo(string) only in the address it posts to. Both share the
            // protobuf parsing and mapping below.
            string url = PririBexRequestUrl.GetPlatformListNewsRequestUri;

            return GetTwoGrouoInfo(requestJson, url);
        }

        /// <summary>
        /// 获取完整二级目录
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static TwoGrouoInfo GetTwoGrouoInfo(string requestJson)
        {
            string url = PririBexRequestUrl.GetPlatformListRequestUri;
            return GetTwoGrouoInfo(requestJson, url);
        }

        /// <summary>
        /// Posts the request, parses the reply stream as a protobuf PlatforReturnMsg, and builds
        /// one TwoGrouoInfo holding paging values, converted cameras and converted groups. It
        /// returns null when parsing fails or yields no message.
        /// </summary>
        public static TwoGrouoInfo GetTwoGrouoInfo(string requestJson, string url)
        {
            try
            {
                // The 32-character id only tags the log line below, so the log entries of
                // concurrent calls can be told apart.
                var rid = Guid.NewGuid().ToString().Replace("-", "");
                PlatforReturnMsg msg;
                // The using block disposes the reply stream once parsing ends, including on the
                // early return from the catch.
                using (var msgStream = HttpWebServerContext.HttpPost(url, requestJson))
                {
                    try
                    {
                        msg = PlatforReturnMsg.Parser.ParseFrom(msgStream);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.ErrorLog("GetTwoGrouoInfo", ex);
                        Console.WriteLine(ex);
                        return null;
                    }
                }
                
                if (msg == null) return null;
                var twoInfo = new TwoGrouoInfo();
                // RetCode "005" is not treated as a failure. Its message goes to the current page
                // through the DevExpress Messenger, and the result is still built from whatever
                // the reply contains.
                if(msg.RetCode == "005")
                {
                    Messenger.Default.Send(new Tuple<string, object>("ShowFancyBalloon", msg.Msg), MessengerTokenEnum.CurrentPageToken);
                }
                if (msg.PageResult != null)
                {
                    twoInfo.PageNum = msg.PageResult.PageNum;
                    twoInfo.Pages = msg.PageResult.Pages;
                    twoInfo.PageSize = msg.PageResult.PageSize;
                    twoInfo.Size = msg.PageResult.Size;
                    // Count sums the counts of every platform group. For example, groups with
                    // counts 3 and 5 give 8, and a null PlatformList gives 0. It is set only when
                    // PageResult is present.
                    twoInfo.Count = msg.PlatformList?.AsParallel().Sum(p => p.Count) ?? 0;
                }

                List<Channelinfo> cList = new List<Channelinfo>();
                // Cameras are converted only when the page has at least one item. Otherwise
                // CameraInfos is left as an empty list, not null.
                if (msg.PageResult?.List != null && msg.PageResult.List.Count > 0)
                {
                    foreach (var camera in msg.PageResult.List)
                    {
                        Channelinfo result = ChannelinfoService.ConvertCameraInfo(camera);
                        // A camera that converts to null is written to the console and skipped, so
                        // CameraInfos can be shorter than the server's list.
                        if (result == null) Console.WriteLine("获取NULL镜头：" + msg.PageResult.ToString());
                        else cList.Add(result);
                    }
                    LogHelper.Logger.Info(string.Format("[" + rid + "]"+ "--protobuf镜头对象转换时间{0}, 节点数{1},镜头数{2}", "", msg.PlatformList.Count, msg.PageResult.Total));
                }
                twoInfo.CameraInfos = cList;
                List<Channelgroupinfo> gList = new List<Channelgroupinfo>();
                // Groups are added without a null check, in the order the server sent them.
                if (msg.PlatformList != null)
                {
                    foreach (var group in msg.PlatformList)
                    {
                        Channelgroupinfo groupModel = ChannelinfoService.Convert(group);
                        gList.Add(groupModel);
                    }
                }
                twoInfo.GroupInfos = gList;
                return twoInfo;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// 获取第三方目录
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static TwoGrouoInfo AsyncGetAllCustomerGroupMsg(string requestJson, bool IsById = false)
        {
            // IsById picks between the by-id lookup and the full list of custom groups. Both
            // return the same tree shape.
            string url = IsById ? PririBexRequestUrl.GetCustomerGroupByIdUri : PririBexRequestUrl.GetAllCustomerGroupMsgUri;
            string requestResult = AsyncGetServerString(requestJson, url);
            // AsyncGetServerString already throws on an empty reply, so this check only repeats
            // that rule.
            if (string.IsNullOrEmpty(requestResult))
            {
                throw new Exception("3A服务：请求失败.");
            }
            var jsonObjs = JsonHelper.DeserializeJsonToObject<CustomerGroupModel>(requestResult, true);
            // A reply that does not parse, or has no treeList, returns null instead of an empty
            // TwoGrouoInfo.
            if (jsonObjs == null || jsonObjs.treeList == null) return null;
            TwoGrouoInfo twoInfo = new TwoGrouoInfo();
            // treeList mixes folders and cameras in one list: type 1 entries become groups and
            // type 2 entries become cameras. Entries of any other type are dropped. Each set is
            // sorted by ssequence, and because OrderBy is stable, equal values keep the server's
            // order. For example, groups with ssequence 2, 1, 2 come out as 1, 2, 2.
            var groups = jsonObjs.treeList.Where(g => g.type == 1).OrderBy(g => g.ssequence);
            var cameras = jsonObjs.treeList.Where(g => g.type == 2).OrderBy(g => g.ssequence);
            var count = cameras.Where(c => c.myCustFlag == 1).Count();
            List<Channelgroupinfo> gList = new List<Channelgroupinfo>();
            List<Channelinfo> cList = new List<Channelinfo>();
            // Folders go through ChannelinfoService.Convert and cameras through ConvertCameraInfo.
            // The paging fields of the result are left at their defaults.
            foreach (XHCameraInfo group in groups)
            {
                gList.Add(ChannelinfoService.Convert(group));
            }
            foreach (var camera in cameras)
            {
                cList.Add(ChannelinfoService.ConvertCameraInfo(camera));
            }
            twoInfo.GroupInfos = gList;
            twoInfo.CameraInfos = cList;
            LogHelper.Logger.Info("3A主题数据获取:目录数" + gList.Count + ",镜头数量:" + cList.Count);
            return twoInfo;
        }
        #endregion
        #region 主题操作
        /// <summary>
        /// Add, Edit, Copy, Delete and Share follow one contract. An envelope that does not parse
        /// gives false, RetCode "000" gives true, and any other code throws
        /// PririBexServiceException with the server's code and message.
        /// </summary>
        public static bool AsyncAddCustomerGroup(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.AddCustomerGroupUri);
            if (jsonObjs == null) return false;
            else if (jsonObjs.RetCode == "000")
            {
                return true;
            }
            throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
        }
        public static bool AsyncEditCustomerGroup(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.EditCustomerGroupNewUri);
            if (jsonObjs == null) return false;
            else if (jsonObjs.RetCode == "000") return true;
            throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
        }
        public static bool AsyncCopyCustomerGroup(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.CopyCustomerGroupUri);
            if (jsonObjs == null) return false;
            else if (jsonObjs.RetCode == "000")
            {
                return true;
            }
            throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
        }
        public static bool AsyncDeleteCustomerGroup(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.DeleteCustomerGroupUri);
            if (jsonObjs == null) return false;
            else if (jsonObjs.RetCode == "000") return true;
            throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
        }
        public static bool AsyncShareCustomerGroup(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.ShareCustomerGroupUri);
            if (jsonObjs == null) return false;
            else if (jsonObjs.RetCode == "000")
            {
                return true;
            }
            throw new PririBexServiceException(jsonObjs.RetCode, jsonObjs.Msg);
        }

        /// <summary>
        /// Unlike the other theme operations, this never throws on a non-success code. It logs the
        /// server message at error level on every parsed reply and returns whether RetCode is
        /// "000".
        /// </summary>
        public static bool AsyncUpdateCustomerGroupOrder(string requestJson)
        {
            var jsonObjs = AsyncCommonGetServerData(requestJson, PririBexRequestUrl.UpdateCustomerGroupOrderUri);
            if (jsonObjs == null) return false;
            LogHelper.Logger.Error("更新主题返回信息：" + jsonObjs.Msg);
            return jsonObjs.RetCode == "000";
        }

        /// <summary>
        /// 查询镜头
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static List<Channelinfo> SearchChannelByName(string requestJson)
        {
            // Reads the lower-case pageResult and its ResultList. Cameras are not null-filtered
            // here, so a camera that converts to null still lands in the list.
            string searchResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SearchChannelRequestUri, requestJson);
            if (string.IsNullOrEmpty(searchResult))
            {
                throw new Exception("3A服务：请求失败.");
            }
            var jsonObjs = JsonHelper.DeserializeJsonToObject<PririBexSearchChannelJsonModel>(searchResult, true);
            if (jsonObjs == null || jsonObjs.pageResult == null) return null;
            List<Channelinfo> lstChannel = new List<Channelinfo>();
            foreach (XHCameraInfo info in jsonObjs.pageResult.ResultList)
            {
                Channelinfo model = ChannelinfoService.ConvertCameraInfo(info);

                lstChannel.Add(model);
            }
            return lstChannel;
        }

        #endregion
        #region 通用
        /// <summary>
        /// 获取镜头信息
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetChannelById(string requestJson)
        {
            // Returns the raw reply from the common lookup address. Parsing and RetCode checks are
            // left to the caller.
            string commonResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, requestJson);
            return commonResult;
        }

        /// <summary>
        /// 获取数据字典
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetInfoDictionaryList(string requestJson)
        {
            string commonResult = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetInfoDictionaryListUri, requestJson);
            return commonResult;
        }

        /// <summary>
        /// 案件查询部分
        /// </summary>
        /// <param name="requsetJson"></param>
        /// <returns></returns>
        public static string AddCase(string requsetJson)
        {
            // The case methods pass the JSON through and return the reply unparsed, with no
            // empty-reply check.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddCase, requsetJson);
        }

        public static string GetCaseNameAndNO(string requsetJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCaseNameAndNO, requsetJson);
        }

        public static string GetCaseInfoByNO(string requsetJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCaseInfoByNO, requsetJson);
        }
        /// <summary>
        /// 异步服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reqObj"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static T AsyncCommonGetServerData<T>(Object reqObj, string uri)
        {
            try
            {
                // Serializes the request object and hands it to the string overload, so both
                // overloads share one deserialization path.
                return AsyncCommonGetServerData<T>(JsonHelper.SerializeObject(reqObj), uri);
            }
            catch (Exception ex) { throw ex; }
        }

        public static T AsyncCommonGetServerData<T>(string requestJson, string uri)
        {
            T result = default(T);
            try
            {
                string data = AsyncGetServerString(requestJson, uri);
                // Deserializes the reply into the PririBexJsonBaseModel<T> envelope and returns
                // only its Result. The envelope's RetCode is not consulted, so callers see just
                // the payload, which may be null.
                result = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<T>>(data, true).Result;
            }
            catch (Exception ex) { throw ex; }
            return result;
        }
        /// <summary>
        /// Returns the whole envelope rather than its payload, so the theme operations can read
        /// RetCode and Msg. An empty reply throws.
        /// </summary>
        public static PririBexJsonBaseModel AsyncCommonGetServerData(string requestJson, string uri)
        {
            try
            {
                string requestResult = AsyncGetServerString(requestJson, uri);
                if (string.IsNullOrEmpty(requestResult))
                {
                    throw new Exception("3A服务：请求失败.");
                }
                return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(requestResult, true);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// The request runs on a delegate worker via BeginInvoke, but the calling thread waits on
        /// the completion handle, so the call is blocking from the caller's side. EndInvoke
        /// rethrows any exception raised inside HttpPostDownLoadString. An empty or missing reply
        /// becomes an exception, so a successful return always carries text.
        /// </summary>
        public static string AsyncGetServerString(string requestJson, string uri)
        {
            try
            {
                string result = string.Empty;
                Func<string, string, string> work = HttpWebServerContext.HttpPostDownLoadString;
                var iRes = work.BeginInvoke(uri, requestJson, null, null);
                // With an infinite timeout, WaitOne returns only after the worker finishes, so
                // EndInvoke is always reached. Passing true exits the synchronization context
                // while waiting.
                if (iRes.AsyncWaitHandle.WaitOne(Timeout.Infinite, true))
                {
                    result = work.EndInvoke(iRes);
                }
                if (string.IsNullOrEmpty(result))
                {
                    throw new Exception("3A服务：请求失败.");
                }
                return result;
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion
        /// <summary>
        /// 获取知识库
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<Channelgroupinfo> AsyncGetPoiAllGroupInfo(Object obj)
        {
            List<Channelgroupinfo> lstGroup = new List<Channelgroupinfo>();
            // The request object is serialized by AsyncCommonGetServerData<T>, and the envelope's
            // payload is read as a list of PoiNote. A null payload returns null rather than an
            // empty list.
            var groups = AsyncCommonGetServerData<List<PoiNote>>(obj, PririBexRequestUrl.GetAllKeyPointPoiViewUri);
            if (groups == null) return null;
            RecursionPoiNote(groups, lstGroup);
            return lstGroup;
        }
        private static void RecursionPoiNote(IList<PoiNote> lstPoiNote, List<Channelgroupinfo> lstGroup)
        {
            // Maps each note in the given list, in order, to a group that carries its NAME, ID and
            // PID as Groupname, Id and Parentid. Only the list passed in is walked.
            foreach (PoiNote query in lstPoiNote)
            {
                lstGroup.Add(new Channelgroupinfo() { Groupname = query.NAME, Id = query.ID, Parentid = query.PID });
            }
        }
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="requestJson"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string LoginPrileNor(string requestJson, string uri)
        {
            try
            {
                // Unlike the other methods, the login address comes from the caller. The reply is
                // returned unparsed, and an empty reply throws.
                string requestResult = AsyncGetServerString(requestJson, uri);
                if (string.IsNullOrEmpty(requestResult))
                {
                    throw new Exception("3A服务：请求失败.");
                }
                return requestResult;
            }
            catch (Exception ex) { throw ex; }
        }
        #region 警情状态
        /// <summary>
        /// 更新一个警情使用的镜头集合
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string SetAddAlertRecordCamera(string requestJson)
        {
            // The alert methods return the server reply string unparsed. Callers must check the
            // result code themselves.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SetAddAlertRecordCamera, requestJson);
        }
        /// <summary>
        /// 查询警情根据视频文件ID
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetAlertRecordAndCameraInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAlertRecordAndCameraInfo, requestJson);
        }
        /// <summary>
        /// 获取一个警情下所使用的镜头，警情上报使用这个接口
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetAllAlertOrRecordCamera(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAllAlertOrRecordCamera, requestJson);
        }
        /// <summary>
        /// 获取当前登录用户的警情
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetAlertUserInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAlertUserInfo, requestJson);
        }
        #endregion
        /// <summary>
        /// 保存关键点区域
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string SavePoiKeyAreas(string requestJson)
        {
            // Returns the raw reply of the key-area save. Nothing here checks whether the save
            // succeeded.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSavePoiKeyAreas, requestJson);
        }

        #region 镜头属性
        /// <summary>
        /// 根据id获取镜头属性
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static XHCameraDetail GetCameraDetailById(string requestJson)
        {
            // Blocks through AsyncGetServerString and returns the detail only on RetCode "000".
            // Any other code gives null, so callers cannot tell a failed lookup from a missing
            // camera.
            PririBexJsonCameraBaseModel<XHCameraDetail> jsonObjs = JsonHelper.DeserializeJsonToObject<PririBexJsonCameraBaseModel<XHCameraDetail>>(AsyncGetServerString(requestJson, PririBexRequestUrl.GetCameraInfoByIdRequestUri), true);
            if (jsonObjs.RetCode == "000")
            {
                return jsonObjs.CamerainfosVo;
            }
            return null;
        }

        public async static Task<XHCameraDetail> GetCameraDetailByIdAsync(string requestJson)
        {
            // The HTTP call sits outside the try, so its exceptions fault the returned task. Parse
            // errors inside the try are swallowed and give null. ConfigureAwait(false) means the
            // continuation does not return to the caller's synchronization context.
            return await Task.Run(() =>
           {
               string result = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCameraInfoByIdRequestUri, requestJson);
               try
               {
                   PririBexJsonCameraBaseModel<XHCameraDetail> jsonObjs = JsonHelper.DeserializeJsonToObject<PririBexJsonCameraBaseModel<XHCameraDetail>>(result, true);
                   if (jsonObjs.RetCode == "000")
                   {
                       return jsonObjs.CamerainfosVo;
                   }
               }
               catch (Exception ex) { }
               return null;
           }).ConfigureAwait(false);
        }

        /// <summary>
        /// 镜头属性修改
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string ModifyCameraProperty(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.ModifyCameraPropertyRequestUri, requestJson);
        }
        #endregion
        #region 设备故障
        public static string GetArrayFailureType(string requestJson)
        {
            // The device-fault, rent and group methods below return raw reply strings for the
            // caller to parse.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetArrayFailureType, requestJson);
        }

        public static string SaveRentInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSaveRent, requestJson);
        }
        public static string DeleteRentInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetDeleteRent, requestJson);
        }
        public static string GetGroupData()
        {
            // Takes no input and sends an empty body, so the reply depends only on the server-side
            // session or defaults.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetGroupData, string.Empty);
        }
        public static string GetRentInfoById(string json)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetRentInfoByID, json);
        }
        #endregion

        #region 类目
        public static string GetSaveCategory(string json)
        {
            // The category and custom-group methods return the server reply unparsed, with no
            // empty-reply check.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSaveCategoryUri, json);
        }
        public static string GetCustGroupInfo(string json)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCustGroupUri, json);
        }
        #endregion
        public static string GetCustGroupCameraInfo(string json)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCustGroupCameraUri, json);
        }
        public static string GetDeleteGroupInfo(string json)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetDeleteGroupUri, json);
        }

        #region 地图
        public static string GetChannelByIpOrId(string requestJson)
        {
            // The map methods below are plain pass-throughs returning raw JSON, with no
            // result-code handling.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelByIpOrId, requestJson);
        }
        public static string GetGpsHistoryInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetGpsHistoryInfo, requestJson);
        }
        public static string GetGpsMobileAreaInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetGpsMobileAreaUrl, requestJson);
        }
        public static string GetXhAlarmVideo(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetXhAlarmVideoUrl, requestJson);
        }
        public static string GetAllPlatlist(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAllPlatlistUrl, requestJson);
        }
        public static string GetAlarmIpCount(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAlarmIpCountUrl, requestJson);
        }
        #endregion

        /// <summary>
        /// 镜头树过滤条件
        /// </summary>
        /// <returns></returns>
        public static string GetCameraTreeShowTypeJson()
        {
            // Takes no parameters. The reply holds the camera-tree filter options as a raw string.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCameraTreeShowTypeUrl, "");
        }

        /// <summary>
        /// 作战室查询
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetUserRoomInfo(string requestJson)
        {
            // The room and shared-camera methods use HttpPostMessageString rather than
            // HttpPostDownLoadString, so any difference in how replies are read comes from that
            // helper.
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.UserRoomInfoUrl, requestJson);

        }
        public static string GetRoomInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.RoomInfoUrl, requestJson);
        }
        public static string GetRoomUserInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.RoomUserInfoUrl, requestJson);
        }
        public static string GetUserSharedCameraInfo(string requestJson)
        {
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.UserSharedCameraInfoUrl, requestJson);
        }

        /// <summary>
        /// 巡更
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string GetPeripheryCameraJson(string json)
        {
            // Uses the same HttpPostMessageString helper as the room methods and returns its
            // string unchanged.
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.GetPeripheryCameraUrl, json);
        }

        /// <summary>
        /// 矩阵虚拟镜头参数的添加
        /// </summary>
        /// <param name="reqJson"></param>
        /// <returns></returns>
        public static string UpdateMatrixVirtualCameraInfo(string reqJson)
        {
            // Returns the raw reply of the matrix virtual-camera update. Success must be judged by
            // the caller.
            return HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.UpdateMatrixVirtualCameraInfoUrl, reqJson);

        }

    }

    /// <summary>
    /// Holds one page of a camera tree: the converted groups and cameras, plus paging values copied
    /// from the protobuf reply by GetTwoGrouoInfo. PageNum starts at 1, so an instance built by
    /// AsyncGetAllCustomerGroupMsg, which sets no paging values, reports page 1.
    /// </summary>
    public class TwoGrouoInfo : Channelgroupinfo
    {
        public long Total { set; get; }
        public int PageNum { set; get; } = 1;
        public int PageSize { set; get; }
        public int Pages { set; get; }
        public int Size { set; get; }
        /// <summary>
        /// In GetTwoGrouoInfo this holds the summed counts of every platform group in the reply,
        /// not the number of cameras on this page.
        /// </summary>
        public long Count { set; get; }
        public long OnlineCount { get; set; }
    }
}
