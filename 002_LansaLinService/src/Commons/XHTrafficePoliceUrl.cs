/*
 * Builds absolute HTTP endpoint addresses for a police-service backend from one base address. The
 * constructor reads the server IP and port from ClientConfig.Instance once and keeps them as a
 * base Uri. Each property then passes a fixed relative path under police/ to GetHttpUri, which
 * resolves it against that base and returns the absolute string. Because the base is captured at
 * construction, a later change to the config is seen only by a new instance.
 */
using LansaLin.Entities.Entities;
using System;

namespace LansaLin.Service.Commons
{
    public class XHTrafficePoliceUrl
    {
        /// <summary>
        /// Holds only scheme, host and port. It is set once in the constructor, and every relative
        /// path is resolved against it.
        /// </summary>
        private readonly Uri _host;

        /// <summary>
        /// ClientConfig.Instance must be ready before construction. An IP or port that does not
        /// form a valid absolute URI makes new Uri throw UriFormatException here.
        /// </summary>
        public XHTrafficePoliceUrl()
        {
            var uri = $"http://{ClientConfig.Instance.Server_41_Ip}:{ClientConfig.Instance.Server_41_Port}/";
            _host = new Uri(uri);
        }

        /// <summary>
        /// Turns a relative endpoint path into an absolute URI string. Every property in this class
        /// calls it, and it throws ArgumentException rather than returning null or empty.
        /// </summary>
        private string GetHttpUri(string path)
        {
            // Null, empty and whitespace-only paths are rejected before resolution, since an empty
            // path would resolve to the bare base address.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("接口路径不能为空！", nameof(path));
            }

            // TryCreate combines base and path by relative-URI rules, so a path that is itself an
            // absolute URI replaces the base entirely. AbsoluteUri returns the escaped form; for
            // example, a space becomes %20.
            if (Uri.TryCreate(_host, path, out Uri uri))
            {
                return uri.AbsoluteUri;
            }

            // Reached only when the path cannot be parsed as a URI relative to the base.
            throw new ArgumentException("接口相对路径错误！", nameof(path));
        }

        /// <summary>
        /// 路口列表
        /// </summary>
        public string GetPeccancyAddressRequestUri
        {
            // Nothing is cached: each read of any of these getters builds a new string and re-runs
            // the checks in GetHttpUri.
            get
            {
                return GetHttpUri("police/getRoadListBycameraIds");
            }
        }

        /// <summary>
        /// 违章类型列表
        /// </summary>
        public string GetPeccancyProjectRequestUri
        {
            get
            {
                return GetHttpUri("police/getPeccancyListBycameraIds");
            }
        }

        /// <summary>
        /// 查字典
        /// </summary>
        public string GetPeccancyAddressRequestUri2
        {
            get
            {
                // Resolves the getInfoDictionaryByKind endpoint, which differs from the one behind
                // GetPeccancyAddressRequestUri despite the similar name.
                return GetHttpUri("police/getInfoDictionaryByKind");
            }
        }

        /// <summary>
        /// 违章类型列表
        /// </summary>
        public string GetPeccancyProjectRequestUri2
        {
            get
            {
                return GetHttpUri("police/getWzxxInfo");
            }
        }

        /// <summary>
        /// 高空抛物上报
        /// </summary>
        public string GetProcessUploadRequestUri
        {
            get
            {
                return GetHttpUri("police/savePeccancy");
            }
        }

        /// <summary>
        /// 违章抓拍上报
        /// </summary>
        public string GetAutoPeccancyUploadRequestUri
        {
            get
            {
                return GetHttpUri("police/saveAutoPeccancy");
            }
        }

        /// <summary>
        /// 拥堵上报
        /// </summary>
        public string GetCongestionUploadRequestUri
        {
            get
            {
                return GetHttpUri("police/saveCongest");
            }
        }

        /// <summary>
        /// 图片，音频，视频上传
        /// </summary>
        public string GetUploadFileRequestUri
        {
            get
            {
                // A single upload address covers images, audio and video alike, so the media kind
                // is not part of the URI.
                return GetHttpUri("police/uploadFile");
            }
        }

        /// <summary>
        /// 违章上报--记录
        /// </summary>
        public string GetPeccancyRecordRequestUri
        {
            get
            {
                return GetHttpUri("police/queryPeccancy");
            }
        }

