/*
 * Loads the share-permission entries of one group for the current user and turns them into
 * ShareUserExtendModel nodes for an observable tree. AsynFindUsers fetches the list and passes it
 * to the list Converter, which filters by parent id, converts each entry with the single-model
 * Converter and adds Waiting placeholder rows. RemoveWaitingItem later takes a placeholder back
 * out, finding it by name equality with Waiting. The dictionary Converter builds a ShareUserModel
 * from a key-value row, and LoadShareUserNode nests a flat node list into a tree by parent id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Models.Entities;
using LansaLin.Service;

namespace LansaLin.CommonControlLibrary.Services {
    public class ShareUserService {

        /// <summary>
        /// 等待加载……
        /// </summary>
        public static readonly string Waiting = "正在加载请稍等……";
        /// <summary>
        /// 共享权限目录树
        /// </summary>
        /// <param name="gid">分组ID</param>
        public static ObservableCollection<ShareUserExtendModel> AsynFindUsers(string gid) {
            try {
                // Any exception is logged and null is returned instead of a collection, so callers
                // must check for null.
                var rs = UserInfoServerContext.AsynFindUser(XHBase.CurrentUser.Id, gid);
                return Converter(rs, gid);
            } catch (Exception ex) {
                LogHelper.Logger.Error("AsynFindUser 错误信息", ex);
                return null;
            }
        }
        /// <summary>
        /// 构建共享权限model [转换实体]
        /// </summary>
        public static ShareUserExtendModel Converter(ShareUserModel model) {
            // Every new node starts unchecked.
            return new ShareUserExtendModel() {
                id = model.id,
                name = model.name,
                pid = model.pid,
                ssequence = model.ssequence,
                type = model.type,
                policeno = model.policeno,
                IsChecked = false
            };
        }
        /// <summary>
        /// A missing key throws, and Convert.ToInt32 on a null value gives 0.
        /// </summary>
        public static ShareUserModel Converter(Dictionary<string, object> item) {
            return new ShareUserModel() {
                id = Convert.ToString(item["id"]),
                name = Convert.ToString(item["name"]),
                pid = Convert.ToString(item["pid"]),
                ssequence = Convert.ToInt32(item["ssequence"]),
                policeno = Convert.ToString(item["policeno"]),
                type = Convert.ToInt32(item["type"])
            };
        }
        /// <summary>
        /// 构建共享权限model [转换实体]
        /// </summary>
        public static ObservableCollection<ShareUserExtendModel> Converter(List<ShareUserModel> lstUserModel, string groupid) {
            var lstModel = new ObservableCollection<ShareUserExtendModel>();
            // Keeps only entries whose pid equals groupid, while a null, empty or whitespace
            // groupid keeps every entry. The same test is repeated after conversion.
            foreach (var model in lstUserModel.Where(u => u.pid == groupid || string.IsNullOrWhiteSpace(groupid))) {
                var tempModel = Converter(model);
                if (tempModel.pid == groupid || string.IsNullOrWhiteSpace(groupid))
                    lstModel.Add(tempModel);
            }
            foreach (var model in lstModel) {
                // A type 1 node with no children gets one placeholder child named Waiting, so the
                // tree can show it as expandable before its real children load.
                if (model.type == 1 && model.UserInfos.Count < 1)
                    model.UserInfos.Add(new ShareUserExtendModel() { id = "", type = 0, pid = model.id, name = Waiting });
            }
            // An empty result still returns one placeholder row rather than an empty collection.
            if (lstModel.Count == 0)
                lstModel.Add(new ShareUserExtendModel() { id = "", type = 0, name = Waiting });
            return lstModel;
        }
        /// <summary>
        /// 移除等待标志
        /// </summary>
        public static void RemoveWaitingItem(ShareUserExtendModel model) {
            // Does nothing when the model or its child list is null, and type 2 nodes are left
            // untouched.
            if (model?.UserInfos == null) return;
            if (model.type != 2) { 
                if (model.UserInfos.Any(u => u.name == Waiting) && model.UserInfos.Count > 0) {
                    // Only the first placeholder found is removed.
                    var waitingItem = model.UserInfos.Where(u => u.name == Waiting).FirstOrDefault();
                    if (waitingItem != null)
                        model.UserInfos.Remove(waitingItem);
                }
            }
        }
        /// <summary>
        /// 构建共享权限分级目录结构
        /// </summary>
        private static void LoadShareUserNode(ShareUserExtendModel node, List<ShareUserExtendModel> nodes) {
            // Moves each direct child of node out of the flat list into node.UserInfos, so the
            // list shrinks as the tree grows. For example, with A (id 1) and B and C (pid 1), both
            // end up under A and leave the list.
            while (nodes.Any(t => t.pid == node.id)) {
                var model = nodes.Where(t => t.pid == node.id).FirstOrDefault();
                node.UserInfos.Add(model);
                nodes.Remove(model);
            } //添加树的子节点
            // Recurses only into type 1 children, so nodes of other types never get children
            // attached.
            foreach (var o in node.UserInfos.Where(t => t.type == 1))
                LoadShareUserNode(o, nodes);
        }

    }
}
