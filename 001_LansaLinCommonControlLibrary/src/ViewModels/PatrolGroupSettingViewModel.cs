/*
 * Holds a patrol group's settings (a name, an interval that starts at 15 and a parent camera view
 * model) and builds the split-screen video layout for it. CreateCell empties or creates VideoGrid
 * and ListCells. It then fills the Grid with CtrVideoCell controls, each bound through DataContext
 * to a VideoCell that records its 1-based CellIndex and grid position. Counts of 6, 8, 9, 13 and
 * 16 have their own layouts, and any other count gives 2x2. CellNums reports how many cells the
 * last call built, and Instance hands out a lazily created shared view model.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.Views;

namespace LansaLin.CommonControlLibrary.ViewModels {
    /// <summary>
    /// 巡视组设置ViewModel
    /// </summary>
    public class PatrolGroupSettingViewModel : ViewModelBase {
        /// <summary>
        /// Guards creation of the shared instance in the Instance getter; it is static, so every
        /// caller of Instance locks the same object.
        /// </summary>
        private static readonly object InstanceLock = new object();

        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance, and this
        /// class never resets it.
        /// </summary>
        private static PatrolGroupSettingViewModel _instance;

        /// <summary>
        /// 获取PatrolGroupSettingViewModel实例
        /// </summary>
        public static PatrolGroupSettingViewModel Instance {
            get {
                // Fast path: once an instance exists, it is returned without taking the lock.
                if (_instance != null)
                    return _instance;
                // Reached while _instance is null; the new view model is created and stored under
                // InstanceLock, and its constructor applies the default interval.
                lock (InstanceLock) {
                    _instance = new PatrolGroupSettingViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Public, so callers can also build independent instances besides the shared one from
        /// Instance; each one starts with the same defaults.
        /// </summary>
        public PatrolGroupSettingViewModel() {
            // Default patrol interval of 15, in seconds per the property's summary. It goes
            // through SetProperty, so it lands in the DevExpress property storage like any later
            // assignment.
            PatrolTime = 15;
        }

        /// <summary>
        /// 父CameraInfoViewModel
        /// </summary>
        public CameraInfoViewModel ParentViewMode {
            // DevExpress ViewModelBase keeps the value in its own storage, keyed by the property
            // named in the lambda. SetProperty raises PropertyChanged only when the new value
            // differs from the stored one.
            get => GetProperty(() => ParentViewMode);
            set => SetProperty(() => ParentViewMode, value);
        }

        /// <summary>
        /// 巡视组名称
        /// </summary>
        public string PatrolName {
            // Name of the patrol group; it stays null until set, because this class assigns no
            // default.
            get => GetProperty(() => PatrolName);
            set => SetProperty(() => PatrolName, value);
        }

        /// <summary>
        /// 巡视组时间间隔（单位秒）
        /// </summary>
        public int PatrolTime {
            // Interval between patrol steps, in seconds per its summary; the setter accepts any
            // int, including zero or negatives, without checks.
            get => GetProperty(() => PatrolTime);
            set => SetProperty(() => PatrolTime, value);
        }

        /// <summary>
        /// 视频容器
        /// </summary>
        public Grid VideoGrid {
            // WPF Grid that hosts the video controls. CreateCell creates it on first use and
            // afterwards reuses the same instance, so a view that placed it once keeps showing the
            // current layout.
            get => GetProperty(() => VideoGrid);
            set => SetProperty(() => VideoGrid, value);
        }

        /// <summary>
        /// 分屏cell集合
        /// </summary>
        public List<VideoCell> ListCells {
            // View models of the cells currently in VideoGrid, in CellIndex order 1..n, because
            // each switch branch adds them in ascending index order.
            get => GetProperty(() => ListCells);
            set => SetProperty(() => ListCells, value);
        }

        /// <summary>
        /// 分屏数量
        /// </summary>
        public int CellNums => ListCells?.Count ?? 0;

        /// <summary>
        /// 根据数量创建射频数量
        /// </summary>
        /// <param name="cellNum"></param>
        public void CreateCell(int cellNum) {
            // First call, or VideoGrid was set to null: a new Grid is assigned through the setter,
            // which raises PropertyChanged so a binding can pick it up.
            if (VideoGrid == null) {
                VideoGrid = new Grid();
            } else {
                // Reusing the existing Grid means the old controls and definitions are removed
                // first. Without this, definitions would pile up: going from 2x2 to 3x3 would
                // leave 5 rows and 5 columns and shift every new cell's size.
                VideoGrid.Children.Clear();
                VideoGrid.ColumnDefinitions.Clear();
                VideoGrid.RowDefinitions.Clear();
            }
            // An existing list is emptied in place, so the same List instance is kept and no
            // PropertyChanged is raised for ListCells; only a null list is replaced through the
            // setter.
            if (ListCells == null) {
                ListCells = new List<VideoCell>();
            } else {
                ListCells.Clear();
            }
            // Picks the layout by exact count. Only 6, 8, 9, 13 and 16 have their own branch; any
            // other value, including 4, 0 or negatives, falls to the 2x2 default, so CreateCell(5)
            // leaves CellNums at 4. Each branch creates one CtrVideoCell per VideoCell, links them
            // through DataContext, adds rows and columns, then places the controls.
            switch (cellNum) {
                // Layout on a 3x3 grid: cell 1 takes the top-left 2x2 block, cells 2 and 3 run
                // down the right column, and cells 4 to 6 fill the bottom row; 4 + 5 slots cover
                // all 9.
                case 6: // 1+5
                    CtrVideoCell cell1 = new CtrVideoCell();
                    // Each VideoCell records the row and column that are later applied to its
                    // control with Grid.SetRow and Grid.SetColumn; where nothing is set, the
                    // control stays at row 0, column 0. Spans are set only on the control, not on
                    // the VideoCell.
                    VideoCell vc1 = new VideoCell { CellIndex = 1 };
                    cell1.DataContext = vc1;
                    ListCells.Add(vc1);
                    CtrVideoCell cell2 = new CtrVideoCell();
                    VideoCell vc2 = new VideoCell { CellIndex = 2, GridColumn = 2 };
                    cell2.DataContext = vc2;
                    ListCells.Add(vc2);
                    CtrVideoCell cell3 = new CtrVideoCell();
                    VideoCell vc3 = new VideoCell { CellIndex = 3, GridColumn = 2, GridRow = 1 };
                    cell3.DataContext = vc3;
                    ListCells.Add(vc3);
                    CtrVideoCell cell4 = new CtrVideoCell();
                    VideoCell vc4 = new VideoCell { CellIndex = 4, GridRow = 2 };
                    cell4.DataContext = vc4;
                    ListCells.Add(vc4);
                    CtrVideoCell cell5 = new CtrVideoCell();
                    VideoCell vc5 = new VideoCell { CellIndex = 5, GridColumn = 1, GridRow = 2 };
                    cell5.DataContext = vc5;
                    ListCells.Add(vc5);
                    CtrVideoCell cell6 = new CtrVideoCell();
                    VideoCell vc6 = new VideoCell { CellIndex = 6, GridRow = 2, GridColumn = 2 };
                    cell6.DataContext = vc6;
                    ListCells.Add(vc6);
                    // Definitions created without a size are star-sized (1*), so the three rows
                    // and three columns share the space equally, and cell 1 with its 2x2 span gets
                    // four times the area of each other cell.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    // Added in CellIndex order. Where each control appears comes from the attached
                    // Row and Column values set below, not from this order.
                    VideoGrid.Children.Add(cell1);
                    VideoGrid.Children.Add(cell2);
                    VideoGrid.Children.Add(cell3);
                    VideoGrid.Children.Add(cell4);
                    VideoGrid.Children.Add(cell5);
                    VideoGrid.Children.Add(cell6);
                    // Cell 1 gets no SetRow or SetColumn, so it stays at row 0, column 0 and spans
                    // two columns and two rows from there.
                    Grid.SetColumnSpan(cell1, 2);
                    Grid.SetRowSpan(cell1, 2);
                    // Cells 2 and 3 share column 2 in rows 0 and 1, beside cell 1's block; cells 4
                    // to 6 then take row 2, columns 0 to 2.
                    Grid.SetColumn(cell2, 2);
                    Grid.SetRow(cell3, 1);
                    Grid.SetColumn(cell3, 2);
                    Grid.SetRow(cell4, 2);
                    Grid.SetRow(cell5, 2);
                    Grid.SetColumn(cell5, 1);
                    Grid.SetRow(cell6, 2);
                    Grid.SetColumn(cell6, 2);
                    break;
                // Layout on a 4x4 grid: cell 1 takes the top-left 3x3 block, cells 2 to 4 go down
                // column 3 in rows 0 to 2, and cells 5 to 8 fill row 3; 9 + 7 slots cover all 16.
                // CellIndex restarts at 1, as in every branch.
                case 8: // 1+7
                    CtrVideoCell cell7 = new CtrVideoCell();
                    VideoCell vc7 = new VideoCell { CellIndex = 1 };
                    cell7.DataContext = vc7;
                    ListCells.Add(vc7);
                    CtrVideoCell cell8 = new CtrVideoCell();
                    VideoCell vc8 = new VideoCell { CellIndex = 2, GridColumn = 3 };
                    cell8.DataContext = vc8;
                    ListCells.Add(vc8);
                    CtrVideoCell cell9 = new CtrVideoCell();
                    VideoCell vc9 = new VideoCell { CellIndex = 3, GridColumn = 3, GridRow = 1 };
                    cell9.DataContext = vc9;
                    ListCells.Add(vc9);
                    CtrVideoCell cell10 = new CtrVideoCell();
                    VideoCell vc10 = new VideoCell { CellIndex = 4, GridColumn = 3, GridRow = 2 };
                    cell10.DataContext = vc10;
                    ListCells.Add(vc10);
                    CtrVideoCell cell11 = new CtrVideoCell();
                    VideoCell vc11 = new VideoCell { CellIndex = 5, GridRow = 3 };
                    cell11.DataContext = vc11;
                    ListCells.Add(vc11);
                    CtrVideoCell cell12 = new CtrVideoCell();
                    VideoCell vc12 = new VideoCell { CellIndex = 6, GridRow = 3, GridColumn = 1 };
                    cell12.DataContext = vc12;
                    ListCells.Add(vc12);
                    CtrVideoCell cell13 = new CtrVideoCell();
                    VideoCell vc13 = new VideoCell { CellIndex = 7, GridRow = 3, GridColumn = 2 };
                    cell13.DataContext = vc13;
                    ListCells.Add(vc13);
                    CtrVideoCell cell14 = new CtrVideoCell();
                    VideoCell vc14 = new VideoCell { CellIndex = 8, GridColumn = 3, GridRow = 3 };
                    cell14.DataContext = vc14;
                    ListCells.Add(vc14);
                    // Four star-sized rows and columns, so cell 1's 3x3 span takes nine sixteenths
                    // of the area and each small cell takes one sixteenth.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    // Children go in CellIndex order, matching the order in ListCells.
                    VideoGrid.Children.Add(cell7);
                    VideoGrid.Children.Add(cell8);
                    VideoGrid.Children.Add(cell9);
                    VideoGrid.Children.Add(cell10);
                    VideoGrid.Children.Add(cell11);
                    VideoGrid.Children.Add(cell12);
                    VideoGrid.Children.Add(cell13);
                    VideoGrid.Children.Add(cell14);
                    // Spanning 3 from row 0 and column 0 covers rows 0-2 and columns 0-2, leaving
                    // column 3 and row 3 for the small cells.
                    Grid.SetColumnSpan(cell7, 3);
                    Grid.SetRowSpan(cell7, 3);
                    Grid.SetColumn(cell8, 3);
                    Grid.SetRow(cell9, 1);
                    Grid.SetColumn(cell9, 3);
                    Grid.SetRow(cell10, 2);
                    Grid.SetColumn(cell10, 3);
                    // Row 3 holds cells 5 to 8 in columns 0 to 3; cell 8 at column 3 sits below
                    // cell 4 and completes the right column.
                    Grid.SetRow(cell11, 3);
                    Grid.SetRow(cell12, 3);
                    Grid.SetColumn(cell12, 1);
                    Grid.SetRow(cell13, 3);
                    Grid.SetColumn(cell13, 2);
                    Grid.SetRow(cell14, 3);
                    Grid.SetColumn(cell14, 3);
                    break;
                // Uniform 3x3 grid without spans, filled row by row, so CellIndex = row * 3 +
                // column + 1. For example, cell 6 sits at row 1, column 2, and 1 * 3 + 2 + 1 = 6.
                case 9: // 3x3
                    CtrVideoCell cell24 = new CtrVideoCell();
                    VideoCell vc24 = new VideoCell { CellIndex = 1 };
                    cell24.DataContext = vc24;
                    ListCells.Add(vc24);
                    CtrVideoCell cell25 = new CtrVideoCell();
                    VideoCell vc25 = new VideoCell { CellIndex = 2, GridColumn = 1 };
                    cell25.DataContext = vc25;
                    ListCells.Add(vc25);
                    CtrVideoCell cell26 = new CtrVideoCell();
                    VideoCell vc26 = new VideoCell { CellIndex = 3, GridColumn = 2 };
                    cell26.DataContext = vc26;
                    ListCells.Add(vc26);
                    CtrVideoCell cell27 = new CtrVideoCell();
                    VideoCell vc27 = new VideoCell { CellIndex = 4, GridRow = 1 };
                    cell27.DataContext = vc27;
                    ListCells.Add(vc27);
                    CtrVideoCell cell28 = new CtrVideoCell();
                    VideoCell vc28 = new VideoCell { CellIndex = 5, GridRow = 1, GridColumn = 1 };
                    cell28.DataContext = vc28;
                    ListCells.Add(vc28);
                    CtrVideoCell cell29 = new CtrVideoCell();
                    VideoCell vc29 = new VideoCell { CellIndex = 6, GridRow = 1, GridColumn = 2 };
                    cell29.DataContext = vc29;
                    ListCells.Add(vc29);
                    CtrVideoCell cell30 = new CtrVideoCell();
                    VideoCell vc30 = new VideoCell { CellIndex = 7, GridRow = 2 };
                    cell30.DataContext = vc30;
                    ListCells.Add(vc30);
                    CtrVideoCell cell31 = new CtrVideoCell();
                    VideoCell vc31 = new VideoCell { CellIndex = 8, GridRow = 2, GridColumn = 1 };
                    cell31.DataContext = vc31;
                    ListCells.Add(vc31);
                    CtrVideoCell cell32 = new CtrVideoCell();
                    VideoCell vc32 = new VideoCell { CellIndex = 9, GridRow = 2, GridColumn = 2 };
                    cell32.DataContext = vc32;
                    ListCells.Add(vc32);
                    // Three star-sized rows and columns give each of the nine cells one ninth of
                    // the area.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    // Children go in CellIndex order, matching ListCells.
                    VideoGrid.Children.Add(cell24);
                    VideoGrid.Children.Add(cell25);
                    VideoGrid.Children.Add(cell26);
                    VideoGrid.Children.Add(cell27);
                    VideoGrid.Children.Add(cell28);
                    VideoGrid.Children.Add(cell29);
                    VideoGrid.Children.Add(cell30);
                    VideoGrid.Children.Add(cell31);
                    VideoGrid.Children.Add(cell32);
                    // Cell 1 gets no placement calls and keeps row 0, column 0; the rest follow
                    // the row-major order of their VideoCells.
                    Grid.SetColumn(cell25, 1);
                    Grid.SetColumn(cell26, 2);
                    Grid.SetRow(cell27, 1);
                    Grid.SetRow(cell28, 1);
                    Grid.SetColumn(cell28, 1);
                    Grid.SetRow(cell29, 1);
                    Grid.SetColumn(cell29, 2);
                    Grid.SetRow(cell30, 2);
                    Grid.SetRow(cell31, 2);
                    Grid.SetColumn(cell31, 1);
                    Grid.SetRow(cell32, 2);
                    Grid.SetColumn(cell32, 2);
                    break;
                // Layout on a 4x4 grid: a ring of twelve small cells around one large centre cell.
                // Cells 1-4 fill row 0, cells 5 and 7 sit at the ends of row 1, cells 8 and 9 at
                // the ends of row 2, and cells 10-13 fill row 3. Cell 6 spans the middle 2x2
                // block, so 12 + 4 slots cover all 16.
                case 13: // 12+1
                    CtrVideoCell cell33 = new CtrVideoCell();
                    VideoCell vc33 = new VideoCell { CellIndex = 1 };
                    cell33.DataContext = vc33;
                    ListCells.Add(vc33);
                    CtrVideoCell cell34 = new CtrVideoCell();
                    VideoCell vc34 = new VideoCell { CellIndex = 2, GridColumn = 1 };
                    cell34.DataContext = vc34;
                    ListCells.Add(vc34);
                    CtrVideoCell cell35 = new CtrVideoCell();
                    VideoCell vc35 = new VideoCell { CellIndex = 3, GridColumn = 2 };
                    cell35.DataContext = vc35;
                    ListCells.Add(vc35);
                    CtrVideoCell cell36 = new CtrVideoCell();
                    VideoCell vc36 = new VideoCell { CellIndex = 4, GridColumn = 3 };
                    cell36.DataContext = vc36;
                    ListCells.Add(vc36);
                    CtrVideoCell cell37 = new CtrVideoCell();
                    VideoCell vc37 = new VideoCell { CellIndex = 5, GridRow = 1 };
                    cell37.DataContext = vc37;
                    ListCells.Add(vc37);
                    CtrVideoCell cell38 = new CtrVideoCell();
                    // Cell 6 is the large centre cell; because of its span, the next index, 7, is
                    // placed at column 3 of the same row rather than column 2.
                    VideoCell vc38 = new VideoCell { CellIndex = 6, GridColumn = 1, GridRow = 1 };
                    cell38.DataContext = vc38;
                    ListCells.Add(vc38);
                    CtrVideoCell cell39 = new CtrVideoCell();
                    VideoCell vc39 = new VideoCell { CellIndex = 7, GridRow = 1, GridColumn = 3 };
                    cell39.DataContext = vc39;
                    ListCells.Add(vc39);
                    CtrVideoCell cell40 = new CtrVideoCell();
                    VideoCell vc40 = new VideoCell { CellIndex = 8, GridRow = 2 };
                    cell40.DataContext = vc40;
                    ListCells.Add(vc40);
                    CtrVideoCell cell41 = new CtrVideoCell();
                    // Cell 9 sits at row 2, column 3, right after cell 8 at column 0, because
                    // columns 1 and 2 of row 2 belong to cell 6's span.
                    VideoCell vc41 = new VideoCell { CellIndex = 9, GridRow = 2, GridColumn = 3 };
                    cell41.DataContext = vc41;
                    ListCells.Add(vc41);
                    CtrVideoCell cell42 = new CtrVideoCell();
                    VideoCell vc42 = new VideoCell { CellIndex = 10, GridRow = 3 };
                    cell42.DataContext = vc42;
                    ListCells.Add(vc42);
                    CtrVideoCell cell43 = new CtrVideoCell();
                    VideoCell vc43 = new VideoCell { CellIndex = 11, GridRow = 3, GridColumn = 1 };
                    cell43.DataContext = vc43;
                    ListCells.Add(vc43);
                    CtrVideoCell cell44 = new CtrVideoCell();
                    VideoCell vc44 = new VideoCell { CellIndex = 12, GridRow = 3, GridColumn = 2 };
                    cell44.DataContext = vc44;
                    ListCells.Add(vc44);
                    CtrVideoCell cell45 = new CtrVideoCell();
                    VideoCell vc45 = new VideoCell { CellIndex = 13, GridRow = 3, GridColumn = 3 };
                    cell45.DataContext = vc45;
                    ListCells.Add(vc45);
                    // Four star-sized rows and columns; the centre cell's span covers four of the
                    // sixteen equal slots.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.Children.Add(cell33);
                    VideoGrid.Children.Add(cell34);
                    VideoGrid.Children.Add(cell35);
                    VideoGrid.Children.Add(cell36);
                    VideoGrid.Children.Add(cell37);
                    VideoGrid.Children.Add(cell38);
                    VideoGrid.Children.Add(cell39);
                    VideoGrid.Children.Add(cell40);
                    VideoGrid.Children.Add(cell41);
                    VideoGrid.Children.Add(cell42);
                    VideoGrid.Children.Add(cell43);
                    VideoGrid.Children.Add(cell44);
                    VideoGrid.Children.Add(cell45);
                    // Top row: cells 2 to 4 in columns 1 to 3, with cell 1 left at column 0.
                    Grid.SetColumn(cell34, 1);
                    Grid.SetColumn(cell35, 2);
                    Grid.SetColumn(cell36, 3);
                    Grid.SetRow(cell37, 1);
                    Grid.SetRow(cell38, 1);
                    Grid.SetColumn(cell38, 1);
                    // Starting at row 1, column 1 and spanning 2 each way, cell 6 covers rows 1-2
                    // and columns 1-2, the exact middle of the grid.
                    Grid.SetColumnSpan(cell38, 2);
                    Grid.SetRowSpan(cell38, 2);
                    Grid.SetRow(cell39, 1);
                    Grid.SetColumn(cell39, 3);
                    // Cells 8 and 9 take the two outer slots of row 2, on either side of the
                    // centre block.
                    Grid.SetRow(cell40, 2);
                    Grid.SetRow(cell41, 2);
                    Grid.SetColumn(cell41, 3);
                    // Bottom row: cells 10 to 13 in columns 0 to 3.
                    Grid.SetRow(cell42, 3);
                    Grid.SetRow(cell43, 3);
                    Grid.SetColumn(cell43, 1);
                    Grid.SetRow(cell44, 3);
                    Grid.SetColumn(cell44, 2);
                    Grid.SetRow(cell45, 3);
                    Grid.SetColumn(cell45, 3);
                    break;
                // Uniform 4x4 grid without spans, filled row by row, so CellIndex = row * 4 +
                // column + 1. For example, cell 11 sits at row 2, column 2, and 2 * 4 + 2 + 1 =
                // 11.
                case 16: // 4x4
                    CtrVideoCell cell46 = new CtrVideoCell();
                    VideoCell vc46 = new VideoCell { CellIndex = 1 };
                    cell46.DataContext = vc46;
                    ListCells.Add(vc46);
                    CtrVideoCell cell47 = new CtrVideoCell();
                    VideoCell vc47 = new VideoCell { CellIndex = 2, GridColumn = 1 };
                    cell47.DataContext = vc47;
                    ListCells.Add(vc47);
                    CtrVideoCell cell48 = new CtrVideoCell();
                    VideoCell vc48 = new VideoCell { CellIndex = 3, GridColumn = 2 };
                    cell48.DataContext = vc48;
                    ListCells.Add(vc48);
                    CtrVideoCell cell49 = new CtrVideoCell();
                    VideoCell vc49 = new VideoCell { CellIndex = 4, GridColumn = 3 };
                    cell49.DataContext = vc49;
                    ListCells.Add(vc49);
                    CtrVideoCell cell50 = new CtrVideoCell();
                    VideoCell vc50 = new VideoCell { CellIndex = 5, GridRow = 1 };
                    cell50.DataContext = vc50;
                    ListCells.Add(vc50);
                    CtrVideoCell cell51 = new CtrVideoCell();
                    VideoCell vc51 = new VideoCell { CellIndex = 6, GridColumn = 1, GridRow = 1 };
                    cell51.DataContext = vc51;
                    ListCells.Add(vc51);
                    CtrVideoCell cell52 = new CtrVideoCell();
                    VideoCell vc52 = new VideoCell { CellIndex = 7, GridRow = 1, GridColumn = 2 };
                    cell52.DataContext = vc52;
                    ListCells.Add(vc52);
                    CtrVideoCell cell53 = new CtrVideoCell();
                    VideoCell vc53 = new VideoCell { CellIndex = 8, GridRow = 1, GridColumn = 3 };
                    cell53.DataContext = vc53;
                    ListCells.Add(vc53);
                    CtrVideoCell cell54 = new CtrVideoCell();
                    VideoCell vc54 = new VideoCell { CellIndex = 9, GridRow = 2 };
                    cell54.DataContext = vc54;
                    ListCells.Add(vc54);
                    CtrVideoCell cell55 = new CtrVideoCell();
                    VideoCell vc55 = new VideoCell { CellIndex = 10, GridRow = 2, GridColumn = 1 };
                    cell55.DataContext = vc55;
                    ListCells.Add(vc55);
                    CtrVideoCell cell56 = new CtrVideoCell();
                    VideoCell vc56 = new VideoCell { CellIndex = 11, GridRow = 2, GridColumn = 2 };
                    cell56.DataContext = vc56;
                    ListCells.Add(vc56);
                    CtrVideoCell cell57 = new CtrVideoCell();
                    VideoCell vc57 = new VideoCell { CellIndex = 12, GridRow = 2, GridColumn = 3 };
                    cell57.DataContext = vc57;
                    ListCells.Add(vc57);
                    CtrVideoCell cell58 = new CtrVideoCell();
                    VideoCell vc58 = new VideoCell { CellIndex = 13, GridRow = 3 };
                    cell58.DataContext = vc58;
                    ListCells.Add(vc58);
                    CtrVideoCell cell59 = new CtrVideoCell();
                    VideoCell vc59 = new VideoCell { CellIndex = 14, GridRow = 3, GridColumn = 1 };
                    cell59.DataContext = vc59;
                    ListCells.Add(vc59);
                    CtrVideoCell cell60 = new CtrVideoCell();
                    VideoCell vc60 = new VideoCell { CellIndex = 15, GridRow = 3, GridColumn = 2 };
                    cell60.DataContext = vc60;
                    ListCells.Add(vc60);
                    CtrVideoCell cell61 = new CtrVideoCell();
                    VideoCell vc61 = new VideoCell { CellIndex = 16, GridRow = 3, GridColumn = 3 };
                    cell61.DataContext = vc61;
                    ListCells.Add(vc61);
                    // Four star-sized rows and columns give each of the sixteen cells one
                    // sixteenth of the area.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.Children.Add(cell46);
                    VideoGrid.Children.Add(cell47);
                    VideoGrid.Children.Add(cell48);
                    VideoGrid.Children.Add(cell49);
                    VideoGrid.Children.Add(cell50);
                    VideoGrid.Children.Add(cell51);
                    VideoGrid.Children.Add(cell52);
                    VideoGrid.Children.Add(cell53);
                    VideoGrid.Children.Add(cell54);
                    VideoGrid.Children.Add(cell55);
                    VideoGrid.Children.Add(cell56);
                    VideoGrid.Children.Add(cell57);
                    VideoGrid.Children.Add(cell58);
                    VideoGrid.Children.Add(cell59);
                    VideoGrid.Children.Add(cell60);
                    VideoGrid.Children.Add(cell61);
                    // Cell 1 keeps the default row 0, column 0; every other control gets the same
                    // row and column as its VideoCell.
                    Grid.SetColumn(cell47, 1);
                    Grid.SetColumn(cell48, 2);
                    Grid.SetColumn(cell49, 3);
                    Grid.SetRow(cell50, 1);
                    Grid.SetRow(cell51, 1);
                    Grid.SetColumn(cell51, 1);
                    Grid.SetRow(cell52, 1);
                    Grid.SetColumn(cell52, 2);
                    Grid.SetRow(cell53, 1);
                    Grid.SetColumn(cell53, 3);
                    Grid.SetRow(cell54, 2);
                    Grid.SetRow(cell55, 2);
                    Grid.SetColumn(cell55, 1);
                    Grid.SetRow(cell56, 2);
                    Grid.SetColumn(cell56, 2);
                    Grid.SetRow(cell57, 2);
                    Grid.SetColumn(cell57, 3);
                    Grid.SetRow(cell58, 3);
                    Grid.SetRow(cell59, 3);
                    Grid.SetColumn(cell59, 1);
                    Grid.SetRow(cell60, 3);
                    Grid.SetColumn(cell60, 2);
                    Grid.SetRow(cell61, 3);
                    Grid.SetColumn(cell61, 3);
                    break;
                // Fallback for any count not matched above: a 2x2 grid of four equal cells filled
                // row by row, so CellIndex = row * 2 + column + 1 and cell 4 sits at row 1, column
                // 1.
                default: // 2x2
                    CtrVideoCell cell62 = new CtrVideoCell();
                    VideoCell vc62 = new VideoCell { CellIndex = 1 };
                    cell62.DataContext = vc62;
                    ListCells.Add(vc62);
                    CtrVideoCell cell63 = new CtrVideoCell();
                    VideoCell vc63 = new VideoCell { CellIndex = 2, GridColumn = 1 };
                    cell63.DataContext = vc63;
                    ListCells.Add(vc63);
                    CtrVideoCell cell64 = new CtrVideoCell();
                    // GridColumn = 0 is written out here; it matches the column cell 3 keeps by
                    // default in the grid.
                    VideoCell vc64 = new VideoCell { CellIndex = 3, GridColumn = 0, GridRow = 1 };
                    cell64.DataContext = vc64;
                    ListCells.Add(vc64);
                    CtrVideoCell cell65 = new CtrVideoCell();
                    VideoCell vc65 = new VideoCell { CellIndex = 4, GridColumn = 1, GridRow = 1 };
                    cell65.DataContext = vc65;
                    ListCells.Add(vc65);
                    // Two star-sized rows and columns, so each of the four cells gets a quarter of
                    // the area.
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.RowDefinitions.Add(new RowDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    VideoGrid.Children.Add(cell62);
                    VideoGrid.Children.Add(cell63);
                    VideoGrid.Children.Add(cell64);
                    VideoGrid.Children.Add(cell65);
                    // Cell 3 gets only a row because its column is 0, and cell 1 needs no
                    // placement at all.
                    Grid.SetColumn(cell63, 1);
                    Grid.SetRow(cell64, 1);
                    Grid.SetRow(cell65, 1);
                    Grid.SetColumn(cell65, 1);
                    break;
            }
        }
    }
}
