using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.IModule;
using LansaLin.Service;
using LansaLin.Service.ServerContext;
using LansaLin.Tools;

namespace ControlsExample
{
    /// <summary>
    /// Logs in through the service, sets the current user, and then shows the PTZ panel, the
    /// patrol-group tree and the TV-wall plan tree.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Guards the plan tree's list, which the tree view model fills on a worker thread.
        /// </summary>
        private readonly object _planTreeLock = new object();

        public MainWindow()
        {
            InitializeComponent();
            // The services the view models ask for, as a host registers them.
            ServiceContainer.Default.RegisterService(new LansaLin.BaseControlLibrary.Helper.MessageService());
            ServiceContainer.Default.RegisterService(new FolderBrowserDialogService());
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var user = UserInfoServerContext.UserLogin(JsonHelper.SerializeObject(new { LoginName = txtLoginName.Text, Password = pbPassword.Password }));
                XHBase.CurrentUser = user;
                var error = ConfigServerContext.GetConfig(user.Id);
                if (error != null)
                {
                    txtStatus.Text = error;
                    return;
                }
                txtStatus.Text = "已登录：" + user.Nickname;
                btnLogin.IsEnabled = false;
                ShowControls();
            }
            catch (Exception ex)
            {
                txtStatus.Text = "登录失败：" + ex.Message;
            }
        }

        /// <summary>
        /// The views read the current user when they are made, so they are made after login.
        /// </summary>
        private void ShowControls()
        {
            ptzHost.Content = new PtzControlView();
            cmbCamera.ItemsSource = ChannelServerContext.SearchChannelByName(JsonHelper.SerializeObject(new { Keyword = "", PageNo = 1 }));
            tabPatrol.Content = new PatrolGroupTree();
            var planTreeViewModel = new MatrixPlanTreeViewModel();
            BindingOperations.EnableCollectionSynchronization(planTreeViewModel.PlanTreeItems, _planTreeLock);
            planTree.ItemsSource = PlanTreeChildrenConverter.ChildrenOf(planTreeViewModel, null);
            tabs.IsEnabled = true;
        }

        /// <summary>
        /// Hands the PTZ panel the chosen camera as a host does when a video is chosen: the camera
        /// is authorised, PTZ control is allowed, then the channel changes.
        /// </summary>
        private void cmbCamera_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Messenger.Default.Send(true, MessengerTokenEnum.Authorized);
            Messenger.Default.Send(true, MessengerTokenEnum.FuncAuthorityPTZCtrl);
            Messenger.Default.Send(cmbCamera.SelectedItem as Channelinfo, MessengerTokenEnum.ChangeChannel);
        }
    }
}
