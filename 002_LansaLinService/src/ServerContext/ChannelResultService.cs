/*
 * Fetches three lists from a remote service: police stations, the personnel at a station, and the
 * cameras a person passed on one day. Each method serializes an anonymous object to JSON, posts it
 * with HttpWebServerContext.HttpPostDownLoadString to a URL from PririBexRequestUrl, and returns
 * the List of a PririBexJsonListModel. The methods share no state. An empty reply throws, while a
 * reply that deserializes to null gives null.
 */
using System;
using System.Collections.Generic;
using LansaLin.Entities.BluetoothSupervisor;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class ChannelResultService
    {
        /// <summary>
        /// 获取派出所列表
        /// </summary>
        /// <returns></returns>
        public IList<PoliceStation> GetPoliceStation(string userId)
        {
            var requestJson = new { userId }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetgetPoliceStationUrl, requestJson);
            // An empty or null reply throws before any parsing is tried.
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("获取派出所列表：Json转换异常.");
            }
            var responseModel = responseJson.DeserializeJsonToObject<PririBexJsonListModel<PoliceStation>>(IsNewtonsoft: true);
            // This is null when the reply deserializes to null; otherwise it is whatever List
            // holds, which may itself be null.
            return responseModel?.List;
        }

        /// <summary>
        /// 获取派出所审讯人员列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="policeStationId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public IList<PersonnelInfo> GetPersonnelInfo(string userId, string policeStationId, DateTime? date = null)
        {
            // With no date, both fDate and tDate are null. With a day D, fDate is D 00:00:00 and
            // tDate is midnight of D+1 minus one second, which is D 23:59:59, so the window covers
            // the whole day.
            var requestJson = new
            {
                userId,
                policeStationId,
                fDate = date?.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                tDate = date?.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
            }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetgetPersonnelInfoUrl, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("获取审讯人员列表：Json转换异常.");
            }
            var responseModel = responseJson.DeserializeJsonToObject<PririBexJsonListModel<PersonnelInfo>>(IsNewtonsoft: true);
            return responseModel?.List;
        }

        /// <summary>
        /// 获取审讯人员经过的摄像头列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IList<ChannelResult> GetChannelResult(string userId,string policeStationId, DateTime date, string personnelId)
        {
            // This uses the same one-day window as GetPersonnelInfo, but date is required here, so
            // neither bound can be null; .Date drops the time of day.
            var requestJson = new
            {
                userId,
                policeStationId,
                personnelId,
                fDate = date.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                tDate = date.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
            }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetgetChannelResultUrl, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("获取审讯人员经过的摄像头列表：Json转换异常.");
            }
            var responseModel = responseJson.DeserializeJsonToObject<PririBexJsonListModel<ChannelResult>>(IsNewtonsoft: true);
            return responseModel?.List;
        }
    }
}