        /// <summary>
        /// 查询交通民警
        /// </summary>
        public string GetTrafficRanksRequestUri
        {
            get
            {
                return GetHttpUri("police/getPoliceListByOrgId");
            }
        }

        /// <summary>
        /// 查询报警数据
        /// </summary>
        public string GetQueryAutoPeccancyRequestUri
        {
            get
            {
                return GetHttpUri("police/queryAutoPeccancy");
            }
        }

        /// <summary>
        /// 查询报警数据详情
        /// </summary>
        public string GetAutoPeccancyDetailRequestUri
        {
            get
            {
                return GetHttpUri("police/getAutoPeccancyDetail");
            }
        }

        /// <summary>
        /// 统计
        /// </summary>
        public string GetPerformanceRequestUri
        {
            get
            {
                return GetHttpUri("police/countPlan");
            }
        }

        /// <summary>
        /// 预案列表
        /// </summary>
        public string GetPreplanInfoRequestUri
        {
            get
            {
                return GetHttpUri("police/queryXhJjPlan");
            }
        }

        /// <summary>
        /// 预案详情
        /// </summary>
        public string GetPlanInfoRequestUri
        {
            get
            {
                return GetHttpUri("police/queryXhJjPlanDetail");
            }
        }

        /// <summary>
        /// 预案类型
        /// </summary>
        public string GetPreplanTypeRequestUri
        {
            get
            {
                return GetHttpUri("police/getXhJjPlanKindList");
            }
        }

        /// <summary>
        /// 机构列表
        /// </summary>
        public string GetOrganizationRequestUri
        {
            get
            {
                return GetHttpUri("police/getXhJjPlanOrgVoList");
            }
        }

        /// <summary>
        /// 预案点列表
        /// </summary>
        public string GetPlansRequestUri
        {
            get
            {
                return GetHttpUri("police/queryXhJjPlanList");
            }
        }

        /// <summary>
        /// 日志所属服务器
        /// </summary>
        public string GetLogInfoRequestUri
        {
            get
            {
                return GetHttpUri("police/saveXhJjOperateLog");
            }
        }

        /// <summary>
        /// 预案记录
        /// </summary>
        public string GetSavePlanRecordRequestUri
        {
            get
            {
                return GetHttpUri("police/savePlanRecord");
            }
        }

        /// <summary>
        /// 新增/修改机构
        /// </summary>
        public string CreateOrModifyOrganizationRequestUri
        {
            get
            {
                // One address serves both create and modify; nothing in the URI distinguishes the
                // two cases.
                return GetHttpUri("police/saveOrg");
            }
        }

        /// <summary>
        /// 删除机构
        /// </summary>
        public string DeleteOrganizationRequestUri
        {
            get
            {
                return GetHttpUri("police/deleteOrg");
            }
        }

        /// <summary>
        /// 新增/修改预案
        /// </summary>
        public string CreateOrModifyPreplanRequestUri
        {
            get
            {
                return GetHttpUri("police/saveXhJjPlan");
            }
        }
        
        /// <summary>
        /// 删除预案
        /// </summary>
        public string DeletePreplanRequestUri
        {
            get
            {
                return GetHttpUri("police/deleteXhJjPlan");
            }
        }
        
        /// <summary>
        /// 查询机构成员树
        /// </summary>
        public string GetOrgUserTreeUri
        {
            get
            {
                return GetHttpUri("police/getOrgTree");
            }
        }

        /// <summary>
        /// 发送密码到手机
        /// </summary>
        public string SendMessageRequestUri
        {
            get
            {
                return GetHttpUri("police/sendMessage");
            }
        }

        /// <summary>
        /// 校验接收的手机验证码
        /// </summary>
        public string CheckMessageRequestUri
        {
            get
            {
                return GetHttpUri("police/checkMessage");
            }
        }

        /// <summary>
        /// 获取信号灯信息
        /// </summary>
        public string GetLhybhByCameraIdRequestUri
        {
            get
            {
                return GetHttpUri("police/getLhybhByCameraId");
            }
        }

        /// <summary>
        /// 获取高清整治组件字典对应的枚举值map
        /// </summary>
        public string GetLhybhByDictcodeRequestUri
        {
            get
            {
                // Every endpoint here follows the same pattern: a getter passing a relative path
                // under police/ to GetHttpUri.
                return GetHttpUri("police/getLhybhByDictcode");
            }
        }
    }
}
