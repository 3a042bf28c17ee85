namespace LansaLin.Global
{
    /// <summary>
    /// The types of the user's system messages that the client treats apart; MessageData.MessageType
    /// holds the number as text.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// A reminder to change the password: the balloon opens the password dialog. 1 to 3 are
        /// 公告, 提醒 and 私信, which open the message detail.
        /// </summary>
        修改密码提醒 = 4
    }
}
