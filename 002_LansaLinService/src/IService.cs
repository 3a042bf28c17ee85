/*
 * Declares the data-access contract for labels, organisations and channel lists, keyed by user id.
 * Paged channel queries come back wrapped in PageResultModel.
 */
using System.Collections.Generic;
using LansaLin.Entities;
using LansaLin.Models;

namespace LansaLin.Service
{
    public interface IService
    {
        List<LabelModel> GetAllLabels(string userId);
        List<LabelModel> GetSublevelLabels(string userId, string id);

        OrgsModel GetAllOrgsByUserId(string userId);

        PageResultModel<Channelinfo> GetLabelChannelList(string userId, string institutionid, string keyword, string labelids, int pageno, int pagesize = 50);

        PageResultModel<Channelinfo> GetPlatformList(string userid, string platformid, int pageno, int pagesize, string keyword,
    int constcategoryid,
    int cameraquality,
    int cameratype, string labelids, int client = 1);

        /// <summary>
        /// Takes the same filter parameters as GetPlatformList but returns OrgsModel, and its
        /// client parameter defaults to 0 rather than 1.
        /// </summary>
        OrgsModel GetPlatformCount(string userid, string platformid, int pageno, int pagesize, string keyword,
            int constcategoryid,
            int cameraquality,
            int cameratype, string labelids, int client = 0);
    }
}
