using Hardcodet.Wpf.TaskbarNotification;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Entities.Entities;
using LansaLin.Global;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// Interaction logic for FancyBalloon.xaml
    /// </summary>
    public partial class FancyBalloon : UserControl
    {
        private bool isClosing;
        private MessageData messData;

        /// <summary>
        /// Gets or sets balloon message text.
        /// </summary>  
        public string BalloonText
        {
            get
            {
                return (string)this.GetValue(BalloonTextProperty);
            }
            set
            {
                this.SetValue(BalloonTextProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="BalloonText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BalloonTextProperty =
            DependencyProperty.Register("BalloonText", typeof(string), typeof(FancyBalloon),
            new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Initializes a new instance of the <see cref="FancyBalloon"/> class.
        /// </summary>
        public FancyBalloon(UIElement element)
        {                      
            InitializeComponent();
            // Registering the closing handler lets this control hold the popup open and play its
            // own fade-out instead of vanishing at once.
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);

            this.MessageGrid.Children.Add(element);          
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FancyBalloon"/> class.
        /// </summary>
        public FancyBalloon(UIElement element, UIElement elementOther, MessageData messagedata = null)
        {
            InitializeComponent();
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);
            if (messagedata != null)
            {
                // With no message data the extra button still opens nothing: OnBalloonOpenDialog
                // returns without action while messData is null.
                this.messData = messagedata;
            }
            // Only a Button as the second element gets the shared style and the click that opens a
            // dialog; any other element is added as-is with no behaviour.
            Button otherButton = elementOther as Button;
            if (otherButton != null)
            {
                otherButton.Style = this.Resources["ButtonStyle"] as Style;
                otherButton.Click += OnBalloonOpenDialog;
            }
            this.MessageGrid.Children.Add(element);
            if (elementOther != null)
            {
                this.MessageGrid.Children.Add(elementOther);
            }          
        }

        /// <summary>
        /// By subscribing to the <see cref="TaskbarIcon.BalloonClosingEvent"/>
        /// and setting the "Handled" property to true, we suppress the popup
        /// from being closed in order to display the custom fade-out animation.
        /// </summary>
        private void OnBalloonClosing(object sender, RoutedEventArgs e)
        {
            // Marking the event handled keeps the popup open; the fade-out animation in XAML then
            // closes it in OnFadeOutCompleted.
            e.Handled = true; //suppresses the popup from being closed immediately
            // Once closing has started, hovering no longer resets the close timer, so the fade-out
            // cannot be interrupted.
            this.isClosing = true;
        }

        /// <summary>
        /// 打开消息详情或修改密码窗口
        /// </summary>
        private void OnBalloonOpenDialog(object sender, RoutedEventArgs e)
        {
            if (messData != null)
            {
                // Message type is compared as the string form of the enum's integer value, so a
                // password-change reminder opens the password dialog and returns; every other type
                // opens the message detail.
                if (messData.MessageType == ((int)MessageType.修改密码提醒).ToString())
                {
                    PasswordSettingView _passwordsetting = new PasswordSettingView();
                    // Both dialogs are owned by the main window and shown modally, so the main
                    // window is blocked until they close.
                    _passwordsetting.Owner = Application.Current.MainWindow;
                    _passwordsetting.ShowDialog();
                    return;
                }
                MessageDetail _messageDetail = new MessageDetail();
                _messageDetail.DataContext = new MessageDetailViewModel(messData);
                _messageDetail.Owner = Application.Current.MainWindow;
                _messageDetail.ShowDialog();
            }
        }
        /// <summary>
        /// 关闭通知窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //User clicked the "close" path. Let's close the balloon popup.
            // A balloon shown through the notification service has no taskbar icon.
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
            taskbarIcon?.CloseBalloon();
        }

        /// <summary>
        /// If the user hovers over the balloon, we want to ensure that it
        /// doesn't fade out. So we just reset the timer used by the taskbar icon.
        /// </summary>
        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.isClosing)
            {
                return;
            }

            //reset the timer for the TaskbarIcon's BalloonClosing event
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
            taskbarIcon?.ResetBalloonCloseTimer();
        }

        /// <summary>
        /// Closes the popup once the fade-out animation completed.
        /// The animation was triggered in XAML through the TaskbarIcon's
        /// BalloonClosing event.
        /// </summary>
        private void OnFadeOutCompleted(object sender, EventArgs e)
        {
            // The balloon is expected to sit directly inside a Popup; the cast throws if it is
            // hosted any other way.
            Popup pp = (Popup)this.Parent;
            pp.IsOpen = false;

            //for good measure, we're explicitly marking the tray icon for disposal now
            //that the balloon has been disposed
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
            // The tray icon is disposed only once and only if it is still present, since the
            // balloon may already have been detached from it.
            if (taskbarIcon != null && !taskbarIcon.IsDisposed)
            {
                taskbarIcon.Dispose();
            }
        }
    }
}
