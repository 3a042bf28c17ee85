/*
 * Sends a text message to a list of phone numbers through the server and returns the reply's
 * RetCode, or null when the reply deserializes to null; a null or empty reply throws.
 */
using System;
using System.Web;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class MobilePhoneNoteService
    {
        public static string SendMobilePhoneNote(int type, string message, string[] numbers)
        {
            // type, message and numbers are serialized as given; a null or empty numbers array is
            // not rejected here.
            var reqest = new
            {
                type = type,
                message = message,
                numbers = numbers
            };

            string reqJson = JsonHelper.SerializeObject(reqest);

            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SendMobilePhoneNote, reqJson);

            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("发送手机短信服务：Json转换异常.");
            }

            var jsonModel = JsonHelper.
                DeserializeJsonToObject<PririBexJsonBaseModel>(responeData, isLowercaseFirstLetter: true);

            return jsonModel?.RetCode;
        }
    }
}
