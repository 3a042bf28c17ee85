/*
 * Handles drops of camera rows onto a tree of matrix plans. The drop handler gathers the dropped
 * camera view models and flattens group entries into their member cameras. It then hands the
 * result of Copy() on each camera's info to the plan view model singleton, together with the
 * target node's plan. The start, drag-over and dropped handlers are wired up but do nothing.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using System.Collections.Generic;
using System.Linq;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.Controls.DragHelper
{
    public class MatrixPlanTreeManager : TreeListDragDropManager
    {
        public MatrixPlanTreeManager() : base()
        {
            base.StartDrag += this.ThemeTreeDragDropManager_StartDrag;
            base.DragOver += this.ThemeTreeDragDropManager_DragOver;
            base.Drop += this.ThemeTreeDragDropManager_Drop;
            base.Dropped += this.ThemeTreeDragDropManager_Dropped;
        }

        #region 拖拽事件
        public void ThemeTreeDragDropManager_Dropped(object sender, TreeListDroppedEventArgs e)
        {

        }

        public void ThemeTreeDragDropManager_Drop(object sender, TreeListDropEventArgs e)
        {
            this.dragDropManager_Drop(sender, e);
        }

        public void ThemeTreeDragDropManager_DragOver(object sender, TreeListDragOverEventArgs e)
        {

        }

        public void ThemeTreeDragDropManager_StartDrag(object sender, TreeListStartDragEventArgs e)
        {

        }

        private void dragDropManager_Drop(object sender, TreeListDropEventArgs e)
        {
            // Handled is set before the target check, so a drop with no target node is handled too
            // and only shows the balloon.
            e.Handled = true;
            if (e.TargetNode == null)
            {
                XHNotifyIcon.ShowFancyBalloon("请选中需要添加镜头的预案 ！", "提示");
                return;
            }
            List<Channelinfo> dragCameras = new List<Channelinfo>();
            List<CameraInfoViewModel> draggedCameraViewModes = new List<CameraInfoViewModel>();
            foreach (TreeListNode drag in e.DraggedRows)
            {
                // Rows whose content is not a camera view model are left out without notice.
                CameraInfoViewModel node = drag.Content as CameraInfoViewModel;
                if (node == null)
                {
                    continue;
                }
                draggedCameraViewModes.Add(node);
            }
            GetChannelinfos(draggedCameraViewModes, dragCameras);
            MatrixPlanTreeViewModel.Instance.AddCamerasToPlan(dragCameras, e.TargetNode.Content as MatrixPlanTreeModel);
        }
        #endregion

        private void GetChannelinfos(List<CameraInfoViewModel> cameraViewModels, List<Channelinfo> dragCameras)
        {
            foreach (var cameraViewModel in cameraViewModels)
            {
                // The count check sits at the top of every loop pass and every recursion level
                // shares one list, so the total never passes 200. For example, a group of 150
                // followed by a group of 100 yields all 150 plus the first 50 of the second group.
                if (dragCameras.Count >= 200)
                {
                    return;
                }
                if (cameraViewModel.CameraType == Commons.CameraEnum.Group)
                {
                    GetChannelinfos(cameraViewModel.CameraTrees.ToList(), dragCameras);
                    continue;
                }
                dragCameras.Add(cameraViewModel.CameraInfo.Copy());
            }
        }
    }
}
