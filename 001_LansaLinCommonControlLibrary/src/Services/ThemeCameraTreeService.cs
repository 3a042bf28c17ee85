using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Enum;
using LansaLin.Service;
using Newtonsoft.Json;

namespace LansaLin.CommonControlLibrary.Services
{
    /// <summary>
    /// Loads the theme (customer group) tree one level at a time and makes its tree nodes.
    /// </summary>
    public class ThemeCameraTreeService
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static ThemeCameraTreeService Instance { get; } = new ThemeCameraTreeService();

        /// <summary>
        /// The groups right below a theme group, each carrying its own cameras; empty when the
        /// server gives nothing for the id.
        /// </summary>
        public IList<Channelgroupinfo> GetGroupNodeList(string id)
        {
            var tree = ChannelServerContext.AsyncGetAllCustomerGroupMsg(JsonConvert.SerializeObject(new { id, userid = XHBase.CurrentUser?.Id }), true);
            if (tree?.GroupInfos == null)
            {
                return new List<Channelgroupinfo>();
            }
            var groups = tree.GroupInfos.Where(g => g.Parentid == id).ToList();
            groups.ForEach(g => g.CameraInfos = tree.CameraInfos?.Where(c => c.Pid == g.Id).ToList());
            return groups;
        }

        /// <summary>
        /// The tree node of a group below parent; expandedChanged is called when it is expanded
        /// or collapsed, and with addWaiting an empty group shows a "loading" child until then.
        /// </summary>
        public CameraInfoViewModel ConverterGroup(Channelgroupinfo group, CameraInfoViewModel parent, ChannelViewType viewType, Action<CameraInfoViewModel> expandedChanged, bool addWaiting)
        {
            var node = CameraInfoViewModel.ConvertByChannelGroupInfo(group);
            node.ViewType = viewType;
            node.Parent = parent;
            node.ExpandedChangedEvent += expandedChanged;
            if (addWaiting && node.CameraTrees.Count == 0)
            {
                node.CameraTrees.Add(new CameraInfoViewModel(viewType) { Name = CameraInfoViewModel.Waiting, CameraType = CameraEnum.None });
            }
            return node;
        }

        /// <summary>
        /// The tree node of a camera below parent, in the parent's view.
        /// </summary>
        public CameraInfoViewModel ConverterCamera(Channelinfo camera, CameraInfoViewModel parent)
        {
            return new CameraInfoViewModel(parent.ViewType) { Parent = parent }.ChannelinfoToCameraInfo(camera);
        }
    }
}
