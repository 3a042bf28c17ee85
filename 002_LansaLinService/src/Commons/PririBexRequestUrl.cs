namespace LansaLin.Service.Commons
{
    using LansaLin.Entities.Commons;
    using LansaLin.Entities.Entities;
    using System;
    using System.Configuration;

    /// <summary>
    /// Http请求Uri地址
    /// </summary>
    public static class PririBexRequestUrl
    {
        private delegate string GetServerUriDelegate();

        /// <summary>
        /// Holds the root from the most recent GetHttpUri call. It starts empty and is overwritten
        /// on every call.
        /// </summary>
        private static string _httpUri = string.Empty;
        /// <summary>
        /// The selected root builder, shared by every address that goes through GetHttpUri. It
        /// starts on GetDefaultServerUri, so without any switch the ServerIp and ServerPort keys
        /// are used. Only UseDefaultServerUri, UserSecDefaultServerUri and UseSpareServerUri assign
        /// it.
        /// </summary>
        private static GetServerUriDelegate _getServerUriHandler = new GetServerUriDelegate(GetDefaultServerUri);

        /// <summary>
        /// Path segment placed between the server root and most endpoint paths. It is a public
        /// static field, not a constant, so assigning it changes every prefixed address from the
        /// next read on.
        /// </summary>
        public static string AAAUriPrefix = "/AAA/xEye/";
        /// <summary>
        /// Like the other properties here, the value is rebuilt on each read. It follows the server
        /// selected at that moment, and it throws whenever GetHttpUri finds no root.
        /// </summary>
        public static string GetCommonRequestUri
        {
            get
            {
                // The three parts are joined exactly as given: the root from GetHttpUri, then
                // AAAUriPrefix, then the endpoint path. Nothing inserts or removes separators
                // between them.
                return GetHttpUri() + AAAUriPrefix + "common/commonAction.do";
            }
        }
        /// <summary>
        /// Shares the presetHasPoint folder with GetPresetListRequestUri and
        /// DeletePresetListRequestUri below.
        /// </summary>
        public static string SetGuardPositionRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "presetHasPoint/setGuardPosition.do";
            }
        }

        #region 下载帮助文档

        public static string GetHelpDocumentRequestUri
        {
            get
            {
                return "http://" +
                    LansaLin.Entities.Entities.ClientConfig.Instance.VideoInfoIp + ":" +
                    LansaLin.Entities.Entities.ClientConfig.Instance.VideoInfoPort +
                    "/videoInfo/soft/getNewHelpWord";
            }
        }

        #endregion

        #region 获取预置点列表

        /// <summary>
        /// 获取预置点列表
        /// </summary>
        public static string GetPresetListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "presetHasPoint/getPresetHPList.do";
            }
        }

        #endregion

        #region 删除预置点到服务器

        public static string DeletePresetListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "presetHasPoint/deletePresethp.do";
            }
        }


        #endregion

        #region 用户登录
        /// <summary>
        /// 用户登录
        /// </summary>
        public static string UserLoginRequestUri
        {
            get
            {
                return GetHttpUri() + "xEyeWeb/user/userLogin.do";
            }
        }
        #endregion

        #region Auth授权管理
        /// <summary>
        /// auth登录
        /// </summary>
        public static string AuthUserLoginRequestUri
        {
            get
            {
                return GetHttpUri() + "AAA/auth/user/userLogin";
            }

        }
        /// <summary>
        /// 断线重连
        /// </summary>
        public static string AuthLoginReconnectUri
        {
            // Built the same way as AuthUserLoginRequestUri. A reconnect therefore goes to
            // whichever server the current handler names, and after a switch that can be a
            // different server from the one used at login.
            get
            {
                return GetHttpUri() + "AAA/auth/user/loginReconnect";
            }
        }
        /// <summary>
        /// 获取密码验证规则的正则表达式
        /// </summary>
        public static string AuthGetPasswordRegexUri
        {
            // Only the address of the regex endpoint is built here; the regex itself comes from
            // the server's reply.
            get { return GetHttpUri() + "AAA/auth/user/getPasswordRegex"; }
        }

        /// <summary>
        /// 传入验证密码，验证密码是否可行
        /// </summary>
        public static string AuthGetValidatePasswordUri
        {
            // This path sits under auth/password, not under auth/user like its neighbours.
            get { return GetHttpUri() + "AAA/auth/password/validatePassword"; }
        }
        /// <summary>
        /// 修改密码的uri
        /// </summary>
        public static string AuthChangePasswordRegexUri
        {
            // Produces the same string as UserModifyPasswordUri further down; both end in
            // AAA/auth/user/changePassword.
            get { return GetHttpUri() + "AAA/auth/user/changePassword"; }
        }
        /// <summary>
        /// 二维码登录URL
        /// </summary>
        public static string LoginCodeUrl
        {
            // Returns the address of the getWebSocketUrl endpoint only; reading this property
            // opens no connection.
            get
            {
                return GetHttpUri() + "AAA/auth/user/getWebSocketUrl";
            }
        }
        #endregion


        #region 用户退出服务器登录
        /// <summary>
        /// 用户退出服务器登录
        /// </summary>
        public static string UserLoginOutRequestUri
        {
            get
            {
                return GetHttpUri() + "AAA/auth/user/userLoginOut";
            }
        }
        #endregion

        #region 用户修改密码
        /// <summary>
        /// 用户修改密码
        /// </summary>
        public static string UserModifyPasswordUri
        {
            get
            {
                return GetHttpUri() + "AAA/auth/user/changePassword";
            }
        }
        #endregion

        #region 获取头部通道

        public static string GetChannelListRequestUri
        {
            get
            {
                // user/getChannelList.do under the prefix. FindUserAndOrgInfoUri and the pkiLogin
                // address use the same user folder.
                return GetHttpUri() + AAAUriPrefix + "user/getChannelList.do";
            }
        }

        #endregion

        #region 获取平台树数据

        public static string GetPlatformListRequestUri
        {
            // Proto endpoint for the platform tree. GetPlatformListNewsRequestUri below is a
            // separate endpoint, not an option on this one.
            get { return GetHttpUri() + AAAUriPrefix + "channel/getPlatformListProto.do"; }
        }

        #endregion


        #region 获取平台树数据包含新增字段

        public static string GetPlatformListNewsRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "channel/getPlatformListNewsProto.do"; }
        }

        #endregion
        #region 统计本单位在线总数

        public static string GetPlatformOnlineCountRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "channel/getPlatformOnlineCount.do"; }
        }

        #endregion

        #region 根据摄像机编号获取摄像机信息
        /// <summary>
        /// 根据摄像机编号获取摄像机信息
        /// </summary>
        public static string GetCameraInfoByIdRequestUri
        {
            // A property takes no arguments, so the camera number named in the summary cannot be
            // part of this string and has to go into the request itself.
            get { return GetHttpUri() + AAAUriPrefix + "channel/getCameraInfoById.do"; }
        }
        #endregion

        #region 根据组织机构IP地址获取组织机构名称
        /// <summary>
        /// 获取SaOporgInfo
        /// </summary>
        public static string GetSaOporgInfoRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "channel/getSaOporgInfo.do"; }
        }
        #endregion

        #region 修改摄像机属性
        /// <summary>
        /// 修造摄像机属性Uri
        /// </summary>
        public static string ModifyCameraPropertyRequestUri
        {
            get
            {
                // The summary speaks of camera properties, but the endpoint is
                // channel/updateCameraName.do.
                return GetHttpUri() + AAAUriPrefix + "channel/updateCameraName.do";
            }
        }
        #endregion

        #region 获取平台数量
        /// <summary>
        /// 获取平台数量Uri
        /// </summary>
        public static string GetPlatformCountRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "channel/getPlatformCount.do";
            }
        }
        #endregion

        #region 【收藏夹】--获得当前用户拥有的组

        public static string GetAllCustomerGroupMsgUri
        {
            get
            {
                // getAllCustomerGroupMsg.do lists the user's groups. GetCustomerGroupByIdUri below
                // uses getAllCustomerGroupById.do, even though its name also starts with getAll.
                return GetHttpUri() + AAAUriPrefix + "customerGroup/getAllCustomerGroupMsg.do";
            }
        }
        #endregion

        #region 【收藏夹】--查看组监控信息

        public static string GetCustomerGroupByIdUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/getAllCustomerGroupById.do";
            }
        }
        #endregion

        #region 【收藏夹】--增加

        /// <summary>
        /// The favourite-group addresses all sit under customerGroup/ after the prefix: get all,
        /// get by id, add, edit, copy, delete, reorder and share, plus the New and v edit variants.
        /// </summary>
        public static string AddCustomerGroupUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "customerGroup/addCustomerGroup.do"; }
        }

        #endregion

        #region 【收藏夹】--修改组

        public static string EditCustomerGroupUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/editCustomerGroup.do";
            }
        }
        #endregion

        /// <summary>
        /// 修改后的修改接口
        /// </summary>
        public static string EditCustomerGroupNewUri
        {
            // A separate endpoint from EditCustomerGroupUri, and both remain available.
            // editCustomerGroupNewVUrl is a third, v.do variant of it.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/editCustomerGroupNew.do";
            }
        }

        #region V接口
        /// <summary>
        /// The name starts with a lower-case letter, unlike its neighbours; callers must use it as
        /// spelled.
        /// </summary>
        public static string editCustomerGroupNewVUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/customerGroup/editCustomerGroupNew/v.do"; }
        }
        #endregion
        #region 【收藏夹】--复制

        public static string CopyCustomerGroupUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "customerGroup/copyCustomerGroup.do"; }
        }

        #endregion

        #region 【收藏夹】--删除组

        public static string DeleteCustomerGroupUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/deleteCustomerGroup.do";
            }
        }
        #endregion

        #region 【收藏夹】--更新组顺序
        public static string UpdateCustomerGroupOrderUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/updateCustomerGroupOrder.do";
            }
        }
        #endregion

        #region 【收藏夹】--共享分组

        public static string ShareCustomerGroupUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "customerGroup/shareCustomerGroup.do";
            }
        }
        #endregion

        #region 通过编号查询通道信息
        public static string GetChannelByIdRequestUri
        {
            get
            {
                // Named by Id, but the endpoint is getChannelByPK.do.
                return GetHttpUri() + AAAUriPrefix + "channel/getChannelByPK.do";
            }
        }
        #endregion
        #region 增加功能操作记录

        public static string AddLogModuleOpRequestUri
        {
            get
            {
                // Log records go under the log folder after the prefix. This property only yields
                // the address and records nothing itself.
                return GetHttpUri() + AAAUriPrefix + "log/addLogModuleOp.do";
            }
        }
        #endregion

        #region 巡航

        /// <summary>
        /// The patrol-group addresses in this region form one family: list, lookup by id and user,
        /// delete, and adding channels singly or in a batch. They differ only in the final segment.
        /// </summary>
        public static string GetPatrolGroupListRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/patrolGroup/getPatrolList.do"; }
        }

        public static string GetPatrolGroupByIdRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/patrolGroup/getPatrolByIdAndUid.do"; }
        }

        public static string DeletePatrolGroupRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/patrolGroup/deletePatrolGroup.do"; }
        }

        public static string DeleteChannelToPatrolGroupRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/patrolGroup/delChannelToPatrolGroup.do";
            }
        }

        public static string AddNewPatrolGroupRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/patrolGroup/addPatrolGroup.do"; }
        }

        public static string AddNewChannelToPatrolGroupRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/patrolGroup/addChannelToPatrolGroup.do";
            }
        }

        /// <summary>
        /// multiAddPatrolGroup.do is the batch counterpart of AddNewChannelToPatrolGroupRequestUri.
        /// </summary>
        public static string AddNewChannelListToPatrolGroupRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/patrolGroup/multiAddPatrolGroup.do";
            }
        }

        #endregion

        #region 通道搜索

        public static string SearchChannelRequestUri
        {
            // Channel search by name goes to channel/getChannelByName.do.
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getChannelByName.do"; }
        }
        #endregion

        #region 获取通道信息

        public static string GetChannelinfoRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getChannelinfo.do"; }
        }

        #endregion

        #region 获取通道头部信息

        public static string GetChannelAccountInfoRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getChannelAccountInfo.do";
            }
        }

        #endregion

        #region 增加双屏绑定摄像机【布控头部专用】

        public static string AddCameraTwinsRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/addCameraTwins.do";
            }
        }

        #endregion

        #region 修改摄像机DevType

        public static string UpdateCameraDevTypeRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/updateCameraDevType.do";
            }
        }

        #endregion

        #region 通缉布控--取得通道信息

        public static string GetChannelinfoByDBRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getChannelinfoByDB.do";
            }
        }

        #endregion


        #region 校园报警--查询警报在公安网库里面的数据

        /// <summary>
        /// Three regions below share the same heading but point at different endpoints: lookup by
        /// camera code, all group info, and lookup by GB code.
        /// </summary>
        public static string GetChannelinfoByCodeRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getChannelinfoCameraCode.do";
            }
        }

        #endregion

        #region 校园报警--查询警报在公安网库里面的数据

        public static string GetChannelParentinfoByCodeOrIdRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getAllGroupInfo.do";
            }
        }

        #endregion

        #region 校园报警--查询警报在公安网库里面的数据

        public static string GetChannelinfoByGBCodeRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getChannelinfoGbCode.do";
            }
        }

        #endregion

        #region 通过设备类型获取通道信息

        public static string GetChannelinfosByDeviceTypeRequestUri
        {
            get
            {
                // The summary says lookup by device type; the endpoint name is
                // getCloundDefendChannelinfo.do and must be used as written.
                return GetHttpUri() + AAAUriPrefix + "/channel/getCloundDefendChannelinfo.do";
            }
        }

        #endregion


        #region 获取功能配置表

        /// <summary>
        /// 获取功能配置表
        /// </summary>
        public static string GetClientConfigListByUidRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/client/getClientConfigListByUid.do";
            }
        }
        /// <summary>
        /// The _New variant adds /v before .do. The older GetClientConfigListByUidRequestUri stays
        /// unchanged beside it.
        /// </summary>
        public static string GetClientConfigListByUidRequestUri_New
        {
            get { return GetHttpUri() + AAAUriPrefix + "/client/getClientConfigListByUid/v.do"; }
        }
        public static string GetXinlingConfigUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/client/getXinlingConfig.do"; }
        }
        #endregion

        #region 查询上次遗留的布控任务

        public static string GetClientModuleDirectRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/client/getClientModuleDirect.do"; }
        }

        #endregion


        #region 功能模块操作记录

        /// <summary>
        /// The endpoint name carries V1, so the version is fixed in the path rather than chosen by
        /// the caller.
        /// </summary>
        public static string GetOperateByUidRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/client/getOperateByUidV1.do"; }
        }

        #endregion


        #region 获取消息信息

        /// <summary>
        /// The name mentions online users, but the property returns the mess/getMessInfo.do
        /// address.
        /// </summary>
        public static string GetXhOnlineUserUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/mess/getMessInfo.do"; }
        }

        #endregion

        #region 获取用户云台道操作权限

        public static string GetUserPtzStatusUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getUserPTZstatus.do"; }
        }

        #endregion

        #region 云台道操作权限历史

        public static string GetPtzAndHistoryAuthorityUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getPlatforlaberHistory.do";
            }
        }

        #endregion

        #region 设备故障

        public static string GetEquimentFailureUri
        {
            get
            {
                // fail/equimentFailure.do is spelled as written. The list of failure types comes
                // from GetArrayFailureType instead.
                return GetHttpUri() + AAAUriPrefix + "/fail/equimentFailure.do";
            }
        }

        #endregion

        #region 获取IP地址
        /// <summary>
        /// 获取Http请求Uri地址,默认保存在appSettings下的key为HttpUri的节点中
        /// </summary>
        /// <returns>Uri字符串</returns>
        public static string GetHttpUri()
        {
            // Asks the selected handler for the root on every call, so a switch made by one of the
            // Use methods applies to the very next address built. Nothing is cached between calls.
            _httpUri = _getServerUriHandler();
            // If the handler returns null or empty, this throws a plain Exception, which then
            // surfaces from whichever address property was being read.
            if (string.IsNullOrEmpty(_httpUri))
                throw new Exception("读取配置文件失败，请检查配置文件是否配置");
            return _httpUri;
        }

        #region 默认的服务器IP
        /// <summary>
        /// Reads the raw ServerIp value. A missing key gives null, and any exception raised while
        /// reading the configuration is caught and also gives null, so callers cannot tell the two
        /// cases apart.
        /// </summary>
        public static string DefaultServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["ServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 默认服务器的端口
        /// <summary>
        /// Same pattern as DefaultServerIP, for the ServerPort key.
        /// </summary>
        public static string DefaultServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["ServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion    

        #region SEC默认的服务器IP
        /// <summary>
        /// The Sec pair reads SecServerIp and SecServerPort with the same catch-to-null behaviour.
        /// </summary>
        public static string SecDefaultServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SecServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region SEC默认服务器的端口
        public static string SecDefaultServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SecServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 备用服务器IP
        /// <summary>
        /// The spare pair reads SpareServerIp and SpareServerPort with the same catch-to-null
        /// behaviour.
        /// </summary>
        public static string SpareServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SpareServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 备用服务器Port
        public static string SpareServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SpareServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion



        #region 政务网默认的服务器IP
        /// <summary>
        /// The Ga properties mirror the three earlier pairs for the police-net servers, using
        /// Ga-prefixed appSettings keys.
        /// </summary>
        public static string GaDefaultServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["GaServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 政务网默认服务器的端口
        public static string GaDefaultServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["GaServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region SEC默认的政务网服务器IP
        public static string SecGaDefaultServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SecGaGaServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region SEC默认服务器的端口
        public static string SecGaDefaultServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["SecGaServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 备用服务器IP
        public static string GaSpareServerIP
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["GaSpareServerIp"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region 备用服务器Port
        public static string GaSpareServerPort
        {
            get
            {
                try
                {
                    return ConfigurationManager.AppSettings["GaSpareServerPort"];
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        #endregion



        #region 获取默认服务器地址的Uri
        /// <summary>
        /// 获取默认服务器地址的Uri
        /// </summary>
        public static string GetDefaultServerUri()
        {
            return "http://" + ConfigurationManager.AppSettings["ServerIp"] + ":" + ConfigurationManager.AppSettings["ServerPort"] + "/";
        }
        #endregion

        #region 获取Sec默认服务器地址的Uri
        /// <summary>
        /// Sec获取默认服务器地址的Uri
        /// </summary>
        public static string GetSecDefaultServerUri()
        {
            // Handler installed by UserSecDefaultServerUri(false). It reads SecServerIp and
            // SecServerPort again each time it is invoked.
            return "http://" + ConfigurationManager.AppSettings["SecServerIp"] + ":" + ConfigurationManager.AppSettings["SecServerPort"] + "/";
        }
        #endregion

        #region 获取备用服务器地址的Uri
        /// <summary>
        /// 获取备用服务器地址的Uri
        /// </summary>
        public static string GetSpareServerUri()
        {
            // Handler installed by UseSpareServerUri(false). It reads SpareServerIp and
            // SpareServerPort on each invocation.
            return "http://" + ConfigurationManager.AppSettings["SpareServerIp"] + ":" + ConfigurationManager.AppSettings["SpareServerPort"] + "/";
        }
        #endregion

        #region 获取政务网默认服务器地址的Uri
        /// <summary>
        /// 获取政务网默认服务器地址的Uri
        /// </summary>
        public static string GetGaDefaultServerUri()
        {
            // Handler installed by UseDefaultServerUri(true). It reads GaServerIp and
            // GaServerPort.
            return "http://" + ConfigurationManager.AppSettings["GaServerIp"] + ":" + ConfigurationManager.AppSettings["GaServerPort"] + "/";
        }
        #endregion

        #region 获取政务网Sec默认服务器地址的Uri
        /// <summary>
        /// 获取政务网Sec默认服务器地址的Uri
        /// </summary>
        public static string GetSecGaDefaultServerUri()
        {
            // Handler installed by UserSecDefaultServerUri(true). It reads the SecGaServerIp and
            // SecGaServerPort keys.
            return "http://" + ConfigurationManager.AppSettings["SecGaServerIp"] + ":" + ConfigurationManager.AppSettings["SecGaServerPort"] + "/";
        }
        #endregion

        #region 获取政务网备用服务器地址的Uri
        /// <summary>
        /// 获取政务网备用服务器地址的Uri
        /// </summary>
        public static string GetGaSpareServerUri()
        {
            // Handler installed by UseSpareServerUri(true). It reads GaSpareServerIp and
            // GaSpareServerPort.
            return "http://" + ConfigurationManager.AppSettings["GaSpareServerIp"] + ":" + ConfigurationManager.AppSettings["GaSpareServerPort"] + "/";
        }
        #endregion

        #region 使用默认服务器
        /// <summary>
        /// 使用默认服务器
        /// </summary>
        public static void UseDefaultServerUri(bool isPoliceNet = false)
        {
            // When isPoliceNet is true, the Ga variant is installed and the method returns early;
            // otherwise the plain default handler is installed. Either assignment replaces
            // whatever handler was set before, including a Sec or spare one.
            if (isPoliceNet)
            {
                _getServerUriHandler = GetGaDefaultServerUri;
                return;
            }

            _getServerUriHandler = GetDefaultServerUri;
        }
        #endregion

        #region 使用Sec默认服务器
        /// <summary>
        /// 使用Sec默认服务器
        /// </summary>
        public static void UserSecDefaultServerUri(bool isPoliceNet = false)
        {
            // The method name reads User, not Use. It makes the same two-way choice, installing
            // GetSecGaDefaultServerUri or GetSecDefaultServerUri.
            if (isPoliceNet)
            {
                _getServerUriHandler = GetSecGaDefaultServerUri;
                return;
            }

            _getServerUriHandler = GetSecDefaultServerUri;
        }
        #endregion

        #region 使用备用服务器Uri
        /// <summary>
        /// 使用备用服务器
        /// </summary>
        public static void UseSpareServerUri(bool isPoliceNet = false)
        {
            // Same choice for the spare server: GetGaSpareServerUri when isPoliceNet is true,
            // GetSpareServerUri otherwise. Nothing here reads the spare keys; a problem with them
            // shows only when the next address is built.
            if (isPoliceNet)
            {
                _getServerUriHandler = GetGaSpareServerUri;
                return;
            }

            _getServerUriHandler = GetSpareServerUri;
        }
        #endregion

        #endregion


        #region 根据摄像机编码取得部门与个人
        public static string FindUserAndOrgInfoUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/user/findUserAndOrgInfo.do";
            }
        }
        #endregion

        #region 对讲产生的
        /// <summary>
        /// The label group mixes label/ and channel/ endpoints. GetLabelChannelList sits with the
        /// label addresses but lives under channel/.
        /// </summary>
        public static string GetAllLabelsRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/label/getShowLabels.do"; }
        }

        public static string GetSublevelLabelsRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/label/getSublevelLabels.do"; }
        }
        public static string GetAllOrgsByUserIdRequestUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/label/getAllOrgsByUserId.do"; }
        }
        public static string GetLabelChannelList
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getLabelChannelList.do"; }
        }
        #endregion

        #region 通用相关接口

        /// <summary>
        /// 获取信息点类别
        /// </summary>
        public static string GetInfoDictionaryListUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/infodictionary/getInfoDictionaryList.do";
            }
        }

        #endregion

        #region 案件管理相关URL

        /// <summary>
        /// 新建案件
        /// </summary>
        public static string AddCase
        {
            get
            {
                // AddCase and EndCase use the case folder. GetCaseNameAndNO and GetCaseInfoByNO
                // below use casejudge/ instead.
                return GetHttpUri() + AAAUriPrefix + "/case/addCase.do";
            }
        }

        /// <summary>
        /// 结束案件
        /// </summary>
        public static string EndCase
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/case/endCase.do";
            }
        }

        #endregion

        #region 图像鉴定

        /// <summary>
        /// 获取案件名称和案件编号
        /// </summary>
        public static string GetCaseNameAndNO
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/casejudge/getPageCaseInfo.do";
            }
        }

        /// <summary>
        /// 根据案件编号获取案件详细信息
        /// </summary>
        public static string GetCaseInfoByNO
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/casejudge/getCaseInfoByNO.do";
            }
        }

        /// <summary>
        /// 启动图像鉴定
        /// </summary>
        public static string StartCaseJudgeURI
        {
            // The name says start judging, but the endpoint is case/enterCase.do.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/case/enterCase.do";
            }
        }

        /// <summary>
        /// 获取案件所属类别，抓拍类型等
        /// </summary>
        public static string GetInfoRecordURI
        {
            // The name refers to info records; the endpoint is case/getCaseInfo.do.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/case/getCaseInfo.do";
            }
        }

        /// <summary>
        /// 获取警情查询信息接口
        /// </summary>
        public static string GetJQInfoRecordURI
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "caseinfojq/getCaseinfojq.do";
            }
        }

        /// <summary>
        /// 选择之前鉴定过的案件
        /// </summary>
        public static string GetLastJudgedCaseURI
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/CaseMember/enterBeforeCase.do";
            }
        }

        /// <summary>
        /// 获取重复率
        /// </summary>
        public static string GetRepetitionCaseURI
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/case/repertitionCase.do";
            }
        }
        /// <summary>
        /// 获取信息点类别
        /// </summary>
        public static string GetInfoDictionaryCaseURI
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/infodictionary/getInfoDictionaryCase.do";
            }
        }

        #endregion

        #region 电视墙相关

        /// <summary>
        /// 获取大屏列表
        /// </summary>
        public static string GetScreenListRequestUri
        {
            get
            {
                // The video wall addresses cover screens, split layouts, preplans, decoders and
                // zoom cameras, each family in its own folder after the prefix.
                return GetHttpUri() + AAAUriPrefix + "/screen/getScreenList.do";
            }
        }

        /// <summary>
        /// 获取子布局列表
        /// </summary>
        public static string GetSplitScreenListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screen/getSplitScreenList.do";
            }
        }

        /// <summary>
        /// 添加子布局
        /// </summary>
        public static string AddSplitScreenRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screen/addSplitScreen.do";
            }
        }
        /// <summary>
        /// 另存为子布局
        /// </summary>
        public static string SaveAsSplitScreenRequestUri
        {
            // Save-as uses the saveWholeSplitScreen endpoint with a /v segment, not the
            // addSplitScreen endpoint above.
            get { return GetHttpUri() + AAAUriPrefix + "/screen/saveWholeSplitScreen/v.do"; }
        }

        /// <summary>
        /// 删除子布局
        /// </summary>
        public static string DeleteSplitScreenRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screen/deleteSplitScreen.do";
            }
        }

        /// <summary>
        /// 修改子布局
        /// </summary>
        public static string UpdateSplitScreenRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screen/updateSplitScreen.do";
            }
        }
        /// <summary>
        /// 根据用户ID,解码器ID获取大屏ID,然后将布局中所有预案下发至大屏
        /// </summary>
        public static string InsertWholeSplitScreenURI
        {
            get
            {
                // The summary says the wall is resolved from the user and decoder ids. This
                // property only returns the insertWholeSplitScreen.do address for that call.
                return GetHttpUri() + AAAUriPrefix + "/screen/insertWholeSplitScreen.do";
            }
        }

        /// <summary>
        /// 获取上墙预案列表
        /// </summary>
        public static string GetPreplanListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/getPreplanList.do";
            }
        }

        /// <summary>
        /// 获取上墙预案列表(文件服务器所存在的)
        /// </summary>
        public static string GetAllPreplanListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/getAllPreplanList.do";
            }
        }

        /// <summary>
        /// 添加上墙预案
        /// </summary>
        public static string AddPreplanRequestUri
        {
            // Add goes to the /v variant of addPreplan, while update and delete use plain .do
            // endpoints.
            get { return GetHttpUri() + AAAUriPrefix + "/preplan/addPreplan/v.do"; }
        }

        /// <summary>
        /// 修改上墙预案
        /// </summary>
        public static string UpdatePreplanRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/updatePreplan.do";
            }
        }

        /// <summary>
        /// 删除上墙预案
        /// </summary>
        public static string DeletePreplanRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/deletePreplan.do";
            }
        }

        /// <summary>
        /// 获取解码器列表
        /// </summary>
        public static string GetDecoderListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/decoder/getDecoderList.do";
            }
        }

        /// <summary>
        /// 获取解码器通道列表
        /// </summary>
        public static string GetDecoderChannelListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/decoder/getDecoderChannelList.do";
            }
        }

        /// <summary>
        /// 获取放大摄像头列表
        /// </summary>
        public static string GetScreenCameraListRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screencamera/getScreenCameraList.do";
            }
        }

        /// <summary>
        /// 添加放大摄像头
        /// </summary>
        public static string AddScreenCameraRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screencamera/addScreenCamera.do";
            }
        }

        /// <summary>
        /// 修改放大摄像头
        /// </summary>
        public static string UpdateScreenCameraRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screencamera/updateScreenCamera.do";
            }
        }

        /// <summary>
        /// 删除放大摄像头
        /// </summary>
        public static string DeleteScreenCameraRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/screencamera/deleteScreenCamera.do";
            }
        }

        /// <summary>
        /// 获取解码器当前预案的轮询摄像头列表
        /// </summary>
        public static string GetPlanCamerasRequestUri
        {
            get
            {
                // getCameras, deleteCameras and addCameras share the preplan folder with the start
                // and end addresses below.
                return GetHttpUri() + AAAUriPrefix + "/preplan/getCameras.do";
            }
        }

        /// <summary>
        /// 从预案中删除轮询摄像头
        /// </summary>
        public static string DeletePlanCamerasRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/deleteCameras.do";
            }
        }

        /// <summary>
        /// 添加到预案中轮询摄像头
        /// </summary>
        public static string AddPlanCamerasRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/addCameras.do";
            }
        }

        /// <summary>
        /// 关闭预案上墙
        /// </summary>
        public static string EndPlanToScreenRequestUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/endPlanToScreen.do";
            }
        }

        /// <summary>
        /// 启动预案上墙
        /// </summary>
        public static string StartPlanToScreenUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/preplan/startPlanToScreen.do";
            }
        }

        /// <summary>
        /// 获取解码器状态URI
        /// </summary>
        public static string GetUserDecodeInfoUri
        {
            get
            {
                // The summary speaks of decoder state; the endpoint is
                // screen/getUserDecodeInfo.do.
                return GetHttpUri() + AAAUriPrefix + "/screen/getUserDecodeInfo.do";
            }
        }
        #endregion

        #region 门禁设备接入

        /// <summary>
        /// 门岗人脸验证的URL地址。
        /// </summary>
        public static string GetFaceHttpUri()
        {
            // The appSettings key FaceConfirmServer overrides the written address; the server switch does not reach it.
            return (ConfigurationManager.AppSettings["FaceConfirmServer"] ?? "http://10.235.138.120:8080/") + "faceRecog/faceApp/comfirmFace";
        }

        /// <summary>
        /// 获取门岗人脸验证的URL地址。
        /// </summary>
        public static string GetKnowKaKouData
        {
            // Returns whatever GetFaceHttpUri builds, so it follows the FaceConfirmServer setting
            // rather than the selected server, whatever the property name suggests.
            get { return GetFaceHttpUri(); }
        }

        #endregion

        #region 短信验证码的接口服务
        /// <summary>
        /// 验证码发送的URL地址
        /// </summary>
        public static string SendSMSCodeHttpUri
        {
            // Goes to AAA/auth/sms directly after the root. SendMobilePhoneNote further down uses
            // the prefixed sms/SendSMSMessage.do endpoint, which is a different address.
            get { return GetHttpUri() + "AAA/auth/sms/SendSMSCode"; }
        }
        /// <summary>
        /// 从服务端验证短信验证码的URL地址
        /// </summary>
        public static string VerificationSMSCodeHttpUri
        {
            get { return GetHttpUri() + "AAA/auth/user/verificationSMSCode"; }
        }

        /// <summary>
        /// PKI登录验证
        /// </summary>
        public static string VerificationPKICodeHttpUri
        {
            // PKI login uses the prefixed user folder, not the AAA/auth group used by the other
            // login addresses.
            get { return GetHttpUri() + AAAUriPrefix + "/user/pkiLogin.do"; }
        }

        #endregion

        #region POI相关接口

        /// <summary>
        /// 获取全部的地图接口
        /// </summary>
        public static string GetAllKeyPointPoiViewUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/poi/getAllKeyPointPoiProto.do"; }
        }

        /// <summary>
        /// 根据编码获取POI地图下的摄像头
        /// </summary>
        public static string GetPoiCamerasUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "/poi/getPoiCameras.do"; }
        }

        /// <summary>
        /// 公安项目的服务调用地址
        /// </summary>
        public static string GetTechnologyIntegrationCamerasUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getAutoSort/KeJiWeiHe.do";
            }
        }
        /// <summary>
        /// 根据号牌和时间获取过车信息
        /// </summary>
        public static string GetVehicleRecordUri
        {
            // car/getTrackData.do. SearchVehicleTracksUri uses getHkTrackData.do, a different
            // endpoint.
            get { return GetHttpUri() + AAAUriPrefix + "/car/getTrackData.do"; }
        }

        /// <summary>
        /// 按摄像头分页查询人脸记录
        /// </summary>
        public static string GetIntellifFaceRecordUri(string cameraId, int page, int pageSize)
        {
            // Uses IFaasServer as the base, so neither the selected server nor AAAUriPrefix plays
            // any part. page and pageSize become path segments: page 2 and pageSize 20 give a tail
            // of /page/2/pagesize/20.
            return IFaasServer + "/api/intellif/face/param/camera/page/" + page + "/pagesize/" + pageSize;
        }

        /// <summary>
        /// Token address on the same IFaasServer base, rebuilt from ClientConfig on every read.
        /// </summary>
        public static string GetIntellifTokenUri
        {
            get
            {
                return IFaasServer + "/api/oauth/token";
            }
        }

        private static string IFaasServer
        {
            get
            {
                return string.Format("http://{0}:{1}",
                    ClientConfig.Instance.IFaaSIp,
                    ClientConfig.Instance.IFaaSPort);
            }
        }

        /// <summary>
        /// Returns a fixed dotted name, not an address, and adds no server base.
        /// </summary>
        public static string GetIntellIfZoneUri
        {
            get
            {
                return "zone.child.post";
            }
        }

        /// <summary>
        /// Fixed dotted name, like GetIntellIfZoneUri; no base is added.
        /// </summary>
        public static string GetIntellifIdCardInfoUri()
        {
            return "xinyi.api.get";
        }

        public static string GetIntellIfIdCardInfoUriExtend(string idcardNo)
        {
            // A null, empty or whitespace-only number returns an empty string instead of an
            // address, so callers must check for empty before sending. Any other value is inserted
            // as given after /search/cid/, since string.Format does no URL encoding.
            if (string.IsNullOrWhiteSpace(idcardNo))
            { return string.Empty; }
            return string.Format("{0}/api/intellif/face/search/cid/{1}", IFaasServer, idcardNo);
        }

        public static string GetIntellIfUploadImageUri(IntellifUploadImageMethod method, bool face, int type)
        {
            string requestUri = string.Empty;
            // The switch picks one of three forms. Base64String yields the fixed name
            // image.upload.base.post and ignores face and type. LocalImage and RemoteImage build
            // addresses on IFaasServer, and RemoteImage adds /url. string.Format writes the bool
            // as True or False, so a local image with face true and type 1 gives
            // .../image/upload/True?type=1. A method value outside these cases leaves the empty
            // string.
            switch (method)
            {
                case IntellifUploadImageMethod.Base64String:
                    requestUri = "image.upload.base.post";
                    break;
                case IntellifUploadImageMethod.LocalImage:
                    requestUri = string.Format("{0}/api/intellif/image/upload/{1}?type={2}", IFaasServer, face, type);
                    break;
                case IntellifUploadImageMethod.RemoteImage:
                    requestUri = string.Format("{0}/api/intellif/image/upload/url/{1}?type={2}", IFaasServer, face, type);
                    break;
            }
            return requestUri;
        }

        /// <summary>
        /// This wrapper and the two below only fix the method argument and pass face and type
        /// through to GetIntellIfUploadImageUri.
        /// </summary>
        public static string GetIntellIfUploadBase64ImageUri(bool face, int type)
        {
            return GetIntellIfUploadImageUri(IntellifUploadImageMethod.Base64String, face, type);
        }

        public static string GetIntellIfUploadLocalImageUri(bool face, int type)
        {
            return GetIntellIfUploadImageUri(IntellifUploadImageMethod.LocalImage, face, type);
        }

        public static string GetIntellIfUploadRemoteImageUri(bool face, int type)
        {
            return GetIntellIfUploadImageUri(IntellifUploadImageMethod.RemoteImage, face, type);
        }

        /// <summary>
        /// Fixed dotted name; no base is added.
        /// </summary>
        public static string GetIntellIfFaceInfoUri()
        {
            return "face.image.get";
        }

        public static string GetIntellIfSearchFaceUri(int pageIndex, int pageSize)
        {
            // pageIndex is inserted as given. No conversion between zero-based and one-based
            // paging happens here.
            return string.Format("{0}/api/intellif/share/face/search/face/page/{1}/pagesize/{2}", IFaasServer, pageIndex, pageSize);
        }

        /// <summary>
        /// This method and the two below return fixed dotted names for camera, station and district
        /// search; none of them adds a base.
        /// </summary>
        public static string GetIntellIfSearchFaceByCameraIdUri()
        {
            return "face.search.camera.post";
        }

        public static string GetIntellIfSearchFaceByAreaIdUri()
        {
            return "face.search.station.post";
        }

        public static string GetIntellIfSearchFaceByDistrictIdUri()
        {
            return "face.search.district.post";
        }

        public static string GetIntellIfFaceQueryUri(int pageIndex, int pageSize)
        {
            // Same paging layout as GetIntellIfSearchFaceUri, but under share/face/param/zone.
            return string.Format("{0}/api/intellif/share/face/param/zone/page/{1}/pagesize/{2}", IFaasServer, pageIndex, pageSize);
        }

        public static string GetIntellIfImageInfoUri(string faceId)
        {
            // A null, empty or whitespace faceId returns an empty string rather than an address.
            if (string.IsNullOrWhiteSpace(faceId))
            { return string.Empty; }
            return string.Format("{0}/api/intellif/image/face/json/{1}", IFaasServer, faceId);
        }

        /// <summary>
        /// Fixed dotted name; no base is added.
        /// </summary>
        public static string GetIntellIfSearchFaceStatisticUri()
        {
            return "face.search.statistic.post";
        }


        public static string GetIntellIfFaceImageUri()
        {
            return "image.face.json.get";
        }

        /// <summary>
        /// 第三方网关数据转发机地址
        /// </summary>
        public static string IntellIfAAAAgentUri
        {
            // Built from ClientConfig.Instance.Server_39_Ip and Server_39_Port rather than from
            // the selected server, so the switch methods do not affect it.
            get { return "http://" + ClientConfig.Instance.Server_39_Ip + ":" + ClientConfig.Instance.Server_39_Port + "/ifass/searchYunT/v1.do"; }
        }
        #endregion

        #region 过车信息api

        /// <summary>
        /// 获取字典信息
        /// </summary>
        public static string GetDataDictionaryUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "vehicle/getDataDic.do"; }
        }

        /// <summary>
        /// 获取历史平台过车接口
        /// </summary>
        public static string SearchVehicleTracksUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "car/getHkTrackData.do"; }
        }

        /// <summary>
        /// 获取快检图像
        /// </summary>
        public static string GetJJImageUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "car/getTrackDataImage.do"; }
        }

        /// <summary>
        /// 获取历史平台过车接口
        /// </summary>
        public static string SearchVehicleTracksNewUri
        {
            // Newer variants: getHkTrackDatav.do has the v inside the file name, while
            // GetJJImageNewUri uses a /v.do segment. Both stand beside the older endpoints.
            get { return GetHttpUri() + AAAUriPrefix + "car/getHkTrackDatav.do"; }
        }

        /// <summary>
        /// 获取快检图像
        /// </summary>
        public static string GetJJImageNewUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "car/getTrackDataImage/v.do"; }
        }

        /// <summary>
        /// 获取虚线的图片信息
        /// </summary>
        public static string GetVirtualImageUri
        {
            get { return GetHttpUri() + AAAUriPrefix + "car/getVitualImage.do"; }
        }
        #endregion

        #region 地图服务地址
        /// <summary>
        /// 从配置文件里面获取组合地址
        /// </summary>
        public static string GetMapServerUri()
        {
            string url = "http://" + ClientConfig.Instance.MapServerIp + ":" + ClientConfig.Instance.MapServerPort;
            if (string.IsNullOrEmpty(url))
                throw new Exception("读取配置文件失败，请检查配置文件是否配置");
            return url;
        }

        /// <summary>
        /// 按图层获取最近的摄像头
        /// </summary>
        public static string GetNearestCameraByLayer
        {
            // Appends to GetMapServerUri, so it follows MapServerIp and MapServerPort; the switch
            // methods do not affect it.
            get { return GetMapServerUri() + "/mapservice.asmx/GetNearestCameraByLayer"; }
        }
        #endregion

        #region 报警相关

        /// <summary>
        /// 设置新增
        /// </summary>
        public static string SetAddAlertRecordCamera
        {
            // Named Set, but like the rest it only returns the address of the add alert record
            // call.
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/addAlertRecordCamera/v.do"; }
        }

        /// <summary>
        /// 查询最新报警记录
        /// </summary>
        public static string GetAlertRecordAndCameraInfo
        {
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/getAlertRecordAndCameraInfo.do"; }
        }

        /// <summary>
        /// 查询报警信息
        /// </summary>
        public static string GetAllAlertOrRecordCamera
        {
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/getAlertInfo.do"; }
        }

        /// <summary>
        /// 查询重点人员和重点车辆
        /// </summary>
        public static string GetAlertUserInfo
        {
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/getAlertUserInfo.do"; }
        }

        /// <summary>
        /// 保存重点区域
        /// </summary>
        public static string GetSavePoiKeyAreas
        {
            // Named GetSavePoiKeyAreas and placed with the alert addresses, but the endpoint is
            // poi/addPoiKeyAreas.do.
            get { return GetHttpUri() + AAAUriPrefix + "/poi/addPoiKeyAreas.do"; }
        }

        /// <summary>
        /// 查询失败类别
        /// </summary>
        public static string GetArrayFailureType
        {
            // Uses the infodictionary folder, shared with GetInfoDictionaryListUri and
            // GetInfoDictionaryCaseURI.
            get { return GetHttpUri() + AAAUriPrefix + "/infodictionary/getInfoDictionaryFail.do"; }
        }
        #endregion

        #region 从管理服务器获取数据

        /// <summary>
        /// Base for this region, built from ClientConfig.Instance.Server_37_Ip and Server_37_Port
        /// with no trailing slash; the trailing empty string adds nothing. The properties below
        /// append their rent and category paths to it.
        /// </summary>
        public static string CounterTerrorismUri
        {
            get
            {
                return "http://" + ClientConfig.Instance.Server_37_Ip + ":" + ClientConfig.Instance.Server_37_Port + "";
            }
        }
        /// <summary>
        /// 获取保存租住信息的地址
        /// </summary>
        public static string GetSaveRent
        {
            // Each address in this region reads CounterTerrorismUri afresh, so a change in
            // ClientConfig applies from the next read.
            get { return CounterTerrorismUri + "/616pd/api/rent/saveRentV1"; }
        }
        /// <summary>
        /// 获取删除租住信息的服务地址
        /// </summary>
        public static string GetDeleteRent
        {
            get { return CounterTerrorismUri + "/616pd/api/rent/deleteRent"; }
        }
        /// <summary>
        /// 获取分组信息的请求地址
        /// </summary>
        public static string GetGroupData
        {
            get { return CounterTerrorismUri + "/616pd/api/category/getCategoryTree"; }
        }
        /// <summary>
        /// 根据ID获取租住信息
        /// </summary>
        public static string GetRentInfoByID
        {
            get { return CounterTerrorismUri + "/616pd/api/rent/getRentInfo"; }
        }
        /// <summary>
        /// 保存分类数据的URL地址
        /// </summary>
        public static string GetSaveCategoryUri
        {
            get { return CounterTerrorismUri + "/616pd/api/category/saveCategory"; }
        }
        /// <summary>
        /// 获取布控的信息
        /// </summary>
        public static string GetCustGroupUri
        {
            get { return CounterTerrorismUri + "/616pd/api/rent/getCustGroup"; }
        }
        /// <summary>
        /// 获取布控的摄像头的信息
        /// </summary>
        public static string GetCustGroupCameraUri
        {
            get { return CounterTerrorismUri + "/616pd/api/rent/getGroupCamera"; }
        }
        /// <summary>
        /// 删除布控组的地址
        /// </summary>
        public static string GetDeleteGroupUri
        {
            // Named GetDeleteGroupUri, but it points at category/delCategory, in the same category
            // folder as GetGroupData and GetSaveCategoryUri.
            get { return CounterTerrorismUri + "/616pd/api/category/delCategory"; }
        }
        #endregion

        #region 根据设备号，获取历史的经纬度数据
        /// <summary>
        /// 根据设备号，获取历史的经纬度数据
        /// </summary>
        public static string GetGpsHistoryInfo
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/gpsHistory/getGpsHistoryInfo.do";
            }
        }
        #endregion
        #region 获取最新的摄像头树的分类方式

        /// <summary>
        /// 最新的摄像头树的分类方式的接口
        /// </summary>
        public static string GetCameraTreeShowTypeUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getNodeTreeSort.do";
            }
        }
        #endregion

        #region 移动警务--切换移动警务网数据的地址
        /// <summary>
        /// 获取移动安全网数据的地址
        /// </summary>
        public static string GetGpsMobileAreaUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getGpsMobileArea.do";
            }
        }
        #endregion

        #region 移动警务--获取具有警务通登陆的服务地址
        /// <summary>
        /// 获取警务通登陆令牌的地址
        /// </summary>
        public static string GetPoliceTokenUri
        {
            get
            {
                return GetHttpUri() + "AAA/auth/use/getPoliceToken.do";
            }
        }
        #endregion

        #region 移动警务--根据部门获取人员列表
        /// <summary>
        /// 根据部门获取人员列表
        /// </summary>
        public static string GetOrgUserUri
        {
            get
            {
                // The policeShare addresses in the mobile policing regions share the prefix and
                // split into the user, store, message and uam folders.
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/getOrgUser.do";
            }
        }
        #endregion

        #region 移动警务--获取部门树的服务地址
        /// <summary>
        /// 获取部门树的服务地址
        /// </summary>
        public static string GetOrgUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/getOrg.do";
            }
        }
        #endregion

        #region 移动警务--获取用户信息接口
        /// <summary>
        /// 获取用户列表
        /// </summary>
        public static string GetUserListUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/getUserList.do";
            }
        }
        #endregion

        #region 移动警务--获取用户信息接口
        /// <summary>
        /// 获取用户信息
        /// </summary>
        public static string GetUserUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/getUser.do";
            }
        }
        #endregion

        #region 移动警务--获取联系人和所在部门
        /// <summary>
        /// 获取联系人和所在部门
        /// </summary>
        public static string GetSearchUserUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/searchUser.do";
            }
        }
        #endregion

        #region 移动警务--获取联系人信息和所在单位信息
        /// <summary>
        /// 获取联系人信息和所在单位信息
        /// </summary>
        public static string GetSearchUserWithOrgInfoUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/searchUserWithOrgInfo.do";
            }
        }
        #endregion
        #region 移动警务--获取我的讨论组

        /// <summary>
        /// 获取我的讨论组
        /// </summary>
        public static string GetUserJoinGroupUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/getUserJoinGroup.do";
            }
        }
        #endregion

        #region 移动警务--搜索我的讨论组

        /// <summary>
        /// 搜索我的讨论组
        /// </summary>
        public static string GetSearchUserJoinGroupUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/user/searchUserJoinGroup.do";
            }
        }
        #endregion

        #region 移动警务--上传文件
        /// <summary>
        /// 上传文件
        /// </summary>
        public static string GetPutFileUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/store/putFile.do ";
            }
        }
        #endregion

        #region 移动警务--发送图片message
        /// <summary>
        /// 发送图片消息
        /// </summary>
        public static string GetSendPictureMsgUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/message/sendPictureMsg.do";
            }
        }
        #endregion
        #region 移动警务--发送文字message
        /// <summary>
        /// 发送文字消息
        /// </summary>
        public static string GetSendTextMsgUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/message/sendTextMsg.do";
            }
        }
        #endregion

        #region 移动警务--发送message
        /// <summary>
        /// 发送消息
        /// </summary>
        public static string GetSendMsgUri
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "policeShare/message/sendMsg.do";
            }
        }
        #endregion

        #region 移动警务--获取用户头像
        /// <summary>
        /// 获取用户头像
        /// </summary>
        public static string GetAvatarByIdUri
        {
            get
            {
                // Uses the uam folder under policeShare, unlike the user, store and message
                // folders above.
                return GetHttpUri() + AAAUriPrefix + "policeShare/uam/getAvatarById.do";
            }
        }
        #endregion

        #region 获取服务器系统时间
        /// <summary>
        /// 获取服务器系统时间
        /// </summary>
        public static string GetCurrentDateTimeFromServerUrl
        {
            get
            {
                // Only the address for reading server time; the time itself comes from the
                // response to the caller's request.
                return GetHttpUri() + AAAUriPrefix + "/case/getServiceDate.do";
            }
        }
        #endregion

        #region 标签标记
        /// <summary>
        /// 添加标签的URL地址
        /// </summary>
        public static string AddTagsUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/artag/saveArTagLabel.do"; }
        }

        /// <summary>
        /// 删除标签的URL地址
        /// </summary>
        public static string DeleteTagsUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/artag/deleteArTagLabel.do"; }
        }

        /// <summary>
        /// 获取高点摄像头标签根据IP地址的URL地址
        /// </summary>
        public static string GetHighCameraTagsUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/artag/getArTagCameraLabel.do"; }
        }

        /// <summary>
        /// 加载摄像头的标签
        /// </summary>
        public static string ClearHighCameraTagsUrl
        {
            // Returns the same getArTagCameraLabel.do address as GetHighCameraTagsUrl; the
            // different name does not change the endpoint.
            get { return GetHttpUri() + AAAUriPrefix + "/artag/getArTagCameraLabel.do"; }
        }

        /// <summary>
        /// 根据标签ID获取标签数据
        /// </summary>
        public static string GetTagByIdUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/artag/getArTagLabelInfo.do"; }
        }

        /// <summary>
        /// 修改标签数据的URL地址
        /// </summary>
        public static string UpdateTagUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/artag/UpdateArTagLabelInfo.do"; }
        }

        public static string UpdateTagBusinessDataUrl
        {
            // The UpdateArTag endpoint names start with an upper-case letter and are used exactly
            // as written.
            get { return GetHttpUri() + AAAUriPrefix + "/artag/UpdateArTagData.do"; }
        }

        /// <summary>
        /// 获取地图应用中心的周边
        /// </summary>
        public static string GetPeripheryCameraUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getPeripheryCamera.do"; }
        }

        /// <summary>
        /// 更新虚拟摄像头的服务接口
        /// </summary>
        public static string UpdateMatrixVirtualCameraInfoUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/updateVirCameraInfo.do"; }
        }

        /// <summary>
        /// 根据登陆帐号获取所有的预案列表和GBcamera列表
        /// </summary>
        public static string GetUserPlanAndGbCamera
        {
            get
            {
                // Back in the artag folder. The four plan regions below also use artag/, apart
                // from the arSTag plans inside VGIS.
                return GetHttpUri() + AAAUriPrefix + "/artag/getUserPlanAndGbCamera.do";
            }
        }


        #endregion
        #region 获取预案信息
        /// <summary>
        /// 获取预案信息
        /// </summary>
        public static string GetArPlanInfo
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/artag/getArPlanInfo.do";
            }
        }
        #endregion

        #region 删除预案
        /// <summary>
        /// 删除预案
        /// </summary>
        public static string DeletePlanArInfos
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/artag/deletePlanArInfos.do";
            }
        }
        #endregion

        #region 修改预案
        /// <summary>
        /// 修改预案
        /// </summary>
        public static string UpdatePlanArInfo
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/artag/updatePlanArInfo.do";
            }
        }
        #endregion

        #region 增加预案
        /// <summary>
        /// 增预案
        /// </summary>
        public static string SavePlanArTag
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/artag/savePlanArTag.do";
            }
        }
        #endregion
        #region 集群对讲相关URI
        /// <summary>
        /// 4G集群对讲服务端的地址。
        /// </summary>
        public static string GpttUri
        {
            // Base for the cluster talk addresses, from ClientConfig.Instance.Server_43_Ip and
            // Server_43_Port, with no trailing slash and independent of the selected server.
            get
            {
                return "http://" + ClientConfig.Instance.Server_43_Ip + ":" + ClientConfig.Instance.Server_43_Port;
            }
        }
        /// <summary>
        /// 集群对讲登陆URL地址
        /// </summary>
        public static string Get4GpttloginUrl
        {
            get { return GpttUri + "/4gptt/login"; }
        }

        /// <summary>
        /// 呼叫URL地址。
        /// </summary>
        public static string Get4GpttvideoUrl
        {
            get { return GpttUri + "/4gptt/video"; }
        }

        /// <summary>
        /// 4G临时会话URL
        /// </summary>
        public static string GetTargetVideoUrl
        {
            // Differs from Get4GpttvideoUrl only by the trailing slash.
            get { return GpttUri + "/4gptt/video/"; }
        }

        /// <summary>
        /// 获取本地集群对讲的服务端口
        /// </summary>
        public static string GetLocal4GPttVideoUrl
        {
            // Fixed loopback address with a fixed port; no configuration is read.
            get { return "http://127.0.0.1:8932"; }
        }
        #endregion
        #region 根据IP或者channel.id获取通道信息
        /// <summary>
        /// 根据IP或者channel.id获取通道信息
        /// </summary>
        public static string GetChannelByIpOrId
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getChannelByIpOrId.do"; }
        }
        #endregion
        #region 二维码登录
        /// <summary>
        /// 生成二维码
        /// </summary>
        public static string GetUserLoginCode
        {
            // The three QR code addresses (generate, log in, authorize) sit under the prefixed
            // user folder, unlike LoginCodeUrl in the auth region.
            get { return GetHttpUri() + AAAUriPrefix + "/user/getuserSweepTheYard.do"; }
        }
        /// <summary>
        /// 二维码登录服务器请求
        /// </summary>
        public static string UserLoginByCode
        {
            get { return GetHttpUri() + AAAUriPrefix + "/user/sweepLoginInfoNew.do"; }
        }
        /// <summary>
        /// 二维码鉴权服务器请求
        /// </summary>
        public static string AuthorizeByCode
        {
            get { return GetHttpUri() + AAAUriPrefix + "/user/repeatSweepLoginInfo.do"; }
        }
        #endregion
        #region 根据BaseStationID,PlatfromId获取警报视频信息
        /// <summary>
        /// 根据BaseStationID,PlatfromId获取警报视频信息
        /// </summary>
        public static string GetXhAlarmVideoUrl
        {
            // XHAlert folder, shared with the earlier alert addresses and with GetAlarmIpCountUrl
            // below.
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/getAlarmVideolistInfo.do"; }
        }
        #endregion

        #region 获取所有统分管服务器地址

        /// <summary>
        /// 获取所有统分管服务器地址
        /// </summary>
        public static string GetAllPlatlistUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/channel/getAllPlatlist.do"; }
        }
        #endregion

        #region 获取警报通道统分管的IP的URL
        public static string GetAlarmIpCountUrl
        {
            get { return GetHttpUri() + AAAUriPrefix + "/XHAlert/getAlarmIpCount.do"; }
        }
        #endregion

        #region 获取水印文字

        /// <summary>
        /// 获取水印文字
        /// </summary>
        public static string GetgetMarkConfigUrl
        {
            // Names here begin with Getget; use them as spelled.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/client/getMarkConfig.do";
            }
        }

        #endregion

        /// <summary>
        /// 获取国标摄像机播放状态
        /// </summary>
        public static string GetgetGbCameraPlayStateUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/channel/getGbCameraPlayState.do";
            }
        }

        #region 根据身份证号获取派出所名称

        /// <summary>
        /// 根据身份证号获取派出所名称
        /// </summary>
        public static string GetgetPoliceStationUrl
        {
            get
            {
                // The summary speaks of a police station lookup, but the endpoint is
                // mdev/getUserOrgPermissions.do. The three mdev addresses here share that folder.
                return GetHttpUri() + AAAUriPrefix + "/mdev/getUserOrgPermissions.do";
            }
        }

        #endregion

        #region 根据身份证号获取布控人员信息

        /// <summary>
        /// 根据身份证号获取布控人员信息
        /// </summary>
        public static string GetgetPersonnelInfoUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mdev/getUserDeviceZdry.do";
            }
        }

        #endregion

        #region 根据摄像头ID获取检索结果

        /// <summary>
        /// 根据摄像头ID获取检索结果
        /// </summary>
        public static string GetgetChannelResultUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mdev/getUserDeviceTrace.do";
            }
        }

        #endregion 

        #region 根据条件搜索消息数据
        /// <summary>
        /// 根据条件搜索消息数据
        /// </summary>
        public static string GetMessageQueryUrl
        {
            get
            {
                // The mess folder also holds del.do, read.do and send.do below, plus the
                // getMessInfo.do used by GetXhOnlineUserUri.
                return GetHttpUri() + AAAUriPrefix + "/mess/list.do";
            }
        }
        #endregion

        #region	根据消息主键删除消息
        /// <summary>
        /// 根据消息主键删除消息
        /// </summary>
        public static string DeleteMessageByIdUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mess/del.do";
            }
        }
        #endregion

        #region	根据消息主键将消息标作已读
        /// <summary>
        ///根据消息主键将消息标作已读
        /// </summary>
        public static string ReadMessageByIdUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mess/read.do";
            }
        }
        #endregion

        #region	zg发送消息给接收人
        /// <summary>
        /// 发送消息给接收人
        /// </summary>
        public static string SendMessageByZg
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mess/send.do";
            }
        }
        #endregion

        #region	设置通知为已读
        /// <summary>
        /// 设置通知为已读
        /// </summary>
        public static string SetMessageToRead
        {
            // Returns mess/read.do, the same address as ReadMessageByIdUrl.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mess/read.do";
            }
        }
        #endregion

        #region 获取Sdk返回值
        public static string GetSdkErrorCode
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/mess/erroCodeList.do";
            }
        }
        #endregion

        #region 图搜图
        /// <summary>
        /// 图搜图URI
        /// </summary>
        public static string SearchVehicleByImage
        {
            get { return GetHttpUri() + AAAUriPrefix + "/car/searchVehicleByImage.do"; }
        }


        /// <summary>
        /// 图搜图进度
        /// </summary>
        public static string GetVehicleProgress
        {
            // Progress polling uses searchbyimage.do, a different endpoint from the
            // searchVehicleByImage.do address above.
            get { return GetHttpUri() + AAAUriPrefix + "/car/searchbyimage.do"; }
        }


        /// <summary>
        /// 结果图
        /// </summary>
        public static string GetVehicleResultImage
        {
            get { return GetHttpUri() + AAAUriPrefix + "/car/getResultImage.do"; }
        }

        #endregion 



        #region 用户登录成功后优先加载的系统信息

        /// <summary>
        /// 用户登录成功后，优先加载用户关注的房间状态
        /// </summary>
        public static string UserRoomInfoUrl
        {
            // The four room addresses in this region share the room folder after the prefix.
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/room/getUserRoomInfo.do";
            }
        }

        /// <summary>
        /// 用户登录成功后，根据用户登录的房间以及房间状态信息
        /// </summary>
        public static string RoomInfoUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/room/getRoomInfo.do";
            }
        }

        /// <summary>
        ///用户登录成功后，根据用户登录的房间获取用户相关的信息
        /// </summary>
        public static string RoomUserInfoUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/room/getRoomUserInfo.do";
            }
        }

        /// <summary>
        ///用户登录成功后，根据用户登录的房间获取用户关注的房间做为主房间分享出的摄像头信息
        /// </summary>
        public static string UserSharedCameraInfoUrl
        {
            get
            {
                return GetHttpUri() + AAAUriPrefix + "/room/getUserSharedCameraInfo.do";
            }
        }


        #endregion

        #region 请求服务端发送短信验证码

        /// <summary>
        /// 请求服务端发送短信验证码
        /// </summary>
        public static string SendMobilePhoneNote
        {
            // Prefixed sms endpoint, separate from SendSMSCodeHttpUri in the auth group.
            get { return GetHttpUri() + AAAUriPrefix + "/sms/SendSMSMessage.do"; }
        }
        #endregion

        #region 电子布蓝

        /// <summary>
        /// Nested static class grouping the map, map group, plan and tag addresses. Each member
        /// appends a file name to VGISUri, so all of them follow the selected server and
        /// AAAUriPrefix.
        /// </summary>
        public static class VGIS
        {
            /// <summary>
            /// Private base ending in arSTag/, rebuilt on each read through GetHttpUri. Members add
            /// only the endpoint file name, such as addArSMap.do.
            /// </summary>
            private static string VGISUri
            {
                get { return GetHttpUri() + AAAUriPrefix + "arSTag/"; }
            }
            #region 地图分组

            /// <summary>
            /// 添加大地图
            /// </summary>
            public static string AddPlanMapUri
            {
                get { return VGISUri + "addArSMap.do"; }
            }

            /// <summary>
            /// 删除大地图
            /// </summary>
            public static string DelPlanMapUri
            {
                get { return VGISUri + "deleteArSMap.do"; }
            }

            /// <summary>
            /// 修改大地图
            /// </summary>
            public static string UpdatePlanMapUri
            {
                get { return VGISUri + "updateArSMap.do"; }
            }
            /// <summary>
            /// 大地图查询所有接口
            /// </summary>
            public static string GetPlanMapsAllUri
            {
                get { return VGISUri + "getListArSMap.do"; }
            }
            /// <summary>
            /// 查询某一分组大地图列表接口
            /// </summary>
            public static string GetPlanMapsByGroupUri
            {
                get { return VGISUri + "getListGroupArSMap.do"; }
            }

            /// <summary>
            /// 添加地图分组
            /// </summary>
            public static string AddPlanMapGroupUri
            {
                get { return VGISUri + "addArSGroup.do"; }
            }

            /// <summary>
            /// 删除地图分组
            /// </summary>
            public static string DelPlanMapGroupUri
            {
                get { return VGISUri + "deleteArSGroup.do"; }
            }

            /// <summary>
            /// 修改地图分组
            /// </summary>
            public static string UpdatePlanMapGroupUri
            {
                get { return VGISUri + "updateArSGroup.do"; }
            }

            /// <summary>
            /// 所有的地图分组接口
            /// </summary>
            public static string GetPlanMapGroupsAllUri
            {
                get { return VGISUri + "getListArSGroup.do"; }
            }
            #endregion

            /// <summary>
            /// 添加预案
            /// </summary>
            public static string AddPlanUri
            {
                // The plan addresses here use arSTag endpoints and are separate from the artag
                // plan addresses outside this class.
                get { return VGISUri + "addArSTagPlan.do"; }
            }
            /// <summary>
            /// 删除预案
            /// </summary>
            public static string DelPlanUri
            {
                get { return VGISUri + "deleteArSTagPlan.do"; }
            }
            /// <summary>
            /// 修改预案
            /// </summary>
            public static string UpdatePlanUri
            {
                get { return VGISUri + "updateArSTagPlan.do"; }
            }
            /// <summary>
            /// 预案查询
            /// </summary>
            public static string GetPlansAllUri
            {
                get { return VGISUri + "getListPlan.do"; }
            }
            /// <summary>
            /// 编辑预案
            /// </summary>
            public static string EditPlanCameraUri
            {
                // The file name UpAndSavePlanCamera.do starts with an upper-case letter and is
                // used as written.
                get { return VGISUri + "UpAndSavePlanCamera.do"; }
            }

            /// <summary>
            /// 添加标签
            /// </summary>
            public static string AddTagUri
            {
                // The add endpoint name ends in List, while delete and update use single-tag
                // endpoint names.
                get { return VGISUri + "addArSTagList.do"; }
            }

            /// <summary>
            /// 删除标签
            /// </summary>
            public static string DelTagUri
            {
                get { return VGISUri + "deleteArSTag.do"; }
            }

            /// <summary>
            /// 修改标签
            /// </summary>
            public static string UpdatePlanTagUri
            {
                get { return VGISUri + "updateArSTag.do"; }
            }

            /// <summary>
            /// 查询标签
            /// </summary>
            public static string GetTagsByMapUri
            {
                get { return VGISUri + "getArSTagByMapId.do"; }
            }

            /// <summary>
            /// 查询预案下的摄像头列表
            /// </summary>
            public static string GetPlanCameraUri
            {
                get { return VGISUri + "getPlanCameraToTagList.do"; }
            }
            /// <summary>
            /// 删除标签
            /// </summary>
            public static string DelTagsByHighCameraUri
            {
                // The summary repeats the one on DelTagUri, but this endpoint works by camera id:
                // deleteArSCameraTagToCameraId.do.
                get { return VGISUri + "deleteArSCameraTagToCameraId.do"; }
            }

            /// <summary>
            /// AddCameraPTUri and FindCameraPTUri pair up on addCameraPt.do and findCameraPt.do in
            /// the same arSTag folder.
            /// </summary>
            public static string AddCameraPTUri
            {
                get { return VGISUri + "addCameraPt.do"; }
            }
            public static string FindCameraPTUri
            {
                get { return VGISUri + "findCameraPt.do"; }
            }
        }
        #endregion
    }


}
