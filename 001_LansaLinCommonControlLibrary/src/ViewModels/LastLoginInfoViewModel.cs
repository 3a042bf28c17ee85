/*
 * Loads the current user's last login details once, at construction, and exposes them as display
 * strings: the IP, the time formatted as year-month-day with a 24-hour clock, and the last online
 * duration.
 */
using DevExpress.Mvvm;
using System;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class LastLoginInfoViewModel: ViewModelBase
    {
        public string LastLoginIp
        {
            get { return GetProperty(() => LastLoginIp); }
            set { SetProperty(() => LastLoginIp, value); }
        } 
        public string LastLoginTime
        {
            get { return GetProperty(() => LastLoginTime); }
            set { SetProperty(() => LastLoginTime, value); }
        }
        public string LastOnlineSeconds
        {
            get { return GetProperty(() => LastOnlineSeconds); }
            set { SetProperty(() => LastOnlineSeconds, value); }
        }
        public LastLoginInfoViewModel()
        {
            GetLoginInfo();
        }

        private void GetLoginInfo()
        {
            try
            {
                // Any exception from the lookup or the conversions is only logged; properties set
                // before it keep their values and the rest stay unset.
                var xhUser = XHOnlineUserServiceContext.GetXhOnlineUser(XHBase.CurrentUser.Id);
                LastLoginIp = xhUser.LastLoginIp;
                LastLoginTime = Convert.ToDateTime(xhUser.LastLoginTime).ToString("yyyy-MM-dd HH:mm:ss");

                // The seconds become a TimeSpan string: 3725 gives "01:02:05", and 90000 gives
                // "1.01:00:00" with a leading day part.
                var time = TimeSpan.FromSeconds(xhUser.LastOnlineSeconds);
                LastOnlineSeconds = time.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
            }
        }
    }
}
