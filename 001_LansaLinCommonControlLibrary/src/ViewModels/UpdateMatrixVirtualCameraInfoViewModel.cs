/*
 * Lets the user rename a matrix virtual camera node. The editable CameraTargetName starts as a
 * copy of the node's Name, and every edit recomputes EnableSetButton, which gates both commands.
 * Saving sends the node Id and the new name to XHChannelInfoDal. Only after the server reports
 * success is the name written back into the node, which makes the edit and the node equal again
 * and disables the buttons. Reset discards edits by re-reading the node.
 */
using System;
using System.Text;
using System.Threading;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.Entities.Entities;
using LansaLin.Service;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Models.Entities;
using Timer = System.Threading.Timer;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class UpdateMatrixVirtualCameraInfoViewModel : ViewModelBase
    {
        #region 成员

        /// <summary>
        /// Invoked after a successful save, once the new name has already been written into
        /// VirtualCameraInfo.
        /// </summary>
        public Action SaveSucceedAction;                      // 保存成功后的动作
        /// <summary>
        /// The limit is in bytes under Encoding.Default, not in characters; see CheckAllowSet.
        /// </summary>
        private readonly int MaxCameraNameLength = 64;          // 最大镜头名称长度

        #endregion
        #region 绑定属性

        public PlanSettingTreeItemModel VirtualCameraInfo
        {
            get { return GetProperty(() => VirtualCameraInfo); }
            private set { SetProperty(() => VirtualCameraInfo, value); }
        }

        // 镜头名称
        public string CameraTargetName
        {
            get { return GetProperty(() => CameraTargetName); }
            // Each change recomputes EnableSetButton, so the buttons are enabled only while the
            // text differs from the node's name.
            set { SetProperty(() => CameraTargetName, value, OnCameraTargetNameChanged); }
        }

        private void OnCameraTargetNameChanged()
        {
            UpdateButtonEnable();
        }

        public bool EnableSetButton
        {
            get { return GetProperty(() => EnableSetButton); }
            set { SetProperty(() => EnableSetButton, value); }
        }

        #endregion

        #region 命令

        #region 保存属性

        public DelegateCommand CmdSaveToServer
        {
            get
            {
                return _cmdSaveToServer ?? (_cmdSaveToServer =
                    new DelegateCommand(() =>
                        {
                            SaveToServer();
                            // Recomputed after the save. On success WriteData has made the names
                            // equal, so the buttons disable; otherwise the flag follows whatever
                            // name is left in the box.
                            UpdateButtonEnable();
                        },
                        () =>
                        {
                            return EnableSetButton;
                        }));
            }
        }

        private DelegateCommand _cmdSaveToServer;

        #endregion

        #region 属性恢复默认值

        public DelegateCommand CmdReset
        {
            get
            {
                // Reset copies the node's stored name back over the edit, which through
                // OnCameraTargetNameChanged disables both commands again.
                return _cmdReset ?? (_cmdReset = 
                    new DelegateCommand(() => { ReadData(VirtualCameraInfo); }, 
                    () =>  { return EnableSetButton; }));
            }
        }

        private DelegateCommand _cmdReset;

        #endregion

        #endregion

        #region 构造函数

        public UpdateMatrixVirtualCameraInfoViewModel(PlanSettingTreeItemModel virtualCameraInfo)
        {
            VirtualCameraInfo = virtualCameraInfo;
            // The initial read makes the edit equal to the node, so EnableSetButton starts false.
            ReadData(VirtualCameraInfo);
        }

        #endregion

        #region 属性读写
        // 从数据对象中读取
        private void ReadData(PlanSettingTreeItemModel virtualCameraInfo)
        {
            // A null node yields a null name.
            CameraTargetName = virtualCameraInfo?.Name;
        }
        // 写入到数据对象中
        private void WriteData(PlanSettingTreeItemModel virtualCameraInfo)
        {
            if (virtualCameraInfo == null)
                return;

            virtualCameraInfo.Name = CameraTargetName;
        }

        #endregion

        #region 从服务器读取和保存到服务器
        
        // 保存
        private bool SaveToServer() 
        {   
            LogHelper.Logger.Debug("用户" + XHBase.CurrentUser.Loginname + "开始修改虚拟镜头属性...");

            // If nothing changed, or there is no node, this counts as success without any server
            // call.
            if (!CheckNeedSet())
            {
                LogHelper.Logger.Debug("修改虚拟镜头属性完毕，但没有虚拟镜头属性被修改");
                return true;
            }

            // A validation failure returns false before any server call and leaves the node
            // unchanged.
            if (!CheckAllowSet()) 
            {
                LogHelper.Logger.Error("修改虚拟镜头属性失败!");
                return false;
            }
            bool resutl = false;
            try
            {
                // VirtualCameraInfo is non-null here because CheckNeedSet has already returned
                // true.
                var matrixVirtualCamera = new MatrixVirtualCameraModel()
                {
                    virCameraid = VirtualCameraInfo.Id,
                    virName = CameraTargetName
                };
                resutl = XHChannelInfoDal.UpdateMatrixVirtualCameraInfo(matrixVirtualCamera);
            }
            catch (Exception ex)
            {
                // An exception is reported like a failed update and skips WriteData, so the node
                // keeps its old name.
                LogHelper.Logger.Debug("修改虚拟镜头属性异常！", ex);
                XHNotifyIcon.ShowFancyBalloon("修改虚拟镜头属性失败!", "提示");
                return false;
            }

            if (resutl)
            {
                LogHelper.Logger.Debug("修改虚拟镜头属性成功");
                // The write-back happens only on success and before SaveSucceedAction, so the
                // callback sees the new name.
                WriteData(VirtualCameraInfo);
                XHNotifyIcon.ShowFancyBalloon("修改虚拟镜头属性成功", "提示");
                SaveSucceedAction?.Invoke();
            }
            else
            {
                LogHelper.Logger.Debug("修改虚拟镜头属性失败！");
                XHNotifyIcon.ShowFancyBalloon("修改虚拟镜头属性失败!", "提示");
            }
            return resutl;
        }

        private bool CheckAllowSet()
        {
            // CheckAuthority returns true, so this branch is not taken.
            if (!CheckAuthority())
            {
                LogHelper.Logger.Error("没有修改虚拟镜头属性的权限或权限校验失败");
                XHNotifyIcon.ShowFancyBalloon("没有修改虚拟镜头属性的权限或权限校验失败", "提示");
                return false;
            }
            // Whitespace-only names count as empty.
            if (string.IsNullOrWhiteSpace(CameraTargetName))
            {
                LogHelper.Logger.Error("修改虚拟镜头属性时镜头名称不能为空");
                XHNotifyIcon.ShowFancyBalloon("虚拟镜头名称不能为空!", "提示");
                // Restoring the node's name also recomputes EnableSetButton, which becomes false.
                CameraTargetName = VirtualCameraInfo?.Name;
                return false;
            }

            // This counts bytes in the default encoding, so multi-byte characters use more of the
            // 64-byte limit. With 2 bytes per character, 32 characters (64 bytes) pass and 33 (66
            // bytes) fail.
            if (Encoding.Default.GetByteCount(CameraTargetName) > MaxCameraNameLength)
            {
                LogHelper.Logger.Error($"虚拟镜头名称的字符长度超过允许的最大长度:{MaxCameraNameLength}");
                XHNotifyIcon.ShowFancyBalloon($"虚拟镜头名称的字符长度超过允许的最大长度:{MaxCameraNameLength}", "提示");
                return false;
            }
            return true;
        }

        // 检测是否需要修改
        private bool CheckNeedSet()
        {
            // With no node there is nothing to save, so the button stays disabled and SaveToServer
            // returns early.
            if (VirtualCameraInfo == null)
            {
                LogHelper.Logger.Error("虚拟镜头对象为空");
                return false;
            }
            // Null and empty names compare equal, so clearing a null name does not count as a
            // change.
            if ((CameraTargetName ?? "") !=
                (VirtualCameraInfo?.Name ?? ""))
                return true;
            return false;
        }

        // 操作权限校验
        private bool CheckAuthority()
        {
            // Returns true without performing any check.
            return true;
        }

        //     刷新按钮状态
        private void UpdateButtonEnable()
        {
            // The CanExecute lambdas of both commands read this flag, so this is the one place
            // that gates save and reset.
            EnableSetButton = CheckNeedSet();
        }

        #endregion
    }
}
