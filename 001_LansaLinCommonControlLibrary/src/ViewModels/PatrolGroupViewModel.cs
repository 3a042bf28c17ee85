using System;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Service;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// A node of the patrol-group tree: the root (no group, its children are the current user's
    /// groups), a group (CameraType CameraGroup, GroupInfo set) or a camera of a group (CameraInfo
    /// set). A group's cameras are loaded when it is first expanded or started.
    /// </summary>
    public class PatrolGroupViewModel : ViewModelBase
    {
        /// <summary>
        /// An empty node.
        /// </summary>
        public PatrolGroupViewModel()
        {
            PatrolTrees = new ObservableCollection<PatrolGroupViewModel>();
        }

        /// <summary>
        /// The text shown for the node.
        /// </summary>
        public string Name
        {
            get { return GetProperty(() => Name); }
            set { SetProperty(() => Name, value); }
        }

        /// <summary>
        /// CameraGroup for a group node.
        /// </summary>
        public CameraEnum CameraType { get; set; }

        /// <summary>
        /// The group of a group node.
        /// </summary>
        public Patrolgroup GroupInfo { get; set; }

        /// <summary>
        /// The camera of a camera node.
        /// </summary>
        public Channeltopatrolgroup CameraInfo { get; set; }

        /// <summary>
        /// The group of a camera node (or of a group: the root).
        /// </summary>
        public PatrolGroupViewModel ParentItem { get; set; }

        /// <summary>
        /// The child nodes.
        /// </summary>
        public ObservableCollection<PatrolGroupViewModel> PatrolTrees { get; private set; }

        /// <summary>
        /// How many cameras the group holds.
        /// </summary>
        public int PatrolGroupCamerasCount
        {
            get { return GetProperty(() => PatrolGroupCamerasCount); }
            set { SetProperty(() => PatrolGroupCamerasCount, value); }
        }

        /// <summary>
        /// Whether the node is selected in the tree.
        /// </summary>
        public bool IsSelected
        {
            get { return GetProperty(() => IsSelected); }
            set { SetProperty(() => IsSelected, value); }
        }

        /// <summary>
        /// Whether the node is expanded; expanding a group whose cameras are not loaded loads them.
        /// </summary>
        public bool IsExpanded
        {
            get { return GetProperty(() => IsExpanded); }
            set { SetProperty(() => IsExpanded, value, OnIsExpandedChanged); }
        }

        /// <summary>
        /// Whether the group is patrolling (set by the player that runs it).
        /// </summary>
        public bool IsRunning
        {
            get { return GetProperty(() => IsRunning); }
            set { SetProperty(() => IsRunning, value); }
        }

        /// <summary>
        /// Whether the running patrol is paused.
        /// </summary>
        public bool IsPausing
        {
            get { return GetProperty(() => IsPausing); }
            set { SetProperty(() => IsPausing, value); }
        }

        /// <summary>
        /// In one cell or in all cells.
        /// </summary>
        public PatrolGroupRunTypeEnum RunType { get; set; }

        /// <summary>
        /// Fills the children from the server: the current user's groups (each with a "loading"
        /// child) for the root, the group's cameras for a group. Failures throw.
        /// </summary>
        public void LoadPatrols()
        {
            PatrolTrees.Clear();
            if (GroupInfo == null)
            {
                foreach (var group in PatrolServerContext.GetPatrolGroupList(new Patrolgroup { UserId = XHBase.CurrentUser?.Id }))
                {
                    var node = new PatrolGroupViewModel { GroupInfo = group, Name = group.Patrolname, CameraType = CameraEnum.CameraGroup, ParentItem = this };
                    node.PatrolTrees.Add(new PatrolGroupViewModel { Name = CameraInfoViewModel.Waiting, ParentItem = node });
                    PatrolTrees.Add(node);
                }
                return;
            }
            foreach (var camera in PatrolServerContext.GetChanneltoPatrolGroupList(GroupInfo))
            {
                PatrolTrees.Add(new PatrolGroupViewModel { CameraInfo = camera, Name = camera.Channelname, ParentItem = this });
            }
            PatrolGroupCamerasCount = PatrolTrees.Count;
        }

        private void OnIsExpandedChanged()
        {
            if (IsExpanded && GroupInfo != null && PatrolTrees.FirstOrDefault()?.Name == CameraInfoViewModel.Waiting)
            {
                try
                {
                    LoadPatrols();
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error(ex);
                }
            }
        }
    }
}
