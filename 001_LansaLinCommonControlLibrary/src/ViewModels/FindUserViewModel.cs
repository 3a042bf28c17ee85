/*
 * View model for a share dialog, in which the user searches for people, builds a target tree of
 * recipients, and saves by sharing a group with them. The constructor creates an empty target root
 * and a source root, keeps the unsearched source tree so an empty search can put it back, and
 * subscribes to messenger events that add or remove people in the target. SearchCommand swaps the
 * source tree for a flat list of results fetched on a background task. SaveCommand flattens the
 * target tree with GetAllNodes, drops the current user, runs SaveingAction, and then calls the
 * data layer with GroupId.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.Commons;
using System.Windows;
using System.Threading.Tasks;
using LansaLin.Service;
using System.Threading;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.BaseControlLibrary;
using System.Collections;
using LansaLin.Models.Enum;
using LansaLin.IModule;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class FindUserViewModel : ViewModelBase
    {
        /// <summary>
        /// When true, SaveCommand skips the share call entirely and only sets DialogResult to true.
        /// </summary>
        public bool IsExtendMode { get; set; }
        /// <summary>
        /// 分享前执行，返回 false 时取消分享
        /// </summary>
        public Func<bool> SaveingAction { get; set; }
        public FindUserViewModel()
        {
            Title = "分享";
            if (!IsInDesignMode)
            {
                // The target root starts with an empty child collection so the messenger handlers
                // below can add to it right away.
                ShareUserInfoTarget = new ShareUserExtendModel();
                ShareUserInfoTarget.UserInfos = new ObservableCollection<ShareUserExtendModel>();
                // The same root is kept in _shareUserInfoWithoutSearch so that clearing the search
                // puts this tree back instead of a result list.
                _shareUserInfoWithoutSearch = ShareUserInfo = new ShareUserExtendModel();
                ShareUserInfo.IsExpanded = true;
                // If the new root already holds children, the first one is expanded as well;
                // otherwise nothing more happens here.
                var firstLevelNode = ShareUserInfo.UserInfos.FirstOrDefault();
                if (firstLevelNode != null)
                {
                    firstLevelNode.IsExpanded = true;
                }
                Messenger.Default.Register<ShareUserExtendModel>(this, MessengerTokenEnum.NewShareUserEvent, (user) =>
                {
                    // The node added is the one returned by SimpleClone, not the sent instance,
                    // and its Parent is set to the target root.
                    ShareUserExtendModel sueCloude = user.SimpleClone();
                    if (ShareUserInfoTarget?.UserInfos != null && !ShareUserInfoTarget.UserInfos.Select(info => info.id).ToList().Contains(sueCloude.id)) //判断当前节点下是否包含该“人”节点，不考虑非直属下级
                    {
                        sueCloude.Parent = ShareUserInfoTarget;
                        ShareUserInfoTarget.UserInfos.Add(sueCloude);
                    }
                });
                Messenger.Default.Register<ShareUserExtendModel>(this, MessengerTokenEnum.RemoveShareUserEvent, (user) =>
                {
                    // The lookup walks the whole target tree, root included, whereas RemoveAll
                    // acts only on the root's direct children; every direct child with a matching
                    // id is removed.
                    if (ShareUserInfoTarget?.UserInfos != null && GetAllNodes(ShareUserInfoTarget).Select(info => info.id).ToList().Contains(user.id))//遍历所有节点查找是否选过该用户
                    {
                        ShareUserInfoTarget.UserInfos.RemoveAll(info => info.id == user.id);
                    }
                });
            }
        }
        /// <summary>
        /// Source tree built in the constructor; SearchCommand restores it when both the search
        /// text and the filter keyword are empty.
        /// </summary>
        private ShareUserExtendModel _shareUserInfoWithoutSearch;
        public string Title
        {
            get { return GetProperty(() => Title); }
            set { SetProperty(() => Title, value); }
        }
        public ShareUserExtendModel ShareUserInfo
        {
            get { return GetProperty(() => ShareUserInfo); }
            set { SetProperty(() => ShareUserInfo, value); }
        }
        public ShareUserExtendModel ShareUserInfoTarget
        {
            get { return GetProperty(() => ShareUserInfoTarget); }
            set { SetProperty(() => ShareUserInfoTarget, value); }
        }
        /// <summary>
        /// Holds the trimmed keyword from SearchText, while the search itself passes SearchText as
        /// entered.
        /// </summary>
        private ShareUserFilter _filter = new ShareUserFilter();

        public string SearchErrorMsg
        {
            get { return GetProperty(() => SearchErrorMsg); }
            set { SetProperty(() => SearchErrorMsg, value); }
        }
        public bool IsShowSearchErrorMsg
        {
            get { return GetProperty(() => IsShowSearchErrorMsg); }
            set { SetProperty(() => IsShowSearchErrorMsg, value); }
        }
        public string SearchText
        {
            get { return GetProperty(() => SearchText); }
            set
            {
                SetProperty(() => SearchText, value, () =>
                {
                    // Null text gives a null keyword, and "  ab " becomes "ab".
                    _filter.Keyword = value?.Trim();
                }); 
            }
        }
        private DelegateCommand _searchCommand;
        /// <summary>
        /// 搜索检索（已量控）
        /// </summary>
        public DelegateCommand SearchCommand
        {
            get
            {
                return _searchCommand ?? (_searchCommand = new DelegateCommand(() =>
                {
                    // Both must be empty to restore the unsearched tree; text made only of spaces
                    // is not empty here, so it still starts a search.
                    if (string.IsNullOrEmpty(SearchText) && string.IsNullOrEmpty(_filter.Keyword))
                    {
                        ShareUserInfo = _shareUserInfoWithoutSearch;
                        return;
                    }

                    // The lookup runs on a background task and the command returns before results
                    // arrive; a null result, such as after a logged service error, leaves the
                    // current tree as it was.
                    Task.Factory.StartNew(() =>
                    {
                        var userTemp = AsynFindUserByIdOrKeyword(keyword: SearchText)?.ToList();
                        if (userTemp != null)
                        {
                            // Each search builds a fresh root that holds the results as a flat
                            // list, and every result's Parent is pointed at that root.
                            ShareUserInfo = new ShareUserExtendModel();
                            ShareUserInfo.UserInfos = new ObservableCollection<ShareUserExtendModel>(userTemp);
                            ShareUserInfo.IsLoaded = true;//阻止下拉更新
                            foreach (var userInfo in ShareUserInfo.UserInfos)
                            {
                                userInfo.Parent = ShareUserInfo;
                            }
                        }
                    });
                }));
            }
        }
        /// <summary>
        /// Shows tipMsg for about two seconds on a background task, then clears the text and hides
        /// it again.
        /// </summary>
        private void ShowSearchTipMsg(string tipMsg)
        {
            Task.Factory.StartNew(() =>
            {
                SearchErrorMsg = tipMsg;
                IsShowSearchErrorMsg = true;
                Thread.Sleep(2000);
                SearchErrorMsg = string.Empty;
                IsShowSearchErrorMsg = false;
            });
        }
        /// <summary>
        /// Id of the group passed to ShareCustomerGroup when saving.
        /// </summary>
        public string GroupId
        {
            get; set;
        }
        /// <summary>
        /// Set to true after a successful share or in extend mode, and to false by CancellCommand
        /// and RemoveCmd.
        /// </summary>
        public bool? DialogResult
        {
            get { return GetProperty(() => DialogResult); }
            set { SetProperty(() => DialogResult, value); }
        }

        private DelegateCommand<System.Windows.Window> _saveCommand;
        /// <summary>
        /// 保存按钮
        /// </summary>
        public DelegateCommand<System.Windows.Window> SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new DelegateCommand<Window>(window =>
                {
                    if (!IsExtendMode)
                    {
                        // Finding the current user in the target tree only shows a warning; saving
                        // goes on, and that user is filtered out of the list below.
                        var list = ShareUserInfoTarget.GetShareUsersInTree(x => x.id == XHBase.CurrentUser.Id);
                        if (list.Count > 0)
                        {
                            XHNotifyIcon.ShowFancyBalloon("不可分享给本用户", "提示");
                        }

                        // Only person nodes are sent, each as a pair of its id and the string
                        // ShareUserAccessAdapter builds from its ShareAccess; the root and any
                        // non-person nodes are skipped.
                        var users = GetAllNodes(ShareUserInfoTarget)?.Where(userInfo => userInfo.IsPerson && userInfo.id != XHBase.CurrentUser.Id)?.Select(u => new Tuple<string, string>(u.id, ShareUserAccessAdapter.ToIntStringForAAA(u.ShareAccess)))?.ToList();
                        // With nobody left to share with, the command returns without any message
                        // and DialogResult is not set.
                        if (users == null || users.Count < 1)
                        {
                            return;
                        }

                        // SaveingAction runs after the list is built and before any service call,
                        // so a false return leaves nothing shared.
                        if (SaveingAction != null && !SaveingAction())
                        {
                            return;
                        }

                        try
                        {
                            // A false result shows a failure balloon and leaves DialogResult
                            // unchanged.
                            if (XHChannelInfoDal.ShareCustomerGroup(GroupId, users))
                            {
                                XHNotifyIcon.ShowFancyBalloon("已成功分享到指定用户！", "提示");
                                DialogResult = true;
                            }
                            else
                            {
                                XHNotifyIcon.ShowFancyBalloon("分享失败", "提示");
                            }
                        }
                        catch (Models.Entities.PririBexServiceException ex)
                        {
                            // For this exception type the service's own error text is shown; any
                            // other exception gets a generic prefix followed by its message.
                            LogHelper.Logger.Error(ex);
                            XHNotifyIcon.ShowFancyBalloon(ex.ErrorMessage, "提示");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Logger.Error(ex);
                            XHNotifyIcon.ShowFancyBalloon("保存失败:" + ex.Message, "提示");
                        }
                    }
                    else
                    {
                        DialogResult = true;
                    }
                }));
            }
        }
        private DelegateCommand _cancellCommand;
        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand CancellCommand
        {
            get
            {
                return _cancellCommand ?? (_cancellCommand = new DelegateCommand(() =>
                {
                    DialogResult = false;
                }));
            }
        }
        private DelegateCommand<ShareUserExtendModel> _removeCmd;
        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand<ShareUserExtendModel> RemoveCmd
        {
            get
            {
                // Sets DialogResult to false, the same as CancellCommand, whatever node is passed.
                return _removeCmd ?? (_removeCmd = new DelegateCommand<ShareUserExtendModel>((model) =>
                {
                    DialogResult = false;
                }));
            }
        }

        /// <summary>
        /// 查找联系人逻辑
        /// </summary>
        public IEnumerable<ShareUserExtendModel> AsynFindUserByIdOrKeyword(string id = "", string keyword = "")
        {
            // The service is queried with the current user's id plus the given id and keyword.
            // Select is deferred, so the mapping runs when the caller enumerates the result,
            // outside this try block; an exception from the call itself is logged and yields null.
            try
            {
                // Every result becomes an unchecked node of type 2, with the name falling back to
                // nickName when name is null.
                return UserInfoServerContext.AsynFindUserByIdOrKeyword(XHBase.CurrentUser.Id, id, keyword)?.Select(model =>
                                new ShareUserExtendModel()
                                {
                                    id = model.id,
                                    name = model.name ?? model.nickName
                                    ,
                                    pid = model.pid
                                    ,
                                    ssequence = model.ssequence
                                    ,
                                    type = 2
                                     ,
                                    policeno = model.policeno
                                     ,
                                    IsChecked = false
                                     ,
                                    postName = model.postName
                                });
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("AsynFindUser 错误信息", ex);
                return null;
            }
        }

        /// <summary>
        /// 遍历所有节点
        /// </summary>
        public IEnumerable<ShareUserExtendModel> GetAllNodes(ShareUserExtendModel userInfo, bool isRoot = true)
        {
            // Depth-first, parent before children: for root R with children A (which has child A1)
            // and B, the order is R, A, A1, B.
            if (isRoot)
            {
                // Recursive calls pass false so each child is yielded once by its parent's loop
                // and not again as a root; a null userInfo with isRoot true yields one null, then
                // stops.
                yield return userInfo;
            }

            if (userInfo?.UserInfos == null)
            {
                yield break;
            }

            foreach (var item in userInfo.UserInfos)
            {
                yield return item;
                if (item.UserInfos != null)
                {
                    var children = GetAllNodes(item, false);
                    if (children != null)
                    {
                        foreach (var child in children)
                        {
                            yield return child;
                        }
                    }
                }
            }
        }
    }
}
