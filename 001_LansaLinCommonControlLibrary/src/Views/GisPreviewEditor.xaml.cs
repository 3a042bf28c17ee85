/*
 * Hosts an image panel (imageBox.imageBox) inside a window and puts it into edit mode for the life
 * of the window. The constructor subscribes the panel's own handlers to the toolbar's four drawing
 * events, so toolbar clicks reach the panel directly: shape creation, cancellation, saving and pen
 * or brush changes. Closing the window switches edit mode back off. Callers give the images to
 * show through CaseCameraInforGroupStructData, which goes to the record list, and read or set
 * SharpFile, which passes straight through to the panel.
 */
using AdvancedCCI;
using GisPictureEditTools.Commons;
using System;
using System.Windows;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 带工具栏+照片计数功能
    /// </summary>
    public partial class GisPreviewEditor : Window
    {
        AdvancedCCI.MainCCIPanel _workControl;

        public GisPreviewEditor()
        {
            InitializeComponent();

            this.Loaded += GisPreviewEditor_Loaded;

            _workControl = this.imageBox.imageBox;
            _workControl.bIsEdit = true; //进入编辑状态

            // Each toolbar event is wired to the panel method of the same name, so the SharpArgs
            // or SharpParamChanageArgs built by the toolbar reach the panel unchanged, with the
            // window in between only at wiring time.
            this.gisEditTooler.SharpSaveing += _workControl.SharpSaveing;
            this.gisEditTooler.SharpCreateing += _workControl.SharpCreateing;
            this.gisEditTooler.CancelSharpCreate += _workControl.CancelSharpCreate;
            this.gisEditTooler.SharpParamChanaged += _workControl.SharpParamChanaged;
        }

        private void GisPreviewEditor_Loaded(object sender, RoutedEventArgs e)
        {
            var _p = this.recordList.CaseReviewInfo.nCounts;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Edit mode is turned off, then base.OnClosed raises the Closed event.
            _workControl.bIsEdit = false;
            base.OnClosed(e);
        }

        public AdvancedCCI.MainCCIPanel WorkControl
        {
            get
            {
                return _workControl;
            }
        }

        /// <summary>
        /// 待显示的图片信息
        /// </summary>
        public CaseCameraInfoGroupStruct CaseCameraInforGroupStructData
        {
            set
            {
                this.recordList.CaseReviewInfo = value;
            }
        }

        public string SharpFile
        {
            get
            {
                return _workControl.SharpFile;
            }
            set
            {
                _workControl.SharpFile = value;
            }
        }
    }
}
