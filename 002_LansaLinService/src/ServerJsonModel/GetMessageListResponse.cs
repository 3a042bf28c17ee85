/*
 * Holds shapes for JSON message-list replies. GetMessageListResponse wraps a status code and text
 * around MessageListData, which carries one page of MessageData items plus int paging counters.
 * MessageManage holds a single message record.
 */
using System.Collections.Generic;
using LansaLin.Entities.Entities;

namespace LansaLin.Service.ServerJsonModel
{
    public class GetMessageListResponse
    {
        public string mes { get; set; }
        public string retCode { get; set; }

        public MessageListData data { get; set; }
        
    }
    public class MessageListData
    {
        public int total { get; set; }
        public List<MessageData> list { get; set; }
        public int pageNum { get; set; }
        public int pageSize { get; set; }
        public int pages { get; set; }
        public int size { get; set; }
    }


    /// <summary>
    /// Every field here is a string, including the seconds, time and flag values, so any
    /// arithmetic, date comparison or flag test must parse the text first.
    /// </summary>
    public class MessageManage
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 消息编号
        /// </summary>
        public string messageId { get; set; }
        /// <summary>
        /// 消息主题
        /// </summary>
        public string topic { get; set; }
        /// <summary>
        /// 消息内容摘要
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 停留时间（自动消失的情况下有效）
        /// </summary>
        public string staySeconds { get; set; }
        /// <summary>
        /// 过期时间（排序的时候有效）
        /// </summary>
        public string expireTime { get; set; }
        /// <summary>
        /// 阅读标志（为空或者 0 认为未读，非空且值为1的是认为已读）
        /// </summary>
        public string readFlag { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string createtime { get; set; }
    }
}
