/*
 * Wraps requests to a remote 3A service. Each public method serializes its arguments into a JSON
 * body, posts it to a URL from PririBexRequestUrl through HttpWebServerContext, and turns the
 * reply into application models. Label and online-count calls return the deserialized payload. The
 * organization calls rebuild a tree from a flat list with Bind and FindDownward, under a made-up
 * root named "顶点". The channel-list calls map each camera record through
 * ChannelinfoService.ConvertCameraInfo into a PageResultModel. No state is kept between calls, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using LansaLin.Models;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using LansaLin.Entities;
using LansaLin.Utilities.Common;
using Com.Xh.XEye.Authority.Camera.Bean;
using LansaLin.Service.Custom;
using LansaLin.Models.Entities;

namespace LansaLin.Service
{
    //3A请求接口
    public class AAAService : IService
    {
        public AAAService()
        {

        }

        /// <summary>
        /// 获取所有标签枚举项
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <returns>所有标签</returns>
        public List<LabelModel> GetAllLabels(string userId)
        {
            // The anonymous object's property names become the JSON keys of the request body, so
            // renaming a property changes what the service receives.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userId
            });

            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAllLabelsRequestUri, param);

            // A null or empty reply raises an exception instead of producing an empty list, so
            // callers must be ready to catch it.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("3A服务：请求失败.");
            }

            return JsonHelper.DeserializeJsonToObject<PririBexJsonMarkListBaseModel<List<LabelModel>>>(data, true).MarkList;
        }
        

        /// <summary>
        /// 获取子级标签
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="id">标签标识</param>
        /// <returns>子级标签</returns>
        public List<LabelModel> GetSublevelLabels(string userId, string id)
        {
            // The label key is sent spelled LableId exactly as written here, next to UserId.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userId,
                LableId = id
            });

            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSublevelLabelsRequestUri, param);

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("3A服务：请求失败.");
            }

            return JsonHelper.DeserializeJsonToObject<PririBexJsonMarkListBaseModel<List<LabelModel>>>(data, true).MarkList;
        }



        /// <summary>
        /// 获取用户可操作的所有机构
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <returns>机构</returns>
        public OrgsModel GetAllOrgsByUserId(string userId)
        {
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userId
            });

            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAllOrgsByUserIdRequestUri, param);

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("3A服务：请求失败.");
            }

            // The reply is read as a flat list of organizations, each linked to its parent only by
            // Pid.
            var orgCollectionList = JsonHelper.DeserializeJsonToObject<PririBexJsonOrgsBaseModel<List<OrgsModel>>>(data, true);

            // The returned root exists only on the client side: its ChildrenOrgs are the top-level
            // organizations that Bind found.
            return new OrgsModel
            {
                Name = "顶点",
                ChildrenOrgs = Bind(orgCollectionList.Orgs)
            };
        }

        /// <summary>
        /// Builds a forest in one pass. A node whose Pid is "0" or null becomes a root. Any other
        /// node is appended to the parent that FindDownward finds by Id. Because the search covers
        /// the whole list, input order does not matter: for A(1, Pid 0), B(2, Pid 1), C(3, Pid 2)
        /// the result is A→B→C. A node whose parent id is absent is dropped. A found parent must
        /// have a non-null ChildrenOrgs list.
        /// </summary>
        List<OrgsModel> Bind(List<OrgsModel> nodes)
        {
            List<OrgsModel> roots = new List<OrgsModel>();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Pid == "0" || nodes[i].Pid == null)
                {
                    roots.Add(nodes[i]);
                }
                else
                {
                    OrgsModel p = FindDownward(nodes, nodes[i].Pid);
                    if (p != null)
                    {
                        p.ChildrenOrgs.Add(nodes[i]);
                    }
                }
            }

            return roots;
        }

        /// <summary>
        /// Depth-first search that checks each node before its subtree and returns the first node
        /// whose Id matches. It returns null for a null list or when nothing matches. Attached
        /// children stay in the top-level list too, so the same object can be reached by two paths.
        /// </summary>
        OrgsModel FindDownward(List<OrgsModel> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Id == id)
                {
                    return nodes[i];
                }
                else
                {
                    OrgsModel o = FindDownward(nodes[i].ChildrenOrgs, id);
                    if (o != null)
                    {
                        return o;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// 获取镜头列表信息,更新至宏视
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="institutionid">机构标识</param>
        /// <param name="keyword">关键字,不填查询所有</param>
        ///<param name="pageno">页数</param>
        /// <param name="pagesize">每页大小</param>
        /// <returns>镜头列表</returns>
        public PageResultModel<Channelinfo> GetLabelChannelList(string userId, string institutionid, string keyword, string labelids, int pageno, int pagesize = 50)
        {
            // Keys mix casing, with institutionid lowercase beside UserId and PageNo, and are sent
            // as written.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userId,
                institutionid = institutionid,
                Keyword = keyword,
                LabelIds = labelids,
                PageNo = pageno,
                PageSize = pagesize
            });
            // Logs the request string's hash code and the time, so this line can be paired with
            // the one printed after the reply; different requests can share a hash.
            Console.WriteLine(string.Format("请求镜头：{0}  TIME:{1}", param.GetHashCode(), DateTime.Now.ToString("HH:mm:ss")));
            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetLabelChannelList, param);

            Console.WriteLine(string.Format("从3a获取镜头数据完毕,param:{0}", param.GetHashCode()));
          

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("3A服务：请求失败.");
            }

            // The reply carries a PageResult with paging fields and a list of XHCameraInfo
            // records.
            PririBexJsonPageResultBaseModel<XHCameraInfo> pageResult = JsonHelper.DeserializeJsonToObject<PririBexJsonPageResultBaseModel<XHCameraInfo>>(data, true);

            PageResultModel<Channelinfo> resultModel = new PageResultModel<Channelinfo>();
            resultModel.PageNum = pageResult.PageResult.PageNum;
            resultModel.Flag = pageResult.PageResult.Flag;
            resultModel.Pages = pageResult.PageResult.Pages;
            resultModel.PageSize = pageResult.PageResult.PageSize;
            resultModel.Total = pageResult.PageResult.Total;
            // The list starts empty, so callers get an empty list rather than null when the reply
            // has no records.
            resultModel.List = new List<Channelinfo>();

            if (pageResult.PageResult.List != null)
            {
                foreach (XHCameraInfo item in pageResult.PageResult.List)
                {
                    // Each camera record is converted one at a time, and the reply's order is
                    // kept.
                    Channelinfo channelInfo = ChannelinfoService.ConvertCameraInfo(item);
                    resultModel.List.Add(channelInfo);
                }
            }

            return resultModel;

        }

        /// <summary>
        /// 获取平台机构数量
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="platformId">平台标识</param>
        /// <param name="pageno">页数</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="keyword">关键字,不填查询所有</param>
        /// <param name="constCategoryId">获取宏视类型</param>
        /// <param name="cameraQuality">镜头清晰度</param>
        /// <param name="cameraType">镜头类型</param>
        /// <param name="labelIds">标签</param>
        public OrgsModel GetPlatformCount(string userid, string platformid, int pageno, int pagesize, string keyword, int constcategoryid, int cameraquality, int cameratype, string labelids, int client = 0)
        {
            // client defaults to 0 here, while GetPlatformList defaults it to 1.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userid,
                PlatformId = platformid,
                PageNo = pageno,
                PageSize = pagesize,
                KeyWord = keyword,
                constCategoryId = constcategoryid,
                CameraQuality = cameraquality,
                CameraType = cameratype,
                LabelIds = labelids,
                Client = client
            });
            // This reply is not checked for emptiness, and a null reply makes the Replace call
            // throw. Replace rewrites every "result" in the raw text, values included, so the list
            // is read into Orgs.
            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPlatformCountRequestUri, param);

            //所以前缀result需要换成orgs

            var orgCollectionList = JsonHelper.DeserializeJsonToObject<PririBexJsonOrgsBaseModel<List<OrgsModel>>>(data.Replace("result", "orgs"), true);

            // When the reply has no organizations, the root holds one hard-coded organization
            // instead of an empty child list.
            if (orgCollectionList.Orgs == null)
                return new OrgsModel
                {
                    Name = "顶点",
                    ChildrenOrgs = new List<OrgsModel>(){
                        new OrgsModel(){Id="57dbdc1127f341cea58",Pid="0",Name="示例机构"}
                    }
                };

            // Same tree building as GetAllOrgsByUserId, under the same root name.
            return new OrgsModel
            {
                Name = "顶点",
                ChildrenOrgs = Bind(orgCollectionList.Orgs)
            };
        }


        /// <summary>
        /// 获取平台机构镜头列表
        /// </summary>
        /// <param name="userid">用户标识</param>
        /// <param name="platformid">平台标识</param>
        /// <param name="pageno">页数</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="keyword">关键字,不填查询所有</param>
        /// <param name="constcategoryid">获取宏视类型</param>
        /// <param name="cameraquality">镜头清晰度</param>
        /// <param name="cameratype">镜头类型</param>
        /// <param name="labelids">标签</param>
        /// <param name="client">查询端</param>
        public PageResultModel<Channelinfo> GetPlatformList(string userid, string platformid, int pageno, int pagesize, string keyword, int constcategoryid, int cameraquality, int cameratype, string labelids, int client = 1)
        {
            // Same filters as GetPlatformCount plus a fixed flag = 1.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userid,
                PlatformId = platformid,
                PageNo = pageno,
                PageSize = pagesize,
                KeyWord = keyword,
                constCategoryId = constcategoryid,
                CameraQuality = cameraquality,
                CameraType = cameratype,
                LabelIds = labelids,
                Client = client,
                flag = 1
            });
            // Both log lines are printed before the request is sent.
            Console.WriteLine(string.Format("请求镜头：{0}  TIME:{1}", param.GetHashCode(), DateTime.Now.ToString("HH:mm:ss")));
            Console.WriteLine(string.Format("从3a获取镜头数据完毕,param:{0}", param.GetHashCode()));

            // This call reads the reply as a stream, and the using block disposes it after parsing
            // and on every exit path.
            using (System.IO.Stream data = HttpWebServerContext.HttpPost(PririBexRequestUrl.GetPlatformListRequestUri, param))
            {
                PlatforReturnMsg pageResult;
                try
                {
                    if (data != null)
                    {
                        // The body is parsed as a protobuf PlatforReturnMsg, not JSON.
                        pageResult = PlatforReturnMsg.Parser.ParseFrom(data);
                    }
                    else
                    {
                        // A null stream or a parse error yields an empty message, so the method
                        // returns an empty page instead of throwing.
                        pageResult = new PlatforReturnMsg();
                    }
                }
                catch (Exception)
                {
                    pageResult = new PlatforReturnMsg();
                }
                // Guarantees PageResult is non-null, so the field reads below get default values
                // rather than failing.
                pageResult.PageResult = pageResult.PageResult ?? new PageResult();

                var resultModel = new PageResultModel<Channelinfo>
                {
                    PageNum = pageResult.PageResult.PageNum,
                    Pages = pageResult.PageResult.Pages,
                    PageSize = pageResult.PageResult.PageSize
                };
                try
                {
                    // Total goes through its string form into an int. A value outside the int
                    // range makes int.Parse throw, and the exception is rethrown unchanged.
                    resultModel.Total = int.Parse(pageResult.PageResult.Total.ToString());
                }
                catch (Exception)
                {
                    throw;
                }

                resultModel.List = new List<Channelinfo>();
                // Records are converted only when the list is present; otherwise the page keeps
                // its empty list.
                if (pageResult.PageResult.List != null)
                {
                    foreach (CameraBean item in pageResult.PageResult.List)
                    {
                        Channelinfo channelInfo = ChannelinfoService.ConvertCameraInfo(item);
                        resultModel.List.Add(channelInfo);
                    }
                }

                return resultModel;
            }
        }

        /// <summary>
        /// 获取平台在线数量
        /// </summary>
        public PlatformOnlineCountModel GetPlatformOnlineCount(string userid, string platformid)
        {
            // Every filter is sent blank or zero, so the count covers the whole platform rather
            // than a filtered subset.
            string param = JsonHelper.SerializeObject(new
            {
                UserId = userid,
                PlatformId = platformid,
                KeyWord = "",
                constCategoryId = 0,
                CameraQuality = 0,
                CameraType = 0,
                LabelIds = "",
                typeId = "",
                labelsId = "",
                PageNo = 0,
                PageSize = 0
            });
            string data = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPlatformOnlineCountRequestUri, param);

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("3A服务：请求失败.");
            }

            // Returns null when deserialization gives nothing or msg is not exactly "success".
            // Callers must therefore handle null, as opposed to the exception thrown for an empty
            // reply.
            var orgCollectionList = JsonHelper.DeserializeJsonToObject<PlatformOnlineCountModel>(data, true);
            if (orgCollectionList == null || orgCollectionList.msg != "success")
                return null;
            else
                return orgCollectionList;
        }
    }
}
