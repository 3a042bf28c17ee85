/*
 * Wraps case operations as JSON POST calls. Each method fills a request model, serializes it with
 * JsonHelper, and sends it to a PririBexRequestUrl endpoint through HttpWebServerContext; two
 * methods go through ChannelServerContext instead. The reply is deserialized into a response model
 * and its status code is compared with "000". Most methods throw PririBexServiceException with the
 * code and message on any other value. GetInfoDictionaryList returns the reply without checking
 * it, GetRepetitionCase treats "003" as a second valid outcome, and GetTypesByCode returns null on
 * any failure.
 */
using System;
using System.Linq;
using LansaLin.Models.Entities;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using Newtonsoft.Json.Linq;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerJsonModel;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// Has no fields, so calls share no state and can run in any order.
    /// </summary>
    public static class CaseJudgeServiceContext
    {
        /// <summary>
        /// Posts a new case; fails with PririBexServiceException when the server does not answer
        /// "000".
        /// </summary>
        public static void AddCase(InfoRecord request)
        {
            // A null mediaList skips the copying and the record is serialized as it is.
            if (request.mediaList != null)
            {
                foreach (var media in request.mediaList)
                {
                    // Copies aList, mList and cList into articleList, memberList and carList on
                    // each media item. This must happen before SerializeObject below, so the
                    // serialized record carries those values under the longer names.
                    media.articleList = media.aList;
                    media.memberList = media.mList;
                    media.carList = media.cList;
                }
            }
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            var response = JsonHelper.DeserializeJsonToObject<AddCaseResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddCase, json), true);
            // The status check is an exact string comparison, so a null code or any value other
            // than "000" fails.
            if (response.retCode != "000")
            {
                throw new PririBexServiceException(response.retCode, response.msg);
            }
        }

        /// <summary>
        /// 取警情案件信息列表
        /// </summary>
        /// <param name="jgbh">用户机构</param>
        /// <param name="caseType">案件类型:警情、刑事、治安、交通、消防、综合</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="filter">查询值</param>
        /// <param name="userid">用户当前账号</param>
        /// <returns></returns>
        public static CasePage GetCaseInfoList(string jgbh, string caseType, DateTime startTime, DateTime endTime, string filter, string userid,int pageSize,int currentPage)
        {
            GetCaseInfoListRequest request = new GetCaseInfoListRequest();
            request.userid = userid;
            request.ajlx = caseType;
            // The same caseType value is sent in both ajlx and asjfl.
            request.asjfl = caseType;
            // A null jgbh is sent as an empty string, so sljsdw is never null here.
            request.sljsdw = string.IsNullOrEmpty(jgbh) ? "" : jgbh;
            // DateTime.MinValue means no bound and is sent as an empty string. Any other value is
            // formatted with a four-digit year and a 24-hour clock, and the "/" and ":" in the
            // format take the current culture's date and time separators.
            request.startTime = startTime == System.DateTime.MinValue ? "" : startTime.ToString("yyyy/MM/dd HH:mm:ss");
            request.endTime = endTime == System.DateTime.MinValue ? "" : endTime.ToString("yyyy/MM/dd HH:mm:ss");
            // A null filter stays null; otherwise leading and trailing whitespace is removed.
            request.condition = filter?.Trim();
            request.pageSize = pageSize;
            request.currentPage = currentPage;
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            // The JSON goes through ChannelServerContext.GetCaseNameAndNO rather than a direct
            // HttpWebServerContext post.
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<GetCaseInfoListResponse>(ChannelServerContext.GetCaseNameAndNO(json), true);
            if (response.retCode != "000")
            {
                throw new PririBexServiceException(response.retCode, response.msg);
            }
            // PageResult is returned exactly as deserialized, with no null check.
            return response.PageResult;
        }
        /// <summary>
        /// Builds the same request as GetCaseInfoList, with three differences. jgbh is passed
        /// through unchanged, so null stays null. Both dates are always sent date-only as
        /// "yyyy/MM/dd", and DateTime.MinValue is formatted like any other value instead of
        /// becoming empty. The post goes straight to PririBexRequestUrl.GetCaseNameAndNO, and the
        /// reply is read as GetCaseHelpInfoListResponse.
        /// </summary>
        public static CaseHelpPage GetCaseHelpInfoList(string jgbh, string caseType, DateTime startTime, DateTime endTime, string filter, string userid, int pageSize, int currentPage)
        {
            GetCaseInfoListRequest request = new GetCaseInfoListRequest();
            request.userid = userid;
            request.ajlx = caseType;
            request.asjfl = caseType;
            request.sljsdw = jgbh;
            request.startTime = startTime.ToString("yyyy/MM/dd");
            request.endTime = endTime.ToString("yyyy/MM/dd");
            request.condition = filter?.Trim();
            request.pageSize = pageSize;
            request.currentPage = currentPage;
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            var response = JsonHelper.DeserializeJsonToObject<GetCaseHelpInfoListResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCaseNameAndNO, json), true);
            if (response.retCode != "000")
            {
                throw new PririBexServiceException(response.retCode, response.msg);
            }
            return response.PageResult;
        }

        /// <summary>
        /// The request passes through ChannelServerContext.GetInfoDictionaryList, and the reply
        /// comes back without a status check. Callers must inspect its code themselves.
        /// </summary>
        public static GetInfoDictionaryResponse GetInfoDictionaryList(GetInfoDictionaryRequest request)
        {
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<GetInfoDictionaryResponse>(ChannelServerContext.GetInfoDictionaryList(json), true);
            return response;
        }

        public static StartCaseJudeResult StartCaseJudge(string ajbh, string userid)
        {
            var startCaseJudgeRequest = new StartCaseJudgeRequest() { ajbh = ajbh, userid = userid };
            string json = LansaLin.Tools.JsonHelper.SerializeObject(startCaseJudgeRequest);
            // This response model inherits from PririBexJsonBaseModel, so the status is read
            // through RetCode and Msg.
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<StartCaseJudgeResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.StartCaseJudgeURI, json), true);
            if (response.RetCode != "000")
            {
                throw new PririBexServiceException(response.RetCode, response.Msg);
            }
            // Maps the reply's result field to code and its explain field to message on the
            // returned StartCaseJudeResult.
            return new StartCaseJudeResult() { code = response.result, message = response.explain };
        }




        /// <summary>
        /// 取案件详细信息
        /// </summary>
        /// <param name="ajbh">案件编号</param>
        /// <param name="userid">用户账号</param>
        /// <returns></returns>
        public static InfoRecord GetInfoRecord(string ajbh, string userid, string ajlx)
        {
            GetInfoRecordRequest request = new GetInfoRecordRequest();
            request.ajbh = ajbh;
            request.userid = userid;
            request.ajlx = ajlx;
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            // An ajlx of exactly "03" selects GetJQInfoRecordURI. Any other value, including null
            // or "", selects GetInfoRecordURI.
            string url = ajlx == "03" ? PririBexRequestUrl.GetJQInfoRecordURI : PririBexRequestUrl.GetInfoRecordURI;
            // Passes false as the second deserialize argument, where most other calls in this
            // class pass true.
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<GetInfoRecordResponse>(HttpWebServerContext.HttpPostDownLoadString(url, json), false);
            if (response.RetCode != "000")
            {
                throw new PririBexServiceException(response.RetCode, response.Msg);
            }
            // Copies the caller's userid onto the returned record. A null Result passes through as
            // null even when the status was "000".
            if (response.Result != null)
                response.Result.userid = userid;
            return response.Result;
        }


        /// <summary>
        /// Sends ajlx as "" and always posts to GetInfoRecordURI. It therefore behaves like the
        /// three-argument overload called with ajlx set to "".
        /// </summary>
        public static InfoRecord GetInfoRecord(string ajbh, string userid)
        {
            GetInfoRecordRequest request = new GetInfoRecordRequest();
            request.ajbh = ajbh;
            request.userid = userid;
            request.ajlx = "";
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<GetInfoRecordResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetInfoRecordURI, json), false);
            if (response.RetCode != "000")
            {
                throw new PririBexServiceException(response.RetCode, response.Msg);
            }
            if (response.Result != null)
                response.Result.userid = userid;
            return response.Result;
        }
        
        public static string GetLastJudgedCase(string userid)
        {
            var lastJudgedCaseRequest = new GetLastJudgedCaseRequest() { userid = userid };
            string json = LansaLin.Tools.JsonHelper.SerializeObject(lastJudgedCaseRequest);
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<GetLastJudgedCaseBHResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetLastJudgedCaseURI, json), true);
            if (response.RetCode != "000")
            {
                throw new PririBexServiceException(response.RetCode, response.Msg);
            }
            // Returns ajbh as deserialized, with no null check.
            return response.ajbh;
        }

        public static void EndCase(string ajbh,string userid,string userName)
        {
            var endCaseRequest = new EndCaseRequest()
            {
                ajbh = ajbh,
                userid = userid,
                loginname = userName
            };

            string json = LansaLin.Tools.JsonHelper.SerializeObject(endCaseRequest);
            var response = LansaLin.Tools.JsonHelper.DeserializeJsonToObject<EndCaseResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.EndCase, json), true);
            if (response.RetCode != "000")
            {
                throw new PririBexServiceException(response.RetCode, response.Msg);
            }
        }

        /// <summary>
        /// 判断案件是否重复
        /// </summary>
        /// <param name="userid">用户账号</param>
        /// <param name="ajbh">案件编号</param>
        /// <returns></returns>
        public static RepetitionCaseMap GetRepetitionCase(string userid, string ajbh)
        {
            GetRepetitionCaseRequest request = new GetRepetitionCaseRequest();
            request.userid = userid;
            request.ajbh = ajbh;
            string json = LansaLin.Tools.JsonHelper.SerializeObject(request);
            var response = JsonHelper.DeserializeJsonToObject<GetRepetitionCaseResponse>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetRepetitionCaseURI, json), true);
            // Three outcomes. "000" returns null, "003" returns the reply's map, and any other
            // code throws. A caller therefore reads null as the "000" result and non-null as the
            // "003" result.
            switch (response.RetCode)
            {
                case "000":
                    return null;
                case "003":
                    return response.map;
                default:
                    throw new PririBexServiceException(response.RetCode, response.Msg);
            }
        }
        /// <summary>
        /// 根据字段来返回数据字典中相应的类型
        /// </summary>
        /// <param name="code">数据字典编码</param>
        /// <returns>string[]</returns>
        public static string[] GetTypesByCode(string code)
        {
            // The code is spliced into the text with no quotes or escaping; for example, code "12"
            // produces {code:12}.
            string json = "{code:" + code + "}";
            var responseFormApi = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetInfoDictionaryCaseURI, json);
            // A null HTTP result returns null without parsing.
            if (responseFormApi != null)
            {
                try
                {
                    JObject obj = JObject.Parse(responseFormApi);
                    if (obj["retCode"].ToString() == "000")
                    {
                        // kind is turned into text and parsed again as an array. This works
                        // whether kind holds a JSON array or a string containing array text.
                        JArray arrresult = JArray.Parse(obj["kind"].ToString());
                        // Each element becomes its ToString text. A string element yields its
                        // value without quotes, while an object element yields its JSON text.
                        return arrresult.ToArray().Select(k => k.ToString()).ToArray();
                    }
                    else
                    {
                        // This exception is caught by the empty catch below. A non-"000" code
                        // therefore ends in null rather than an exception, just like a parse error
                        // or a missing retCode or kind key.
                        throw new PririBexServiceException(obj["retCode"].ToString(), obj["msg"].ToString());
                    }

                }
                catch (Exception)
                {
                }
                return null;
            }
            else
            {
                return null;
            }
        }
    }
}
