/*
 * Shows transient desktop notifications in the bottom right through a DevExpress
 * NotificationService, with content built from text blocks, hyperlinks or a login view wrapped in
 * a FancyBalloon. Most public entry points marshal to the UI dispatcher with BeginInvoke. They
 * then pass through the FancyBalloon overloads, which set the balloon's caption and choose a
 * style, to ShowCustomBalloon. Hyperlink handlers read a file path from the link's Tag to launch
 * the file or open its folder, or they send messenger commands to switch to the alarm module.
 * ShowReConnectBalloon instead uses a tray TaskbarIcon that is disposed when its balloon closes.
 */
using System;
using System.Windows;
using Hardcodet.Wpf.TaskbarNotification;
using System.Windows.Controls.Primitives;
using LansaLin.CommonControlLibrary.ViewModels;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using System.Windows.Controls;
using System.Windows.Documents;
using LansaLin.CommonControlLibrary.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using System.IO;
using LansaLin.Commons;
using LansaLin.IModule;
using LansaLin.Entities.Entities;

namespace LansaLin.CommonControlLibrary
{
    public class XHNotifyIcon
    {
        /// <summary>
        /// These resolve in the static initializer, so Application.Current must exist and hold
        /// these keys before any member is used. A missing key makes FindResource throw, which
        /// surfaces as a type initialization failure.
        /// </summary>
        private static readonly Style LoginStyle = Application.Current.FindResource("XHLoginNotificationStyle") as Style;
        private static readonly Style DownLoadStyle = Application.Current.FindResource("XHDownLoadNotificationStyle") as Style;
        private static readonly Style ExceptionStyle = Application.Current.FindResource("XHExceptionNotificationStyle") as Style;
        private static readonly Style InfoStyle = Application.Current.FindResource("XHInfoNotificationStyle") as Style;

        public static void ShowFancyBalloon()
        {
            // Unlike the text overloads, this does not go through the dispatcher, so the login
            // view is created on the caller's thread. It uses the login style and a 3000 ms
            // timeout.
            ShowFancyBalloon(new FancyBalloon(new LastLoginInfoView()) { Width = 229, Height = 168 }, LoginStyle, "提示", 3000);
        }

