/*
 * Turns an SDK error code into a message. It checks a server table first, then a fixed SDK table,
 * and falls back to a generic text holding the code. The server table is keyed by the code's
 * decimal string and the fixed table by the int. The server table is cached only once a fetch
 * returns a list, so a failed or null fetch is tried again on the next lookup.
 */
using System.Collections.Generic;
using System.Linq;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Service.ServerContext;
using XHNetSDK;

namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The texts of the SDK's error codes: those the 3A server keeps (XhSdkErrorService, read once
    /// it answers) before the SDK's own.
    /// </summary>
    public static class XhSdkErrorHelp
    {
        private static readonly Dictionary<int, string> _sdkTexts = new Dictionary<int, string>
        {
            [XHNetSdkError.InvalidParam] = "参数错误",
            [XHNetSdkError.PresetNotFound] = "预置位不存在",
            [XHNetSdkError.TrackNotFound] = "巡航轨迹不存在",
            [XHNetSdkError.PointNotFound] = "巡航点不存在",
            [XHNetSdkError.TrackFull] = "巡航轨迹的点数已满",
            [XHNetSdkError.WallLockedByOther] = "电视墙已被其他用户锁定",
            [XHNetSdkError.WallNotLocked] = "电视墙未锁定",
            [XHNetSdkError.PlanNotRunning] = "预案未在电视墙上执行",
            [XHNetSdkError.ChannelNotFound] = "该通道上没有此镜头"
        };

        /// <summary>
        /// Stays null until a fetch returns a list.
        /// </summary>
        private static Dictionary<string, string> _serverTexts;

        /// <summary>
        /// The text of the code; "错误码：code" for a code no one describes.
        /// </summary>
        public static string GetErrorByCode(int code)
        {
            string text;
            if (ServerTexts().TryGetValue(code.ToString(), out text) || _sdkTexts.TryGetValue(code, out text))
            {
                return text;
            }
            return "错误码：" + code;
        }

        private static Dictionary<string, string> ServerTexts()
        {
            if (_serverTexts == null)
            {
                try
                {
                    var errors = XhSdkErrorService.GetSdkErrorFrom3A(XHBase.CurrentUser?.Id, "");
                    if (errors != null)
                    {
                        // Entries without a code are dropped. When codes repeat, the last entry's
                        // message wins: two entries for "5" keep the later one.
                        _serverTexts = errors.Where(e => e.ErrorCode != null).GroupBy(e => e.ErrorCode).ToDictionary(g => g.Key, g => g.Last().ErrorMsg);
                    }
                }
                catch (System.Exception ex)
                {
                    LogHelper.Logger.Error("获取3A错误码列表失败", ex);
                }
            }
            // A fresh empty table lets the lookup fall through to _sdkTexts.
            return _serverTexts ?? new Dictionary<string, string>();
        }
    }
}
