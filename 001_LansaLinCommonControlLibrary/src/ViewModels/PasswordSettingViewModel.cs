/*
 * Runs a change-password dialog. At runtime the user name is read from the registry and decrypted.
 * SetPasswordCmd checks the inputs locally, fetches a password-policy pattern from the server,
 * tests the new password against it, and asks the data layer to change it. On success it writes a
 * registry value, clears the fields, closes the dialog, shows a notice and, when IsShutdown is
 * set, ends the application. Every failure along the way is reported as a balloon message.
 */
using System;
using System.Windows;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.Dal;
using LansaLin.Entities;
using LansaLin.Service;
using LansaLin.Tools;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class PasswordSettingViewModel : ViewModelBase
    {
        /// <summary>
        /// log4net logger named after this class; it records the start and result of each change
        /// attempt.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 设置密码的Command
        /// </summary>
        private DelegateCommand _setPasswordCmd;
        /// <summary>
        /// 用于关闭密码修改界面Command
        /// </summary>
        private DelegateCommand _closeCmd;

        /// <summary>
        /// 用于最小化修改界面的Command
        /// </summary>
        private DelegateCommand _minimizeCmd;

        /// <summary>
        /// 用户名
        /// </summary>
        public String UserName
        {
            get { return GetProperty(() => UserName); }
            set { SetProperty(() => UserName, value); }
        }

        /// <summary>
        /// 旧密码
        /// </summary>
        public String OldPassword
        {
            get { return GetProperty(() => OldPassword); }
            set { SetProperty(() => OldPassword, value); }
        }

        /// <summary>
        /// 是否显示旧密码文字
        /// </summary>
        public Boolean IsShowOldPasswordString
        {
            get { return GetProperty(() => IsShowOldPasswordString); }
            set { SetProperty(() => IsShowOldPasswordString, value); }
        }

        /// <summary>
        /// 新密码
        /// </summary>
        public String NewPassword
        {
            get { return GetProperty(() => NewPassword); }
            set { SetProperty(() => NewPassword, value); }
        }

        /// <summary>
        /// 是否显示新密码文字
        /// </summary>
        public Boolean IsShowNewPasswordString
        {
            get { return GetProperty(() => IsShowNewPasswordString); }
            set { SetProperty(() => IsShowNewPasswordString, value); }
        }

        /// <summary>
        /// 新密码确认
        /// </summary>
        public String NewPasswordConfirmed
        {
            get { return GetProperty(() => NewPasswordConfirmed); }
            set { SetProperty(() => NewPasswordConfirmed, value); }
        }

        /// <summary>
        /// 气泡提示的文字
        /// </summary>
        public String PopUpString
        {
            get { return GetProperty(() => PopUpString); }
            set { SetProperty(() => PopUpString, value); }
        }

        /// <summary>
        /// 气泡提示是否开启
        /// </summary>
        public Boolean IsPopUpOpen
        {
            get { return GetProperty(() => IsPopUpOpen); }
            set { SetProperty(() => IsPopUpOpen, value); }
        }

        /// <summary>
        /// 修改密码修改完成后是否结束客户端
        /// </summary>
        public Boolean IsShutdown { get; set; } = true;

        /// <summary>
        /// 窗体状态
        /// </summary>
        public System.Windows.WindowState WindowState
        {
            get { return GetProperty(() => WindowState); }
            set { SetProperty(() => WindowState, value); }
        }

        /// <summary>
        ///  对话框结果
        /// </summary>
        public bool? DialogResult
        {
            get { return GetProperty(() => DialogResult); }
            set { SetProperty(() => DialogResult, value); }
        }

        #region Command

        public DelegateCommand SetPasswordCmd
        {
            get
            {
                return _setPasswordCmd ?? (_setPasswordCmd = new DelegateCommand(() =>
                {
                    String errorTip = "";
                    // Checks run cheapest first: local input rules, then the server policy fetch,
                    // then the pattern match. Only after all three pass is the password changed.
                    if (this.CheckInputs(ref errorTip) == false)
                    {
                        this.PopUpInvalidTip(errorTip);
                        return;
                    }
                    var passwordModel = UserInfoServerContext.GetPasswordRegex<PasswordRegexModel>();
                    // A null policy means nothing came back from the server; this is reported as a
                    // connection failure and the change is not attempted.
                    if (passwordModel == null)
                    {
                        this.PopUpInvalidTip("服务器链接失败！");
                        return;
                    }
                    if (this.RegexMatch(passwordModel.propertiesvalue, this.NewPassword) == false)
                    {
                        this.PopUpInvalidTip("密码强度验证失败！密码长度8-16个字符,必须包含字母、数字、符号中至少两种！");
                        return;
                    }

                    Log.Debug("(" + this.UserName + ")" + "开始修改用户密码");
                    try
                    {
                        // If this throws, the registry write, field clearing and closing below are
                        // skipped. The dialog stays open with the user's input intact, and the
                        // error text is shown.
                        this.SetPassword();
                        // Writes an encrypted value under Password in the same registry key and
                        // with the same key string that OnInitializeInRuntime uses to read
                        // UserName.
                        RegistryHelper.SetRegistryData("SOFTWARE\\LansaLin", "Password", AESHelper.AESEncrypt("", "12345678901234567890123456789012"));
                        // The chained assignment clears all three password fields in one
                        // statement.
                        this.OldPassword = this.NewPassword = this.NewPasswordConfirmed = "";
                        this.CloseSettingWindow();
                        string tip = "密码修改成功!请重新登录";
                        Log.Debug("(" + this.UserName + ")" + tip);
                        XHNotifyIcon.ShowFancyBalloon(tip, "提示");
                        if (this.IsShutdown)
                        {
                            // Ends the application with exit code -10 once the notice has been
                            // issued.
                            Application.Current.Shutdown(-10);
                        }
                    }
                    catch (Exception e)
                    {
                        string tip = "密码修改失败!失败原因：" + e.Message;
                        Log.Debug("(" + this.UserName + ")" + tip);
                        XHNotifyIcon.ShowFancyBalloon(tip, "提示");
                    }
                }));
            }
        }

        /// <summary>
        ///  关闭Command
        /// </summary>
        public DelegateCommand CloseCmd
        {
            get
            {
                return _closeCmd ?? (_closeCmd = new DelegateCommand(() =>
                {
                    this.CloseSettingWindow();
                }));
            }
        }

        /// <summary>
        /// 最小化Command
        /// </summary>
        public DelegateCommand MinimizeCmd
        {
            get
            {
                return _minimizeCmd ?? (_minimizeCmd = new DelegateCommand(() =>
                {
                    this.MinimizeSettingWindow();
                }));
            }
        }
        #endregion

        #region method

        /// <summary>
        /// 校验输入是否有效
        /// </summary>
        /// <returns></returns>
        private bool CheckInputs(ref String errorTip)
        {
            // The first failing rule wins, and errorTip is written only on failure.
            if (String.IsNullOrEmpty(this.OldPassword))
            {
                errorTip = "旧密码不能为空";
                return false;
            }
            if (String.IsNullOrEmpty(this.NewPassword))
            {
                errorTip = "新密码不能为空";
                return false;
            }
            if (this.NewPassword != this.NewPasswordConfirmed)
            {
                errorTip = "新密码两次输入不一致";
                return false;
            }
            // Because the previous check already made NewPassword equal NewPasswordConfirmed, this
            // is the same as comparing the old password with the new one.
            if (this.OldPassword == this.NewPasswordConfirmed)
            {
                errorTip = "旧密码与新密码相同，请重新输入新密码";
                return false;
            }
            return true;
        }


        /// <summary>
        /// 根据错误TIP弹出气泡
        /// </summary>
        /// <param name="tipMessage"></param>
        private void PopUpInvalidTip(String tipMessage)
        {
            XHNotifyIcon.ShowFancyBalloon(tipMessage, "提示");
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        private void SetPassword()
        {
            XHUserDal.ModifyUserPassword(this.UserName, this.OldPassword, this.NewPassword);
        }

        /// <summary>
        ///  关闭设置窗口
        /// </summary>
        private void CloseSettingWindow()
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 最小化窗体
        /// </summary>
        private void MinimizeSettingWindow()
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// 正则表达式方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool RegexMatch(string key, string value)
        {
            // The pattern is built from server text on each call. Match succeeds if any substring
            // matches, so length or character rules apply to the whole password only if the
            // pattern itself is anchored.
            var reg = new System.Text.RegularExpressions.Regex(key);
            return reg.Match(value).Success;
        }

        #endregion

        #region initialize

        /// <summary>
        /// 设计器视图加载
        /// </summary>
        protected override void OnInitializeInDesignMode()
        {
            // Supplies sample values for the designer only.
            base.OnInitializeInDesignMode();
            this.UserName = "Test";
            this.OldPassword = "123456";
        }

        /// <summary>
        /// 运行时界面加载
        /// </summary>
        protected override void OnInitializeInRuntime()
        {
            base.OnInitializeInRuntime();
            this.UserName = AESHelper.AESDecrypt(RegistryHelper.GetRegistryData("SOFTWARE\\LansaLin", "UserName"), "12345678901234567890123456789012");
        }

        #endregion
    }
}
