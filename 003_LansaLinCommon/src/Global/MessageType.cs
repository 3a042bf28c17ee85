namespace LansaLin.Global
{
    /// <summary>
    /// The types of the user's system messages that the client treats apart; MessageData.MessageType
    /// holds the number as text.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// A reminder to change the password: the balloon opens the password dialog.
        /// </summary>
        修改密码提醒 = 1
    }
}
