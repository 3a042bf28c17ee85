/*
 * Declares bool dependency properties for a filter popup, each registered with a false default and
 * wrapped by a CLR property that only calls GetValue or SetValue. The constructor then sets
 * IsCameraGroup to true, while the other flags keep their registered false default unless XAML, a
 * binding or a caller sets them.
 */
using System.Windows;
using System.Windows.Controls;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 筛选弹出控件
    /// </summary>
    public partial class FilterPopUp : UserControl
    {

        #region IsClassOneChecked

        /// <summary>
        /// IsClassOneChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsClassOneCheckedProperty =
            DependencyProperty.Register("IsClassOneChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));
        #endregion


        #region IsClassTwoOrThreeChecked

        /// <summary>
        /// IsClassTwoOrThreeChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsClassTwoOrThreeCheckedProperty =
            DependencyProperty.Register("IsClassTwoOrThreeChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));


        #endregion

        #region IsBoxCameraChecked

        /// <summary>
        /// IsBoxCameraChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsBoxCameraCheckedProperty =
            DependencyProperty.Register("IsBoxCameraChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));

        /// <summary>
        /// IsClassOneChecked属性设置
        /// </summary>
        public bool IsClassOneChecked
        {
            // Keep this wrapper a plain GetValue/SetValue pair: XAML and bindings write to the
            // dependency property directly, so any extra logic added here would be skipped for
            // them.
            get { return (bool)GetValue(IsClassOneCheckedProperty); }
            set { SetValue(IsClassOneCheckedProperty, value); }
        }


        #endregion


        /// <summary>
        /// IsClassTwoOrThreeChecked属性设置
        /// </summary>
        public bool IsClassTwoOrThreeChecked
        {
            // The unboxing cast relies on the bool registration with a false default, so GetValue
            // yields a boxed bool even before anything is set.
            get { return (bool)GetValue(IsClassTwoOrThreeCheckedProperty); }
            set { SetValue(IsClassTwoOrThreeCheckedProperty, value); }
        }

        /// <summary>
        /// IsBoxCameraChecked属性设置
        /// </summary>
        public bool IsBoxCameraChecked
        {
            get { return (bool)GetValue(IsBoxCameraCheckedProperty); }
            set { SetValue(IsBoxCameraCheckedProperty, value); }
        }



        #region IsDomeCameraChecked
        /// <summary>
        /// IsDomeCameraChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsDomeCameraCheckedProperty =
            DependencyProperty.Register("IsDomeCameraChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));
        #endregion

        #region IsHDChecked
        /// <summary>
        /// IsHDChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsHDCheckedProperty =
            DependencyProperty.Register("IsHDChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));
        #endregion

        #region IsSDChecked
        /// <summary>
        /// IsSDChecked依赖属性
        /// </summary>
        public static readonly DependencyProperty IsSDCheckedProperty =
            DependencyProperty.Register("IsSDChecked", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));
        #endregion

        #region IsCameraList
        /// <summary>
        /// IsCameraList依赖属性
        /// </summary>
        public static readonly DependencyProperty IsCameraListProperty =
            DependencyProperty.Register("IsCameraList", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));
        #endregion

        #region IsCameraGroup
        /// <summary>
        /// IsCameraGroup依赖属性
        /// </summary>
        public static readonly DependencyProperty IsCameraGroupProperty =
            DependencyProperty.Register("IsCameraGroup", typeof(bool), typeof(FilterPopUp), new PropertyMetadata(false));

        /// <summary>
        /// IsDomeCameraChecked属性设置
        /// </summary>
        public bool IsDomeCameraChecked
        {
            // Static field initializers run before any instance is created, so it does not matter
            // that this registration and its wrapper come after other wrappers in the class.
            get { return (bool)GetValue(IsDomeCameraCheckedProperty); }
            set { SetValue(IsDomeCameraCheckedProperty, value); }
        }

        /// <summary>
        /// IsHDChecked属性设置
        /// </summary>
        public bool IsHDChecked
        {
            // IsHDChecked and IsSDChecked have no coercion or change callback linking them, so
            // both can be true at once, or both false.
            get { return (bool)GetValue(IsHDCheckedProperty); }
            set { SetValue(IsHDCheckedProperty, value); }
        }

        /// <summary>
        /// IsSDChecked属性设置
        /// </summary>
        public bool IsSDChecked
        {
            get { return (bool)GetValue(IsSDCheckedProperty); }
            set { SetValue(IsSDCheckedProperty, value); }
        }

        /// <summary>
        /// IsCameraList属性设置
        /// </summary>
        public bool IsCameraList
        {
            // Nothing couples IsCameraList to IsCameraGroup. If a caller sets IsCameraList to true
            // after construction, both flags are true, because IsCameraGroup stays true.
            get { return (bool)GetValue(IsCameraListProperty); }
            set { SetValue(IsCameraListProperty, value); }
        }

        /// <summary>
        /// IsCameraGroup属性设置
        /// </summary>
        public bool IsCameraGroup
        {
            get { return (bool)GetValue(IsCameraGroupProperty); }
            set { SetValue(IsCameraGroupProperty, value); }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public FilterPopUp()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent, so the local value set here replaces any value
            // the control's own XAML gave IsCameraGroup; a later SetValue or binding can still
            // change it.
            this.IsCameraGroup = true;
        }
    }


}
