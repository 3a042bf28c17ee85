/*
 * A tree node for choosing users to share with, built on inherited id, name and type; type 2 marks
 * a person. Group nodes load their children from ShareUserService when first expanded and set each
 * child's Parent. IsShared spreads upward when set and downward when cleared, and a parent loses
 * it once no child is still shared. ShareAccess spreads downward. ShareView shows only the shared
 * children, so share changes call Refresh on it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.Services;
using LansaLin.IModule;
using LansaLin.Models.Entities;
using LansaLin.Models.Enum;

namespace LansaLin.CommonControlLibrary.Model
{
    /// <summary>
    /// 共享用户拓展信息
    /// </summary>
    public class ShareUserExtendModel : ShareUserModel
    {
        public ShareUserExtendModel()
        {
        }

        /// <summary>
        /// Each instance carries the two access levels offered for selection.
        /// </summary>
        public List<ShareUserAccess> ShareAccessCollection { get; set; } = new List<ShareUserAccess>() { ShareUserAccess.Read, ShareUserAccess.ReadAndWrite };

        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsLoaded { get; set; }

        public ListCollectionView ShareView { get; set; }

        /// <summary>
        /// ShareView stays null until the UserInfos setter runs, because this initial collection is
        /// not wrapped.
        /// </summary>
        private ObservableCollection<ShareUserExtendModel> _userInfos = new ObservableCollection<ShareUserExtendModel>();

        public ObservableCollection<ShareUserExtendModel> UserInfos
        {
            get { return _userInfos; }
            set
            {
                _userInfos = value;
                // Each assignment rebuilds the view over the new collection, or an empty one if it
                // is null. The view is not refreshed when a child's IsShared changes later.
                ShareView = new ListCollectionView(UserInfos ?? new ObservableCollection<ShareUserExtendModel>());
                ShareView.Filter = obj =>
                {
                    var userInfo = obj as ShareUserExtendModel;
                    return userInfo != null && userInfo.IsShared;
                };
                OnPropertyChanged("UserInfos");
            }
        }

        private bool _isShared;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                // Loading runs before the change notification, so children are already in place
                // when bound views react.
                OnIsExpandedChanged();
                OnPropertyChanged("IsExpanded");
            }
        }


        private void OnIsExpandedChanged()
        {
            if (IsExpanded && !IsLoaded)
            {
                // Loads children only on expansion and only until a load succeeds.
                LoadChildrenItems();
            }
        }


        #region LoadChildrenItems

        private bool _isExpanded;
        private bool _isLoadingChildrenItems;

        public void LoadChildrenItems()
        {
            // Stops a nested call from starting a second load while one is already in progress.
            if (_isLoadingChildrenItems)
            {
                return;
            }

            _isLoadingChildrenItems = true;

            // Person nodes never load children. IsLoaded is set only when the service returns a
            // non-null collection, so a null result lets the next expansion try again.
            if (!IsLoaded && !IsPerson)
            {
                UserInfos = ShareUserService.AsynFindUsers(id);

                ShareUserService.RemoveWaitingItem(this);

                if (UserInfos != null)
                {
                    foreach (var user in UserInfos)
                    {
                        // These Parent links let IsShared changes walk upward and let RemoveCmd
                        // reach the parent's list.
                        user.Parent = this;
                    }
                    IsLoaded = true;
                }
            }

            _isLoadingChildrenItems = false;
        }

        public ShareUserExtendModel Parent { get; set; }

        #endregion

        public bool IsPerson
        {
            get { return type == 2; }
        }

        #region IsShared

        public bool IsShared
        {
            get { return _isShared; }
            set
            {
                // Setting the same value returns early, which ends the back-and-forth between
                // parent and child.
                if (_isShared == value)
                {
                    return;
                }
                _isShared = value;

                OnIsSharedChanged();
            }
        }

        /// <summary>
        ///  IsShared改变时通知父节点
        /// </summary>
        private void OnIsSharedChanged()
        {
            // Sharing refreshes the parent's view so this node appears, then marks the parent
            // shared, which repeats up to the root. Sharing a person under a department under an
            // organisation marks all three.
            if (IsShared)
            {
                if (Parent != null)
                {
                    Parent.ShareView.Refresh();

                    if (!Parent.IsShared)
                    {
                        Parent.IsShared = true;
                    }
                }
            }
            else
            {
                if (UserInfos != null)
                {
                    // Unsharing clears each shared child, which repeats down the subtree. The
                    // parent is then cleared only if none of its children remain shared: if A and
                    // B are shared, unsharing A keeps the parent shared, and unsharing B clears
                    // it.
                    var sharedChildren = UserInfos.Where(child => child.IsShared).ToList();

                    if (sharedChildren.Count > 0)
                    {
                        sharedChildren.ForEach(child => child.IsShared = false);

                        ShareView.Refresh();
                    }
                }

                if (Parent != null)
                {
                    Parent.ShareView.Refresh();

                    if (Parent.IsShared)
                    {
                        if (Parent.UserInfos.All(c => !c.IsShared))
                        {
                            Parent.IsShared = false;
                        }
                    }
                }

            }
        }

        #endregion

        #region ShareAccess

        private ShareUserAccess _shareAccess = ShareUserAccess.Read;

        public ShareUserAccess ShareAccess
        {
            get { return _shareAccess; }
            set
            {
                if (_shareAccess == value)
                {
                    return;
                }
                _shareAccess = value;

                // Children are updated before this node's change notification is raised.
                OnShareAccessChanged();

                OnPropertyChanged("ShareAccess");
            }
        }

        /// <summary>
        /// ShareAccess改变时通知子节点
        /// </summary>
        private void OnShareAccessChanged()
        {
            if (UserInfos != null)
            {
                // Pushes the new value to every child that differs, which repeats down the whole
                // subtree; a child's change never reaches its parent.
                UserInfos.Where(userInfo => userInfo.ShareAccess != ShareAccess).ToList().ForEach(u => u.ShareAccess = ShareAccess);
            }
        }

        #endregion

        #region MouseLeftButtonDownCmd

        private DelegateCommand<MouseButtonEventArgs> _mouseLeftButtonDownCmd;

        public DelegateCommand<MouseButtonEventArgs> MouseLeftButtonDownCmd
        {
            get
            {
                return _mouseLeftButtonDownCmd ?? (_mouseLeftButtonDownCmd = new DelegateCommand<MouseButtonEventArgs>(
                           args =>
                           {
                               // Only double-clicks act. A person node sends itself with the
                               // AddSharePlayback token and becomes shared; for a group node,
                               // SetShareStatus(true, false) changes nothing.
                               if (args.ClickCount == 2)
                               {
                                   if (IsPerson)
                                   {
                                       Messenger.Default.Send(this, MessengerTokenEnum.AddSharePlayback);
                                   }

                                   SetShareStatus(true, false);
                               }
                           }));
            }
        }

        #endregion

        #region RemoveCmd

        private DelegateCommand _removeCmd;

        public DelegateCommand RemoveCmd
        {
            get
            {
                return _removeCmd ?? (_removeCmd = new DelegateCommand(() =>
                {
                    // Unsharing first updates the parent chain; only then is the node removed from
                    // its parent's collection. This needs Parent set, as it is for children loaded
                    // through LoadChildrenItems.
                    IsShared = false;

                    Parent.UserInfos.Remove(this);
                }));
            }
        }

        #endregion


        /// <summary>
        /// 正在共享的用户：视图上
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public List<ShareUserExtendModel> GetShareUsersInView(Predicate<ShareUserExtendModel> predicate)
        {
            List<ShareUserExtendModel> result = new List<ShareUserExtendModel>();

            // Visits this node before its children, depth-first. Only children that passed the
            // IsShared filter at the last view refresh are visited.
            if (predicate(this))
            {
                result.Add(this);
            }

            if (ShareView?.Count > 0)
            {
                foreach (var child in ShareView)
                {
                    var shareUserExtendModel = child as ShareUserExtendModel;
                    if (shareUserExtendModel != null)
                    {
                        result.AddRange(shareUserExtendModel.GetShareUsersInView(predicate));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 正在共享的用户，在数据源上
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public List<ShareUserExtendModel> GetShareUsersInTree(Predicate<ShareUserExtendModel> predicate)
        {
            List<ShareUserExtendModel> result = new List<ShareUserExtendModel>();

            // Walks the source collections, so every child is visited whatever its share state.
            // The order is the same pre-order as above.
            if (predicate(this))
            {
                result.Add(this);
            }

            if (UserInfos?.Count > 0)
            {
                foreach (ShareUserExtendModel item in UserInfos)
                {
                    if (item != null)
                    {
                        result.AddRange(item.GetShareUsersInTree(predicate));
                    }
                }
            }

            return result;
        }

        /// <param name="shareStatus">共享状态</param>
        /// <param name="includingChildren">修改子节点：true修改, false不修改</param>
        public void SetShareStatus(bool shareStatus, bool includingChildren)
        {
            if (includingChildren)
            {
                // Sets every person in the subtree, this node included. Each change then spreads
                // through the IsShared rules, so parents follow.
                GetShareUsersInTree(userInfo => userInfo.IsPerson).ForEach(person => person.IsShared = shareStatus);
            }
            else
            {
                if (IsPerson)
                {
                    IsShared = shareStatus;
                }
            }
        }

        /// <summary>
        /// 简易克隆 
        /// </summary>
        /// <returns></returns>
        public ShareUserExtendModel SimpleClone()
        {
            // Copies id, name, ShareAccess and type, and clones the children recursively. Parent,
            // IsShared, IsLoaded and IsExpanded are not copied, so cloned children have no Parent.
            ShareUserExtendModel clone = new ShareUserExtendModel
            {
                id = id,
                name = name,
                ShareAccess = ShareAccess,
                type = type
            };

            if (UserInfos != null)
            {
                clone.UserInfos = new ObservableCollection<ShareUserExtendModel>();
                foreach (var subUserInfo in UserInfos)
                {
                    clone.UserInfos.Add(subUserInfo.SimpleClone());
                }
            }

            return clone;
        }
    }
}
