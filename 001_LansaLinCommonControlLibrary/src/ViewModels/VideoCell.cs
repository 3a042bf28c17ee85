/*
 * Holds the state of one selectable cell, with an index, a grid row and column, and a selection
 * flag toggled through a command; CellIndex and IsSelected go through DevExpress GetProperty and
 * SetProperty to notify bindings, while GridRow and GridColumn are plain properties that raise no
 * change notification.
 */
using DevExpress.Mvvm;
using LansaLin.Entities;
using LansaLin.Entities.GlobalEventArgsHelper;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class VideoCell : ViewModelBase
    {
        private DelegateCommand _selectCellCmd;

        /// <summary>
        /// A new cell starts selected, at row 0 and column 0.
        /// </summary>
        public VideoCell()
        {
            IsSelected = true;
            GridRow = 0;
            GridColumn = 0;
        }

        /// <summary>
        /// index of the cell
        /// </summary>
        public int CellIndex
        {
            get { return GetProperty(() => CellIndex); }
            set { SetProperty(() => CellIndex, value); }
        }

        /// <summary>
        /// Indicates whether the cell is selected
        /// </summary>
        public bool IsSelected
        {
            get { return GetProperty(() => IsSelected); }
            set { SetProperty(() => IsSelected, value);}
        }

        /// <summary>
        /// grid row
        /// </summary>
        public int GridRow { get; set; }

        /// <summary>
        /// grid column
        /// </summary>
        public int GridColumn { get; set; }

        public DelegateCommand SelectCellCmd
        {
            get
            {
                // The command is built on first access and then reused; each execution inverts
                // IsSelected, so a selected cell becomes unselected and a second run selects it
                // again.
                return _selectCellCmd ?? (_selectCellCmd = new DelegateCommand(() =>
                        {
                            IsSelected = !IsSelected;
                        }));
            }
        }
    }
}
