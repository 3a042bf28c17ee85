// Stand-in for the 3A server's case-judging endpoints that CaseJudgeServiceContext calls (add a case record,
// the case list, start and end judging, the info record, the last judged case, the repetition check, the
// info dictionary). ChannelServerContext.AddCase, GetCaseNameAndNO and GetInfoDictionaryList post to the same paths; its GetCaseInfoByNO looks a case up by number.
// Data: area "cases" (list: the cases; records: the info records entered, one per case and user;
// judging: user id to the case he is judging; dictionary), users and orgs from areas "auth" and "org".
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Image judging of cases; all behind a session.
    /// </summary>
    public class CaseHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the case paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/case/addCase.do", r => AddCase(store, r));
            router.Add("/AAA/xEye/casejudge/getPageCaseInfo.do", r => CasePage(store, r));
            router.Add("/AAA/xEye/case/enterCase.do", r => Enter(store, r));
            router.Add("/AAA/xEye/case/getCaseInfo.do", r => Record(store, r, false));
            router.Add("/AAA/xEye/caseinfojq/getCaseinfojq.do", r => Record(store, r, true));
            router.Add("/AAA/xEye/CaseMember/enterBeforeCase.do", r => LastJudged(store, r));
            router.Add("/AAA/xEye/case/endCase.do", r => End(store, r));
            router.Add("/AAA/xEye/case/repertitionCase.do", r => Repetition(store, r));
            router.Add("/AAA/xEye/infodictionary/getInfoDictionaryCase.do", r => KindsOfCode(store, r));
            router.Add("/AAA/xEye/infodictionary/getInfoDictionaryList.do", r => Dictionary(store, r));
            router.Add("/AAA/xEye/casejudge/getCaseInfoByNO.do", r =>
            {
                var found = Case(store, r.Get("ajbh"));
                return found == null ? NoCase() : Reply.Ok("caseInfo", found);
            });
        }

        private static JObject User(Store store, string userId)
        {
            return store.Find("auth", "users", "Id", userId);
        }

        private static JObject Case(Store store, string ajbh)
        {
            return store.Find("cases", "list", "ajbh", ajbh);
        }

        private static JArray Records(Store store)
        {
            return (JArray)store.Area("cases")["records"];
        }

        private static JObject Judging(Store store)
        {
            var area = store.Area("cases");
            return area["judging"] as JObject ?? (JObject)(area["judging"] = new JObject());
        }

        private static Reply NoUser()
        {
            return Reply.Envelope("002", "用户不存在");
        }

        private static Reply NoCase()
        {
            return Reply.Envelope("002", "案件不存在");
        }

        /// <summary>
        /// An info record (ajbh, userid, mediaList with articleList, memberList, carList): kept as the user's
        /// record of that case, replacing his earlier one; the short-named client lists are not kept.
        /// </summary>
        private static Reply AddCase(Store store, Request request)
        {
            if (User(store, request.Get("userid")) == null)
            {
                return NoUser();
            }
            var found = Case(store, request.Get("ajbh"));
            if (found == null)
            {
                return NoCase();
            }
            var record = (JObject)request.Json.DeepClone();
            record["ajlx"] = found["ajlx"];
            foreach (var media in (record["mediaList"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                media.Remove("aList");
                media.Remove("mList");
                media.Remove("cList");
            }
            Records(store).OfType<JObject>()
                .Where(r => (string)r["ajbh"] == (string)record["ajbh"] && (string)r["userid"] == (string)record["userid"])
                .ToList().ForEach(r => r.Remove());
            Records(store).Add(record);
            return Reply.Ok();
        }

        /// <summary>
        /// A request time ("yyyy/MM/dd[ HH:mm:ss]"), or null when empty; a day without a time takes in the
        /// whole day when it is an upper bound.
        /// </summary>
        private static DateTime? Bound(string text, bool upper)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            var time = DateTime.Parse(text, CultureInfo.InvariantCulture);
            return upper && text.Trim().Length <= 10 ? time.AddTicks(TimeSpan.TicksPerDay - 1) : time;
        }

        /// <summary>
        /// {"userid","ajlx","sljsdw","startTime","endTime","condition","pageSize","currentPage"}: "PageResult",
        /// one page (newest first) of the cases of that type, taken in by that org or one below it (org codes
        /// extend their parent's), in the time span, whose number or name contains condition; "001" for a
        /// page below 1, "002" for an unknown user.
        /// </summary>
        private static Reply CasePage(Store store, Request request)
        {
            if (User(store, request.Get("userid")) == null)
            {
                return NoUser();
            }
            int page = int.Parse(request.Get("currentPage") ?? "1");
            int size = int.Parse(request.Get("pageSize") ?? "10");
            if (page < 1 || size < 1)
            {
                return Reply.Envelope("001", "分页参数错误");
            }
            var type = request.Get("ajlx");
            var org = request.Get("sljsdw") ?? "";
            var from = Bound(request.Get("startTime"), false);
            var to = Bound(request.Get("endTime"), true);
            var condition = request.Get("condition") ?? "";
            var found = ((JArray)store.Area("cases")["list"]).OfType<JObject>()
                .Where(c =>
                {
                    var time = DateTime.Parse((string)c["slsj"], CultureInfo.InvariantCulture);
                    return (string.IsNullOrEmpty(type) || (string)c["ajlx"] == type)
                        && ((string)c["sljsdw"] ?? "").StartsWith(org, StringComparison.Ordinal)
                        && (from == null || time >= from) && (to == null || time <= to)
                        && (((string)c["ajbh"]).Contains(condition) || ((string)c["ajmc"] ?? "").Contains(condition));
                })
                .OrderByDescending(c => (string)c["slsj"], StringComparer.Ordinal)
                .ToList();
            var result = new JObject
            {
                ["PageNo"] = page,
                ["PageSize"] = size,
                ["Total"] = found.Count,
                ["List"] = new JArray(found.Skip((page - 1) * size).Take(size))
            };
            return Reply.Ok("PageResult", result);
        }

        /// <summary>
        /// {"ajbh","userid"}: starts the user's judging of the case ("result" "0"), or answers "result" "1"
        /// when another user is judging it; "002" for an unknown user or case.
        /// </summary>
        private static Reply Enter(Store store, Request request)
        {
            var userId = request.Get("userid");
            var ajbh = request.Get("ajbh");
            if (User(store, userId) == null)
            {
                return NoUser();
            }
            if (Case(store, ajbh) == null)
            {
                return NoCase();
            }
            var other = Judging(store).Properties().FirstOrDefault(p => (string)p.Value == ajbh && p.Name != userId);
            var json = new JObject { ["retCode"] = "000", ["msg"] = "成功" };
            if (other != null)
            {
                json["result"] = "1";
                json["explain"] = "案件正在被" + (string)User(store, other.Name)?["NickName"] + "鉴定";
            }
            else
            {
                Judging(store)[userId] = ajbh;
                json["result"] = "0";
                json["explain"] = "进入案件鉴定";
            }
            return Reply.Json(json);
        }

        /// <summary>
        /// {"ajbh","userid","ajlx"}: "Result", the user's info record of the case (null when he has none);
        /// "002" for an unknown user or case. The incident (警情) path knows only cases of type "03".
        /// </summary>
        private static Reply Record(Store store, Request request, bool incidents)
        {
            var userId = request.Get("userid");
            if (User(store, userId) == null)
            {
                return NoUser();
            }
            var found = Case(store, request.Get("ajbh"));
            if (found == null || (incidents && (string)found["ajlx"] != "03"))
            {
                return NoCase();
            }
            var record = Records(store).OfType<JObject>()
                .FirstOrDefault(r => (string)r["ajbh"] == (string)found["ajbh"] && (string)r["userid"] == userId);
            return Reply.Ok("Result", record?.DeepClone());
        }

        /// <summary>
        /// {"userid"}: "ajbh", the case the user is judging (null when none); "002" for an unknown user.
        /// </summary>
        private static Reply LastJudged(Store store, Request request)
        {
            var userId = request.Get("userid");
            if (User(store, userId) == null)
            {
                return NoUser();
            }
            return Reply.Ok("ajbh", Judging(store)[userId]);
        }

        /// <summary>
        /// {"ajbh","userid","loginname"}: ends the user's judging of the case; "002" for an unknown user or a
        /// login name that is not his, "004" when he is not judging that case.
        /// </summary>
        private static Reply End(Store store, Request request)
        {
            var userId = request.Get("userid");
            var user = User(store, userId);
            if (user == null || (string)user["LoginName"] != request.Get("loginname"))
            {
                return NoUser();
            }
            if ((string)Judging(store)[userId] != request.Get("ajbh"))
            {
                return Reply.Envelope("004", "未在鉴定该案件");
            }
            Judging(store).Remove(userId);
            return Reply.Ok();
        }

        /// <summary>
        /// {"userid","ajbh"}: "000" when no other user has entered a record of the case, else "003" with
        /// "map" (the first such record's org, user and cover image); "002" for an unknown user.
        /// </summary>
        private static Reply Repetition(Store store, Request request)
        {
            var userId = request.Get("userid");
            if (User(store, userId) == null)
            {
                return NoUser();
            }
            var record = Records(store).OfType<JObject>()
                .FirstOrDefault(r => (string)r["ajbh"] == request.Get("ajbh") && (string)r["userid"] != userId);
            if (record == null)
            {
                return Reply.Ok();
            }
            var uploader = User(store, (string)record["userid"]);
            var org = store.Find("org", "orgs", "Id", (string)uploader?["InstitutionId"]);
            var map = new JObject
            {
                ["uploadorgname"] = org?["Name"],
                ["uploadusernickname"] = uploader?["NickName"],
                ["coverimagepath"] = record["coverimagepath"]
            };
            return Reply.Envelope("003", "案件已被提交", "map", map);
        }

        private static JArray Entries(Store store)
        {
            return (JArray)store.Area("cases")["dictionary"];
        }

        /// <summary>
        /// {code:..} (sent unquoted, read as written: A7 and 07 stay text): "kind", the dictionary kinds that
        /// have an entry with that code; "002" when none has.
        /// </summary>
        private static Reply KindsOfCode(Store store, Request request)
        {
            var code = Regex.Match(request.Body, @"code\s*:\s*([^}]*)\}").Groups[1].Value.Trim();
            var kinds = Entries(store).Where(e => (string)e["code"] == code).Select(e => (string)e["kind"]).Distinct().ToList();
            return kinds.Count == 0 ? Reply.Envelope("002", "编码不存在") : Reply.Ok("kind", new JArray(kinds));
        }

        /// <summary>
        /// {"userid","kind"}: "infodictionaryList", the entries of that kind (all without it); "002" for an
        /// unknown user.
        /// </summary>
        private static Reply Dictionary(Store store, Request request)
        {
            if (User(store, request.Get("userid")) == null)
            {
                return NoUser();
            }
            var kind = request.Get("kind");
            return Reply.Ok("infodictionaryList", new JArray(Entries(store).Where(e => string.IsNullOrEmpty(kind) || (string)e["kind"] == kind)));
        }
    }
}
