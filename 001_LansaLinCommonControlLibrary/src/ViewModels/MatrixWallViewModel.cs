/*
 * Wraps one wall's screen record and exposes a lock flag and an edit permission for binding. The
 * permission is taken once from the record's isEdit field at construction.
 */
using DevExpress.Mvvm;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class MatrixWallViewModel : ViewModelBase
    {
        public MatrixWallViewModel(XHScreenInfo screenModel)
        {
            // WallModel has a private setter and is assigned only here.
            WallModel = screenModel;
            //isEdit  0不可编辑；1可编辑
            this.IsEditable = screenModel.isEdit == 1;
        }

        /// <summary>
        /// 显示屏模型
        /// </summary>
        public XHScreenInfo WallModel { get; private set; }

        /// <summary>
        /// Nothing in this class sets it, so it stays false until outside code assigns it.
        /// </summary>
        public bool IsLocked
        {
            get { return GetProperty(() => IsLocked); }
            set { SetProperty(() => IsLocked, value); }
        }

        /// <summary>
        /// 是否允许编辑，在屏的列表中，判断下屏的编辑权限，不做强制要求
        /// </summary>
        public bool IsEditable
        {
            get { return GetProperty(() => IsEditable); }
            set { SetProperty(() => IsEditable, value); }
        }
    }
}
