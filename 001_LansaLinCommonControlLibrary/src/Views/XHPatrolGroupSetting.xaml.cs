/*
 * Dialog that edits a patrol group's name and interval, either for a Patrolgroup entity or for a
 * CameraInfoViewModel's GroupInfo. The chained constructors fill the name box and interval spinner
 * from whichever object is given. On OK the name is required, and the result is written into
 * PatrolGroup. That object is created with a fresh id when none was passed, which includes the
 * CameraInfoViewModel path. When a CameraInfoViewModel was given, the interval is also written
 * into its GroupInfo.Timeinterval, raised to at least MinPatrolInterval. Callers read the results
 * after DialogResult becomes true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// XHPatrolGroupSetting.xaml 的交互逻辑
    /// </summary>
    public partial class XHPatrolGroupSetting : Window
    {
        private Patrolgroup _patrolGroup;
        /// <summary>
        /// When non-null, OK writes the clamped interval back into its GroupInfo.
        /// </summary>
        private CameraInfoViewModel _patrolGroupForTheme;
        public XHPatrolGroupSetting()
        {
            InitializeComponent();
            this.btnOK.Click += new RoutedEventHandler(this.btnOK_Click);
            this.btnCancel.Click += new RoutedEventHandler(this.btnCancel_Click);
        }

        /// <summary>
        /// 新增时临时保存的名称
        /// </summary>
        private string addNewName = string.Empty;
        /// <summary>
        /// Applied only on the CameraInfoViewModel path, both when loading and when saving. A
        /// Patrolgroup keeps the raw spinner value.
        /// </summary>
        const int MinPatrolInterval = 8;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">显示的标题</param>
        public XHPatrolGroupSetting(string strTitle)
            : this()
        {
            this.Title = strTitle;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">显示的标题</param>
        /// <param name="group">如果为null,表示新增轮巡组,如果非空表示修改该轮巡组的轮巡时间间隔</param>
        public XHPatrolGroupSetting(string strTitle, Patrolgroup group)
            : this(strTitle)
        {
            this._patrolGroup = group;
            if (this.PatrolGroup != null)
            {
                this.txtPatrolName.Text = this.PatrolGroup.Patrolname;
                this.speInterval.Value = this.PatrolGroup.Patroltimeinterval;
            }

            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">显示的标题</param>
        /// <param name="group">如果为null,表示新增轮巡组,如果非空表示修改该轮巡组的轮巡时间间隔</param>
        /// <param name="left">弹出窗口的X位置</param>
        /// <param name="top">弹出窗口的Y位置</param>
        public XHPatrolGroupSetting(string strTitle, Patrolgroup group, int left, int top)
            : this(strTitle, group)
        {
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            // Puts the window's bottom edge at top, clamped to 0. For example, with Height 300,
            // top 500 gives Top 200 and top 100 gives Top 0.
            this.Top = top - this.Height > 0 ? (top - this.Height) : 0;
            this.Left = left;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">显示的标题</param>
        /// <param name="group">如果为null,表示新增轮巡组,如果非空表示修改该轮巡组的轮巡时间间隔</param>
        public XHPatrolGroupSetting(string strTitle, CameraInfoViewModel group)
            : this(strTitle)
        {
            this.PatrolGroupForTheme = group;
            if (this._patrolGroupForTheme != null)
            {
                this.txtPatrolName.Text = this.PatrolGroupForTheme.Name;
                // A stored interval below the minimum is shown as the minimum, so 5 displays as 8.
                // GroupInfo must be non-null here.
                this.speInterval.Value = Math.Max(this.PatrolGroupForTheme.GroupInfo.Timeinterval, MinPatrolInterval);
            }
            // Only this path falls back to a fixed title. The Patrolgroup constructors keep an
            // empty title.
            if (string.IsNullOrEmpty(strTitle))
            {
                this.Title = "轮巡设置";
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">显示的标题</param>
        /// <param name="group">如果为null,表示新增轮巡组,如果非空表示修改该轮巡组的轮巡时间间隔</param>
        /// <param name="left">弹出窗口的X位置</param>
        /// <param name="top">弹出窗口的Y位置</param>
        public XHPatrolGroupSetting(string strTitle, CameraInfoViewModel group, int left, int top)
            : this(strTitle, group)
        {
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            this.Top = top - this.Height > 0 ? (top - this.Height) : 0;
            this.Left = left;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The group is created before the name is checked, so a retried OK reuses the same
            // object. Its id is a GUID in "N" format, meaning 32 hex digits with no dashes.
            if (this._patrolGroup == null)
            {
                this._patrolGroup = new Patrolgroup();
                this._patrolGroup.Id = Guid.NewGuid().ToString("N");

            }
            // A name made only of spaces counts as empty. The dialog stays open with focus on the
            // name box.
            if (string.IsNullOrEmpty(this.txtPatrolName.Text?.Trim()))
            {
                XHNotifyIcon.ShowFancyBalloon("轮巡组不能为空", "提示");
                this.txtPatrolName.Focus();
                return;
            }
            PatrolGroup.Patrolname = this.txtPatrolName.Text.Trim();

            //轮巡时间不能小于8秒
            PatrolGroup.Patroltimeinterval =(int)this.speInterval.Value;
            if(this._patrolGroupForTheme != null)
            {
                // Only the theme view model is clamped. A spinner value of 3 is saved here as 8,
                // while PatrolGroup above keeps 3.
                this._patrolGroupForTheme.GroupInfo.Timeinterval = Math.Max((int)this.speInterval.Value, MinPatrolInterval);
            }
            this.DialogResult = true;
            XHNotifyIcon.ShowFancyBalloon("设置成功", "提示");
        }

        public Patrolgroup PatrolGroup
        {
            get { return _patrolGroup; }
            set { _patrolGroup = value; }
        }

        public CameraInfoViewModel PatrolGroupForTheme
        {
            get { return _patrolGroupForTheme; }
            set { _patrolGroupForTheme = value; }
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
