/*
 * Code-behind for a tree user control with a lazily created shared instance, whose GridRoot
 * element can be given its own data context.
 */
namespace LansaLin.CommonControlLibrary.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// VgisTreeView.xaml 的交互逻辑
    /// </summary>
    public partial class VgisTreeView : UserControl
    {
        static VgisTreeView _instance;
        public static VgisTreeView Instance
        {
            get { return _instance ?? (_instance = new VgisTreeView()); }
        }

        public VgisTreeView()
        {
            InitializeComponent();
        }

        public void SetDataContext(object context)
        {
            // Only the GridRoot subtree gets this context, while the control's own DataContext
            // stays unchanged.
            this.GridRoot.DataContext = context;
        }
    }
}
