/*
 * Turns a MessageData record into display strings for a message detail dialog and marks that
 * message as read when constructed. The topic is shortened by StringFormat, and the type and read
 * codes are mapped to labels. The close and minimize commands only set DialogResult and
 * WindowState.
 */
using System.Windows;
using DevExpress.Mvvm;
using LansaLin.Dal;
using LansaLin.Entities.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class MessageDetailViewModel : ViewModelBase
    {
        /// <summary>
        ///     1.构造函数
        /// </summary>
        /// <param name="model"></param>
        public MessageDetailViewModel(MessageData model)
        {
            // A null model leaves every display property at its default, and no message is marked
            // read.
            if (model != null)
            {
                // Topics longer than 20 characters are cut, so a 25-character topic shows its
                // first 20 characters followed by "...".
                Topic = StringFormat(model?.Topic,20);
                CreateTime = model?.CreateTime;
                Content = model?.Content;
                // The label is computed before SetReadMessage runs, so it shows the state before
                // opening. "0" means unread, and any other value, including null, means read.
                ReadFlag = model?.ReadFlag == "0" ? "未读" : "已读";
                // Constructing the view model has a data-layer side effect: the message is marked
                // as read.
                XHMessageDal.SetReadMessage(model.messageId);
                // Codes "1", "2" and "3" map to announcement, reminder and private message. Any
                // other code, including null, falls back to the same label as "1".
                switch (model?.MessageType)
                {
                    case "1":
                        MessageType = "公告";
                        break;
                    case "2":
                        MessageType = "提醒";
                        break;
                    case "3":
                        MessageType = "私信";
                        break;
                    default:
                        MessageType = "公告";
                        break;
                }
            }
        }

        /// <summary>
        /// 消息主题
        /// </summary>
        public string Topic
        {
            get { return GetProperty(() => Topic); }
            set { SetProperty(() => Topic, value); }
        }
        public string CreateTime
        {
            get { return GetProperty(() => CreateTime); }
            set { SetProperty(() => CreateTime, value); }
        }
        public string Content
        {
            get { return GetProperty(() => Content); }
            set { SetProperty(() => Content, value); }
        }
        public string ReadFlag
        {
            get { return GetProperty(() => ReadFlag); }
            set { SetProperty(() => ReadFlag, value); }
        }
        public string MessageType
        {
            get { return GetProperty(() => MessageType); }
            set { SetProperty(() => MessageType, value); }
        }
        /// <summary>
        /// 消息框窗体状态
        /// </summary>
        public WindowState WindowState
        {
            get { return GetProperty(() => WindowState); }
            set { SetProperty(() => WindowState, value); }
        }
        public bool? DialogResult
        {
            get { return GetProperty(() => DialogResult); }
            set { SetProperty(() => DialogResult, value); }
        }
        /// <summary>
        ///     1.关闭设置窗口
        /// </summary>
        private void CloseSettingWindow()
        {
            // Setting DialogResult to false is the only thing this does; closing depends on
            // whatever reacts to that property.
            DialogResult = false;
        }

        /// <summary>
        ///     2.最小化设置窗口
        /// </summary>
        private void MinimizeSettingWindow()
        {
            WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// 字符串处理
        /// </summary>
        /// <param name="value"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string StringFormat(object value, int parameter)
        {
            // Null gives an empty string. Text no longer than parameter is returned unchanged.
            // Otherwise the first parameter characters plus "..." are returned, so "ABCDEFG" with
            // 5 gives "ABCDE...". parameter must not be negative, or Substring throws.
            if (value != null)
            {
                string t = value.ToString();

                if (int.TryParse(parameter.ToString(), out int number))
                {
                    if (t.Length <= number)
                        return t;
                    else
                        return t.Substring(0, number) + "...";

                }
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        #region "Command"

        /// <summary>
        ///     1.设置Command
        /// </summary>
        private DelegateCommand _closeCmd;

        /// <summary>
        ///     2.Command
        /// </summary>
        private DelegateCommand _minimizeCmd;

        /// <summary>
        /// Each command is created on first access and cached in its backing field, so the same
        /// instance is returned every time.
        /// </summary>
        public DelegateCommand CloseCmd
        {
            get { return _closeCmd ?? (_closeCmd = new DelegateCommand(() => { CloseSettingWindow(); })); }
        }

        public DelegateCommand MinimizeCmd
        {
            get { return _minimizeCmd ?? (_minimizeCmd = new DelegateCommand(() => { MinimizeSettingWindow(); })); }
        }

        #endregion
    }
}
