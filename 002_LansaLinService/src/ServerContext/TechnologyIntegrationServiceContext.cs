/*
 * Fetches face and vehicle recognition records from two back ends. Face queries go to an external
 * service that requires a token; the token is cached in static fields and renewed through a
 * password grant after 12 hours. Vehicle queries go to the main server without a token. The
 * real-time vehicle query keeps a per-source-set cursor in a locked dictionary so that each poll
 * resumes where the previous one stopped. Every call throws on an empty reply or a failure code
 * rather than returning partial data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Entities.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.Intellif;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class TechnologyIntegrationServiceContext
    {
        static TechnologyIntegrationServiceContext()
        { }

        /// <summary>
        /// The cached token and the time it was obtained are static, so every caller shares them.
        /// </summary>
        private static IntellifTokenJsonModel IntellifToken;
        private static DateTime IntellifTokenUpdatingTime;
        /// <summary>
        /// Token lifetime in hours, used by GetIntellifToken; a cached token older than this is
        /// replaced.
        /// </summary>
        private const double IntellifTokenValidateTime = 12;
        /// <summary>
        /// Highest record ID from the previous real-time poll, per source set; none means no poll
        /// has returned data yet.
        /// </summary>
        private static readonly Dictionary<string, long> _ids = new Dictionary<string, long>();
        /// <summary>
        /// Guards every read and write of _ids. The HTTP request runs outside the lock, so the lock
        /// is held only for the lookup and the update.
        /// </summary>
        private static readonly object _idsLock = new object();
        /// <summary>
        /// 重点人员围合结果。
        /// </summary>
        public static List<FaceRecognitionInfo> GetIntellifFaceInfos(string sourceId, DateTime startTime, DateTime endTime, int page, int pageSize)
        {
            var result = GetIntellifFaceData(sourceId, startTime, endTime, page, pageSize);
            return result?.FaceInfo;
        }

        /// <summary>
        /// 重点人员围合结果。
        /// </summary>
        public static IntellifFaceData GetIntellifFaceData(string sourceId, DateTime startTime, DateTime endTime, int page, int pageSize)
        {
            // page and pageSize travel in the URL, not in this body. SearchId is always sent
            // empty, and the DateTime values use Json.NET's default format.
            var reqJson = JsonConvert.SerializeObject(new
            {
                SourceId = sourceId,
                SearchId = "",
                StartTime = startTime,
                EndTime = endTime
            }, Formatting.Indented);

            var token = GetIntellifToken();
            if (token == null)
            {
                throw new Exception("服务请求失败");
            }

            var responeData = HttpWebServerContext.PostJson(PririBexRequestUrl.GetIntellifFaceRecordUri(sourceId, page, pageSize), reqJson, token.Token_Type, token.Access_Token);
            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("服务请求返回为空");
            }

            // The reply is first parsed loosely to read errCode; any nonzero value throws with the
            // data field as the message before typed deserialization is attempted. A missing
            // errCode makes the int cast throw.
            var token_tmp = JObject.Parse(responeData);
            if (((int)token_tmp.SelectToken("errCode")) != 0)
            {
                throw new Exception((String)token_tmp.SelectToken("data"));
            }

            var jsonModel = JsonHelper.DeserializeJsonToObject<IntellifFaceJsonModel>(responeData, isLowercaseFirstLetter: false);
            if (jsonModel == null)
            {
                // The errCode check has already passed here, so this branch handles a reply that
                // deserializes to null; the data field is still tried as the message before the
                // generic text.
                var errMsg = (string)token_tmp.SelectToken("data");
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    throw new Exception(errMsg);
                }
                throw new Exception("获取参数失败: IFaas服务请求失败.");
            }

            return jsonModel.Data;
        }

        /// <summary>
        /// 获取科技围合token
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="grant_type"></param>
        /// <param name="scope"></param>
        /// <param name="client_secret"></param>
        /// <param name="client_id"></param>
        /// <returns></returns>
        private static IntellifTokenJsonModel GetIntellifToken(string username, string password, string grant_type, string scope, string client_secret, string client_id)
        {
            // User name and password are URL encoded; the other values are joined as they are.
            var param = new[] {"password="+Uri.EscapeDataString(password ?? string.Empty), 
                "username="+Uri.EscapeDataString(username ?? string.Empty),
                "grant_type="+grant_type,
                "scope="+scope,
                "client_secret="+client_secret,
                "client_id="+client_id
            }.ToList();
            // This produces a form body such as
            // password=p%40ss&username=u1&grant_type=password&...; client_id and client_secret are
            // also passed to the POST call as separate arguments.
            var str = string.Join("&", param.ToArray());
            var responeData = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetIntellifTokenUri, str, client_id,client_secret);
            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var jsonModel = JsonHelper.DeserializeJsonToObject<IntellifTokenJsonModel>(responeData, isLowercaseFirstLetter: true);
            if (jsonModel == null)
            {
                throw new Exception($"获取参数失败: IFaas服务token请求失败.");
            }

            return jsonModel;
        }
        
        public static IntellifTokenJsonModel GetIntellifToken()
        {
            // A new token is requested when nothing is cached or when more than 12 hours have
            // passed; for a token obtained 12.5 hours ago, TotalHours is 12.5, which exceeds 12.
            // If the request throws, the old token stays cached and the exception reaches the
            // caller.
            if (IntellifToken == null || (DateTime.Now - IntellifTokenUpdatingTime).TotalHours > IntellifTokenValidateTime)
            {
                IntellifToken = GetNewIntellifToken();
            }
            return IntellifToken;
        }

        private static IntellifTokenJsonModel GetNewIntellifToken()
        {
            var username = ClientConfig.Instance.IFaaSUser;
            var password = ClientConfig.Instance.IFaaSPassword;

            var result = GetIntellifToken(username, password, "password", "read+write", "<client-secret>", "<client-id>");
            if (result != null)
            {
                // The timestamp is set only after a fetch succeeds, and the private
                // GetIntellifToken throws rather than returning null.
                IntellifTokenUpdatingTime = DateTime.Now;
            }

            return result;
        }


        public static List<VehicleRecognitionInfo> GetVehicleRecognitionInfos(string userId, string sourceId, DateTime startTime, DateTime endTime)
        {
            // Unlike the face query, the time bounds are sent as formatted strings, and only page
            // 1 with up to 1000 records is requested.
            var reqJson = JsonConvert.SerializeObject(new
            {
                StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss"),
                SparkId = sourceId,
                Page = 1,
                PageSize = 1000
            }, Formatting.Indented);

            var responeData = HttpWebServerContext.PostJson(PririBexRequestUrl.GetVehicleRecordUri, reqJson);
            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var jsonModel = JsonHelper.DeserializeJsonToObject<PririBexVehicleRecognitionInfoJsonModel>(responeData, isLowercaseFirstLetter: false);
            if (jsonModel == null)
            {
                throw new Exception($"获取参数失败: 服务请求失败.");
            }
            // A null model and a RetCode other than "000" both throw; the server's Msg is used
            // when present, and a fixed unknown-error text otherwise.
            if (jsonModel.RetCode != "000")
            {
                throw new Exception($"获取科技围合车辆信息失败(" + (string.IsNullOrEmpty(jsonModel.Msg) ? "未知错误" : jsonModel.Msg) + ")");
            }
            return jsonModel.VehicleRecognitionInfos;
        }

        /// <summary>
        /// Incremental poll: the first call sends no index; later calls resume from the ID stored
        /// by the previous call for the same sources.
        /// </summary>
        public static List<VehicleRecognitionInfo> GetRealTimeVehicleRecognitionInfos(string userId, string[] sourceId, DateTime startTime, DateTime endTime)
        {
            string reqJson = string.Empty;
            // Each source set keeps its own cursor.
            var idKey = sourceId == null ? string.Empty : string.Join(",", sourceId);
            long id;
            lock (_idsLock)
            {
                _ids.TryGetValue(idKey, out id);
            }
            // TryGetValue leaves id at 0 when no entry exists, so 0 marks the first poll and the
            // request omits Start_Index; a stored ID of 0 is treated the same way.
            if (id == 0)
            {
                reqJson = JsonConvert.SerializeObject(new
                {
                    SparkId = sourceId
                }, Formatting.Indented);
            }
            else
            {
                reqJson = JsonConvert.SerializeObject(new
                {
                    SparkId = sourceId,
                    Start_Index = id
                }, Formatting.Indented);
            }

            var responeData = HttpWebServerContext.PostJson(PririBexRequestUrl.GetVehicleRecordUri, reqJson);
            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var jsonModel = JsonHelper.DeserializeJsonToObject<PririBexVehicleRecognitionInfoJsonModel>(responeData, isLowercaseFirstLetter: false);
            if (jsonModel == null)
            {
                throw new Exception($"获取参数失败: 服务请求失败.");
            }
            if (jsonModel.RetCode != "000")
            {
                throw new Exception($"获取科技围合车辆信息失败(" + (string.IsNullOrEmpty(jsonModel.Msg) ? "未知错误" : jsonModel.Msg) + ")");
            }
            // The cursor moves only when records come back, and it takes the ID of the first
            // record in the list; an empty result keeps the previous cursor. A null
            // VehicleRecognitionInfos list makes Any throw.
            if (jsonModel.VehicleRecognitionInfos.Any())
            {
                lock (_idsLock)
                {
                    _ids[idKey] = jsonModel.VehicleRecognitionInfos.First().ID;
                }
            }
            return jsonModel.VehicleRecognitionInfos;
        }

    }
}
