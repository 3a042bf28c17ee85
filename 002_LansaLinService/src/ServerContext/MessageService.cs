/*
 * Wraps the server's message endpoints for listing messages page by page, deleting messages and
 * marking them read. Each method builds an anonymous request object, serializes it with
 * JsonHelper, posts it to a URL from PririBexRequestUrl and deserializes the reply. A null or
 * empty reply always raises an exception rather than returning a default. The list call hands back
 * the data part of the reply, while delete and mark-read report success as a RetCode of "000".
 */
using log4net;
using System;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class MessageService
    {

        /// <summary>
        /// 获取消息记录列表
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="parm">查询过滤条件</param>
        /// <param name="currentPage">当前页码</param>
        /// <param name="pSize">每页面记录数量</param>
        /// <returns></returns>
        public static MessageListData GetMessageList(string userID, MessageQueryParm parm, long currentPage, long pSize)
        {
            // parm is dereferenced for four filter fields, so a null parm throws
            // NullReferenceException before any request is sent.
            var reqest = new
            {
                userID= userID,
                currentPage = currentPage,
                Content = parm.Content,
                Topic = parm.Topic,
                MessageType = parm.MessageType,
                ReadFlag = parm.ReadFlag,
                pageSize = pSize
            };


            string reqJson = JsonHelper.SerializeObject(reqest);

            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetMessageQueryUrl, reqJson);

            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("消息查询：Json转换异常.");
            }

            // The ?. turns a reply that deserializes to null into a null result instead of an
            // exception, so callers must handle a null MessageListData.
            var messageListData = JsonHelper.DeserializeJsonToObject<GetMessageListResponse>(responeData, isLowercaseFirstLetter: true);
            //设置数据值
            return messageListData?.data;
        }

        /// <summary>
        /// 删除指定消息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="ids">消息ID</param>
        public static bool DeleteMessage(string userID, string ids)
        {
            // ids is sent unchanged as one string under Id; nothing here splits, trims or
            // validates it.
            var reqest = new
            {
                Id = ids,
                UserId = userID,
            };


            string reqJson = JsonHelper.SerializeObject(reqest);

            // Unlike GetMessageList, this posts through HttpPostMessageString, and the reply is
            // read as a page-list model only to reach its RetCode.
            string responeData =
                HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.DeleteMessageByIdUrl, reqJson);

            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("消息查询：Json转换异常.");
            }

            var jsonModel = JsonHelper.DeserializeJsonToObject<PririBexPageListModel<MessageData>>
                            (responeData, true);

            return jsonModel.RetCode == "000";
        }

        /// <summary>
        /// 已读指定消息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="ids">消息ID</param>
        public static bool SetReadMessage(string userID, string ids)
        {
            var reqest = new
            {
                Id = ids,
                UserId = userID,
            };

            string reqJson = JsonHelper.SerializeObject(reqest);

            string responeData =
                HttpWebServerContext.HttpPostMessageString(PririBexRequestUrl.ReadMessageByIdUrl, reqJson);

            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("消息查询：Json转换异常.");
            }

            var jsonModel = JsonHelper
                            .DeserializeJsonToObject<PririBexPageListModel<MessageData>>(responeData, true);

            return jsonModel.RetCode == "000";
        }
    }
}
