/*
 * Turns patrol group and camera-link requests into JSON posts to the remote service and checks
 * each reply. Every method copies fields from the caller's entity into an XH request object,
 * serializes it with JsonHelper, and posts it with HttpWebServerContext.HttpPostDownLoadString to
 * a fixed URI from PririBexRequestUrl. It then deserializes the reply and requires RetCode "000".
 * A null argument, an empty serialization, a null reply model or any other return code ends in a
 * plain Exception. The class keeps no state, and the two queries send the same request to the same
 * URI but read different lists from the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LansaLin.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service
{
    /// <summary>
    /// 处理轮巡业务请求
    /// </summary>
    public static class PatrolServerContext
    {
        /// <summary>
        /// 根据条件获取轮巡组列表
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static List<Patrolgroup> GetPatrolGroupList(Patrolgroup group)
        {
            // A null filter is rejected before any request is built.
            if (group == null)
            {
                throw new Exception("轮巡组查询:对象为空");
            }
            // Only Id, PatrolName and UserId go into the query, so no other field of the caller's
            // group reaches the service.
            var req = new XHPatrolGroup();           
            req.Id = group.Id;
            req.PatrolName = group.Patrolname;
            req.UserId = group.UserId;
            // A null or empty serialization result counts as a conversion failure and stops the
            // call before anything is posted.
            string reqJson = JsonHelper.SerializeObject(req);
            if (string.IsNullOrEmpty(reqJson))
            {
                throw new Exception("获取轮巡组列表：Json转换失败.");
            }
            // Posting and deserializing happen in one expression, so a null model here is reported
            // as a failed service request whatever the cause inside the helpers.
            PririBexPatrolGroupJsonModel getPatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPatrolGroupListRequestUri, reqJson), true);
            if (getPatrolGroupJsonModel == null)
            {
                throw new Exception("获取轮巡组列表:请求服务失败");
            }

            // "000" is the only return code accepted as success. For any other code the service's
            // Msg is shown, or a fixed unknown-error text when Msg is null or empty.
            if (getPatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("获取轮巡组列表:{0}", string.IsNullOrEmpty(getPatrolGroupJsonModel.Msg) ? "未知错误" : getPatrolGroupJsonModel.Msg));
            }

            // A successful reply with a null or empty PatrolGroupList yields an empty list, never
            // null.
            List<Patrolgroup> resultList = new List<Patrolgroup>();
            if (getPatrolGroupJsonModel.PatrolGroupList != null && getPatrolGroupJsonModel.PatrolGroupList.Count > 0)
            {
                foreach (XHPatrolGroup item in getPatrolGroupJsonModel.PatrolGroupList)
                {
                    // Six fields are copied into each Patrolgroup, and other request fields of the
                    // reply item, such as SValidState, are dropped.
                    Patrolgroup groupItem = new Patrolgroup();
                    groupItem.Id = item.Id;
                    groupItem.Patrolname = item.PatrolName;
                    groupItem.Patroltimes = item.PatrolTimes;
                    groupItem.Patroltimeinterval = item.PatrolTimeInterval;
                    groupItem.Patrolno = item.PatrolNo;
                    groupItem.UserId = item.UserId;
                    resultList.Add(groupItem);
                }
            }

            return resultList;

        }
        /// <summary>
        /// 获取轮巡组关联镜头配置
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static List<Channeltopatrolgroup> GetChanneltoPatrolGroupList(Patrolgroup group)
        {
            // A null group is rejected here as well, but the exception carries an empty message.
            if (group == null)
            {
                throw new Exception("");
            }
            // Builds the same request as GetPatrolGroupList and posts it to the same
            // GetPatrolGroupListRequestUri, so only the list read from the reply differs.
            var req = new XHPatrolGroup();         
            req.Id = group.Id;
            req.PatrolName = group.Patrolname;
            req.UserId = group.UserId;
            string reqJson = JsonHelper.SerializeObject(req);
            if (string.IsNullOrEmpty(reqJson))
            {
                throw new Exception("获取轮巡组列表：Json转换失败.");
            }
            PririBexPatrolGroupJsonModel getPatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPatrolGroupListRequestUri, reqJson), true);
            if (getPatrolGroupJsonModel == null)
            {
                throw new Exception("获取轮巡组列表:请求服务失败");
            }
            // Failure messages reuse the group-list wording, so a failed camera-link query reads
            // the same as a failed group query.
            if (getPatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("获取轮巡组列表:{0}", string.IsNullOrEmpty(getPatrolGroupJsonModel.Msg) ? "未知错误" : getPatrolGroupJsonModel.Msg));
            }
            List<Channeltopatrolgroup> resultList = new List<Channeltopatrolgroup>();
            // A null or empty ChannelToPatrolGroupList gives an empty result list rather than
            // null.
            if (getPatrolGroupJsonModel.ChannelToPatrolGroupList != null && getPatrolGroupJsonModel.ChannelToPatrolGroupList.Count > 0)
            {
                foreach (XHChannelToPatrolGroup item in getPatrolGroupJsonModel.ChannelToPatrolGroupList)
                {
                    // Field mapping for each link is left entirely to
                    // Channeltopatrolgroup.ConvertXHChannel.
                    Channeltopatrolgroup groupItem = Channeltopatrolgroup.ConvertXHChannel(item);

                    resultList.Add(groupItem);
                }
            }

            return resultList;
        }
        /// <summary>
        /// 添加轮巡组
        /// </summary>
        /// <param name="newGroup"></param>
        public static void AddPatrolGroup(Patrolgroup newGroup)
        {
            if (newGroup == null)
            {
                throw new Exception("轮巡组新增：新增轮巡组不能为空.");
            }
            XHPatrolGroup newPatrol = new XHPatrolGroup();
            newPatrol.Id = newGroup.Id;
            newPatrol.PatrolName = newGroup.Patrolname;
            newPatrol.UserId = newGroup.UserId;
            // New groups are always sent with SValidState 1. PatrolNo is not copied, so any number
            // set on newGroup is not sent.
            newPatrol.SValidState = (short)1;
            newPatrol.PatrolTimes = newGroup.Patroltimes;
            newPatrol.PatrolTimeInterval = newGroup.Patroltimeinterval;
            string json = JsonHelper.SerializeObject(newPatrol);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组新增:Json转换失败.");
            }

            // Success is signalled only by returning without an exception, and nothing from the
            // reply is handed back to the caller.
            PririBexPatrolGroupJsonModel addPatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddNewPatrolGroupRequestUri, json), true);
            if (addPatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组新增:服务返回消息Json转换失败");
            }
            if (addPatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组新增:服务请求失败[{0}]", string.IsNullOrEmpty(addPatrolGroupJsonModel.Msg) ? "未知错误" : addPatrolGroupJsonModel.Msg));
            }
        }
        /// <summary>
        /// 添加轮巡组关联镜头
        /// </summary>
        /// <param name="newCamera"></param>
        public static void AddChannelToPatrolGroup(Channeltopatrolgroup newCamera)
        {
            if (newCamera == null)
            {
                throw new Exception("轮巡组关联镜头新增：新增轮巡组不能为空.");
            }

            // The conversion builds the request from newCamera, and SValidState is then forced to
            // 1 whatever the conversion set.
            XHChannelToPatrolGroup newPatrol = newCamera.ConvertToXHChannelToPatrolGroup();
            newPatrol.SValidState = (short)1;
            string json = JsonHelper.SerializeObject(newPatrol);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组关联镜头新增:Json转换失败.");
            }

            PririBexPatrolGroupJsonModel addPatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddNewChannelToPatrolGroupRequestUri, json), true);
            if (addPatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组关联镜头新增:服务返回消息Json转换失败");
            }
            if (addPatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组关联镜头新增:服务请求失败[{0}]", string.IsNullOrEmpty(addPatrolGroupJsonModel.Msg) ? "未知错误" : addPatrolGroupJsonModel.Msg));
            }
        }
        /// <summary>
        /// Sends all links in one request instead of one post per link, with userId carried once at
        /// the top level. A null or empty list throws before anything is converted. Unlike
        /// AddChannelToPatrolGroup, each item keeps the SValidState its conversion gives.
        /// </summary>
        public static void AddChannelListsToPatrolGroup(List<Channeltopatrolgroup> newCameraLists, string userId)
        {
            if (newCameraLists == null || newCameraLists.Count < 1)
            {
                throw new Exception("轮巡组关联镜头新增：新增轮巡组不能为空.");
            }
            var reqJsonModel = new PririBexCameraListToParolGroupJsonModel();
            reqJsonModel.info = new List<XHChannelToPatrolGroup>();
            reqJsonModel.UserId = userId;
            foreach (var cameraItem in newCameraLists)
            {
                XHChannelToPatrolGroup newPatrol = cameraItem.ConvertToXHChannelToPatrolGroup();
                reqJsonModel.info.Add(newPatrol);
            }
            string json = JsonHelper.SerializeObject(reqJsonModel);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组关联镜头新增:Json转换失败.");
            }

            // The reply is read into the same list model type used for the request, and only its
            // RetCode and Msg are checked.
            PririBexCameraListToParolGroupJsonModel addPatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexCameraListToParolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddNewChannelListToPatrolGroupRequestUri, json), true);
            if (addPatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组关联镜头新增:服务返回消息Json转换失败");
            }
            if (addPatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组关联镜头新增:服务请求失败[{0}]", string.IsNullOrEmpty(addPatrolGroupJsonModel.Msg) ? "未知错误" : addPatrolGroupJsonModel.Msg));
            }
        }
        /// <summary>
        /// 删除轮巡组
        /// </summary>
        /// <param name="deleteGroup"></param>
        public static void DeletePatrolGroup(Patrolgroup deleteGroup)
        {
            if (deleteGroup == null)
            {
                throw new Exception("轮巡组删除：删除轮巡组不能为空.");
            }
            // Only Id, PatrolName and UserId are sent, and the times, interval and number stay at
            // their defaults.
            XHPatrolGroup newPatrol = new XHPatrolGroup();
            newPatrol.Id = deleteGroup.Id;
            newPatrol.PatrolName = deleteGroup.Patrolname;
            newPatrol.UserId = deleteGroup.UserId;
            string json = JsonHelper.SerializeObject(newPatrol);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组删除:Json转换失败.");
            }

            PririBexPatrolGroupJsonModel deletePatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeletePatrolGroupRequestUri, json), true);
            if (deletePatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组删除:服务返回消息Json转换失败");
            }
            if (deletePatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组删除:服务请求失败[{0}]", string.IsNullOrEmpty(deletePatrolGroupJsonModel.Msg) ? "未知错误" : deletePatrolGroupJsonModel.Msg));
            }
        }
        /// <summary>
        /// 删除轮巡组关联镜头
        /// </summary>
        /// <param name="deleteCamera"></param>
        public static void DeleteChannelToPatrolGroup(Channeltopatrolgroup deleteCamera)
        {
            if (deleteCamera == null)
            {
                throw new Exception("轮巡组删除：删除轮巡组不能为空.");
            }
            // The converted link is sent as is, with no SValidState override.
            XHChannelToPatrolGroup deletePatrol = deleteCamera.ConvertToXHChannelToPatrolGroup();
            string json = JsonHelper.SerializeObject(deletePatrol);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组关联镜头删除:Json转换失败.");
            }

            PririBexPatrolGroupJsonModel deletePatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeleteChannelToPatrolGroupRequestUri, json), true);
            if (deletePatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组关联镜头删除:服务返回消息Json转换失败");
            }
            if (deletePatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组关联镜头删除:服务请求失败[{0}]", string.IsNullOrEmpty(deletePatrolGroupJsonModel.Msg) ? "未知错误" : deletePatrolGroupJsonModel.Msg));
            }
        }

        /// <summary>
        /// 修改轮巡组
        /// </summary>
        /// <param name="updateGroup"></param>
        public static void UpdatePatrolGroup(Patrolgroup updateGroup)
        {

            // The null check reuses the add-operation message text, so a null update reads as a
            // failed add.
            if (updateGroup == null)
            {
                throw new Exception("轮巡组新增：新增轮巡组不能为空.");
            }
            // Unlike AddPatrolGroup, the update sends PatrolNo as well as the times and interval.
            XHPatrolGroup newPatrol = new XHPatrolGroup();
            newPatrol.Id = updateGroup.Id;
            newPatrol.PatrolName = updateGroup.Patrolname;
            newPatrol.UserId = updateGroup.UserId;
            newPatrol.PatrolTimes = updateGroup.Patroltimes;
            newPatrol.PatrolTimeInterval = updateGroup.Patroltimeinterval;
            newPatrol.PatrolNo = updateGroup.Patrolno;
            newPatrol.UserId = updateGroup.UserId;
            newPatrol.SValidState = (short)1;
            // Besides the group fields, the body carries TableId "8" and Action Update. The
            // request then goes to the shared GetCommonRequestUri instead of a patrol-specific
            // URI.
            newPatrol.TableId = 8.ToString();
            newPatrol.Action = Service.Enum.ServiceEnum.OperationTableType.Update;
            string json = JsonHelper.SerializeObject(newPatrol);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("轮巡组修改:Json转换失败.");
            }

            PririBexPatrolGroupJsonModel updatePatrolGroupJsonModel = JsonHelper.DeserializeJsonToObject<PririBexPatrolGroupJsonModel>(HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, json), true);
            if (updatePatrolGroupJsonModel == null)
            {
                throw new Exception("轮巡组修改:服务返回消息Json转换失败");
            }
            if (updatePatrolGroupJsonModel.RetCode != "000")
            {
                throw new Exception(string.Format("轮巡组修改:服务请求失败[{0}]", string.IsNullOrEmpty(updatePatrolGroupJsonModel.Msg) ? "未知错误" : updatePatrolGroupJsonModel.Msg));
            }
        }

    }
}