        public static void ShowFancyBalloon(string text, string notifyText = "提示")
        {
            // BeginInvoke queues the work, so this returns before the balloon is built, and any
            // exception is raised on the UI thread, not to the caller.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                ShowFancyBalloon(new FancyBalloon(new TextBlock()
                {
                    Text = text,
                    Margin = new Thickness(10),
                    TextWrapping = TextWrapping.Wrap,
                    TextTrimming = TextTrimming.WordEllipsis,
                    ToolTip = text,
                }), notifyText, 3000);
            }));

        }
        public static void ShowXpushMessage(string text, MessageData MessageModel, string NotifyMessage, int StayTime = 3000, string notifyText = "提示")
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The balloon gets the message text, a bottom-right button labelled NotifyMessage,
                // and MessageModel. StayTime becomes the notification duration in milliseconds.
                ShowFancyBalloon(new FancyBalloon(new TextBlock
                {
                    Text = text,
                    Margin = new Thickness(10),
                    TextWrapping = TextWrapping.Wrap,
                    TextTrimming = TextTrimming.WordEllipsis,
                    ToolTip = text,
                },new Button
                {
                    Content = NotifyMessage,
                    BorderThickness = new Thickness(0),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new System.Windows.Thickness(0, 0, 5, 10)
                }, MessageModel),notifyText, StayTime);
            }));

        }

        public static void ShowLingkFancyBalloon(string picFullPath, string text = "抓图成功：", string linkText = "打开文件所在文件夹")
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The text argument is also used as the caption, so the same prefix appears as the
                // header and as the first line of the body.
                ShowFancyBalloon(new FancyBalloon(GetTextBlocklink(picFullPath, text, linkText)), text, 3000);
            }));
        }


        public static void ShowFancyBalloon(FancyBalloon balloon, string notifyText = "提示", int timeout = 3000)
        {
            // Defaults to the info style when the caller gives no style.
            ShowFancyBalloon(balloon, InfoStyle, notifyText, timeout);
        }

        public static void ShowFancyBalloon(FancyBalloon balloon, Style notificationStyle, string notifyText = "提示", int timeout = 3000)
        {
            // The caption is set before the balloon is passed to the notification service.
            balloon.BalloonText = notifyText;
            ShowCustomBalloon(balloon, notificationStyle, timeout);
        }

        public static void ShowCustomBalloon(UIElement element, Style notificationStyle, int timeout = 3000)
        {
            // Each call builds its own view model and NotificationService, configured with the
            // given style, the shared template resource, a bottom-right position and the timeout.
            CustomNotificationViewModel customNotificationViewModel = ViewModelSource.Create(() => new CustomNotificationViewModel());
            customNotificationViewModel.Caption = "系统提示";
            customNotificationViewModel.Content = element;
            // For example, the alarm popup's timeout of 10000 becomes a 10-second TimeSpan.
            var CustomNotificationDuration = TimeSpan.FromMilliseconds(timeout);
            NotificationService notificationService = new NotificationService
            {
                ApplicationId = "LansaLin",
                CustomNotificationDuration = CustomNotificationDuration,
                CustomNotificationPosition = NotificationPosition.BottomRight,
                CustomNotificationVisibleMaxCount = 3,
                CustomNotificationTemplate = Application.Current.FindResource("XHCustomNotificationTemplate") as DataTemplate,
                CustomNotificationStyle = notificationStyle,
            };
            // The task from ShowAsync is not awaited, so the call returns while the notification
            // is still being shown.
            notificationService.CreateCustomNotification(customNotificationViewModel).ShowAsync();
        }

        private static void CustomBalloon_Closed(object sender, EventArgs e)
        {
            // Finds the TaskbarIcon that owns the closed popup and disposes it, unless none is
            // found or it is already disposed. This removes the temporary tray icon made in
            // ShowReConnectBalloon.
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(sender as Popup);
            if (taskbarIcon != null && !taskbarIcon.IsDisposed)
            {
                taskbarIcon.Dispose();
            }
        }

        public static void ShowReConnectBalloon()
        {
            // A new tray icon is created on every call and is released only through
            // CustomBalloon_Closed.
            TaskbarIcon taskbar = new TaskbarIcon();
            taskbar.ToolTipText = "系统提示";
            FancyBalloon balloon = new FancyBalloon(new TextBlock()
            {
                Text = "正在重新连接信令。。。"
            });
            taskbar.ShowCustomBalloon(balloon, PopupAnimation.Slide);
            // The Closed handler is attached only when CustomBalloon is set after showing.
            if (taskbar.CustomBalloon != null)
            {
                taskbar.CustomBalloon.Closed += CustomBalloon_Closed;
            }

        }

        //增加超链接
        public static TextBlock GetTextBlocklink(string picFullPath, string text = "抓图成功：", string linkText = "打开文件所在文件夹")
        {
            // The body has a caption line, then a link showing the file name that launches the
            // file through link_Click, then a second link labelled linkText that goes to the
            // folder through Link_Click.
            TextBlock blk = new TextBlock
            {
                Inlines = { new Run(text), new LineBreak() }
            };

            Hyperlink link = new Hyperlink();

            // Tag carries the full path so the click handler can read it back.
            link.Tag = picFullPath;
            link.Click += link_Click;
            link.Inlines.Add(new TextBlock
            {
                Text = Path.GetFileName(picFullPath),
                TextTrimming = TextTrimming.WordEllipsis,
                TextWrapping = TextWrapping.Wrap,
            });
            blk.Inlines.Add(link);
            blk.Inlines.Add(new LineBreak());

            link = new Hyperlink();
            string path = Path.GetDirectoryName(picFullPath);
            // This Tag also holds the full file path, not the directory. Link_Click passes it as
            // both arguments of FolderHelper.OpenFolderAndSelectFile.
            link.Tag = picFullPath;
            link.Click += Link_Click;
            link.Inlines.Add(new Run(linkText));
            blk.Inlines.Add(link);
            blk.ToolTip = blk.Text;
            blk.TextTrimming = TextTrimming.WordEllipsis;
            blk.TextWrapping = TextWrapping.Wrap;
            return blk;
        }

        /// <summary>
        /// 综合告警弹窗
        /// </summary>
        public static void ShowXhAlarmVideoFancyBalloon(string picFullPath, string text = "告警信息：")
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Alarm popups stay 10000 ms instead of the 3000 ms default, and reuse text as the
                // caption.
                ShowFancyBalloon(new FancyBalloon(GetXhAlarmVideoBlocklink(picFullPath, text)), text, 10000);
            }));
        }

        /// <summary>
        /// 综合告警弹窗
        /// </summary>
        public static TextBlock GetXhAlarmVideoBlocklink(string picFullPath, string text = "告警信息：")
        {
            // Unlike GetTextBlocklink, the link shows the whole picFullPath string, and clicking
            // it switches modules instead of opening a file.
            TextBlock blk = new TextBlock
            {
                Inlines = { new Run(text), new LineBreak() }
            };

            Hyperlink link = new Hyperlink();
            link.Tag = picFullPath;
            link.Click += linkToModuls_Click;
            link.Inlines.Add(new TextBlock
            {
                Text = picFullPath,
                TextTrimming = TextTrimming.WordEllipsis,
                TextWrapping = TextWrapping.Wrap,
            });
            blk.Inlines.Add(link);
            return blk;
        }

        public static void Link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The Tag is the path set in GetTextBlocklink. Any failure, including a null Tag,
                // is only logged.
                string folder = ((Hyperlink)sender).Tag.ToString();
                BaseControlLibrary.Helper.FolderHelper.OpenFolderAndSelectFile(folder, folder, true);

            }
            catch (Exception ex)
            {
                LansaLin.Commons.LogHelper.Logger.Error("打开抓拍文件夹失败。", ex);
            }
        }

        public static void link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts the Tag path as a process with the argument string "set_top on". Failures
                // are logged and also shown to the user in a new balloon.
                System.Diagnostics.Process.Start(((Hyperlink)sender).Tag.ToString(), "set_top on");
            }
            catch (Exception ex)
            {
                LansaLin.Commons.LogHelper.Logger.Error(ex);
                // This error balloon goes through the dispatcher, so it is queued rather than
                // shown inside the click handler.
                ShowFancyBalloon(ex.Message, "提示");
            }
        }

        public static void linkToModuls_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sends the alarm-module type under the main-window-clear token first, then true
                // under the show-selected-module token. Receivers of those tokens therefore run in
                // that order.
                Messenger.Default.Send(ModulePluginType.XHAllAlarmModule, MessengerTokenEnum.MainWindowClearCommand);
                Messenger.Default.Send(true, MessengerTokenEnum.ShowSelectedModuleCommand);
            }
            catch (Exception ex)
            {
                LansaLin.Commons.LogHelper.Logger.Error(ex);
                ShowFancyBalloon(ex.Message, "提示");
            }
        }
    }
}
