/*
 * Builds the absolute HTTP endpoint addresses for case-member, member-camera and case-property
 * requests. Every property is read-only and computed on each read by joining three parts: the
 * result of PririBexRequestUrl.GetHttpUri(), then PririBexRequestUrl.AAAUriPrefix, then a fixed
 * route. Nothing is cached here, so each read calls GetHttpUri() again. There is no shared state
 * and no required call order.
 */
using LansaLin.Service.Commons;

namespace LansaLin.Service.ServerContext.Cases
{
    public static class CaseHttpUris
    {
        #region 案件成员交互接口
        /// <summary>
        /// 获取案件成员列表Http请求URL地址
        /// </summary>
        public static string GetCaseMemberListRequestUri
        {
            // Joining is plain string concatenation with no separator checks, so the route
            // literal's leading slash is the only one added between the prefix and the route.
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/CaseMember/getCaseMemberList.do"; }

        }

        /// <summary>
        /// 获取案件组织节点列表Http请求URL地址
        /// </summary>
        public static string GetMembersTreeRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/CaseMember/getMembersTree.do"; }
        }

        /// <summary>
        /// 成员变动Http请求URL地址
        /// </summary>
        public static string AddCaseMemberRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/CaseMember/addCaseMember.do"; }
        }

        /// <summary>
        /// 删除成员Http请求URL地址
        /// </summary>
        public static string DeleteCaseMemberRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/CaseMember/deleteCaseMember.do"; }

        }

        #endregion

        #region 案件摄像头设备交互接口
        /// <summary>
        /// 获取摄像头设备列表Http请求URL地址
        /// </summary>
        public static string GetMemberCameraListRequestUri
        {
            get
            {
                // Camera routes use the lower-case "casecamera" segment, while member routes use
                // "CaseMember"; each literal is sent exactly as written.
                return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/casecamera/GetMemberCameraList.do";
            }
        }

        /// <summary>
        /// 添加摄像机设备Http请求URL地址
        /// </summary>
        public static string AddMemberCameraRequestUri
        {
            // The route text is passed through unchanged, so it must match the server's route
            // character for character.
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/casecamera/AddMemberCamer.do"; }
        }


        /// <summary>
        /// 删除摄像机设备Http请求URL地址
        /// </summary>
        public static string DelMemberCamerRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/casecamera/DelMemberCamer.do"; }
        }
        #endregion

        #region 案件属性
        /// <summary>
        /// 获取案件属性
        /// </summary>
        public static string GetCasePropertyRequestUri
        {
            // The two case-property routes sit under the "case" segment, one for reading and one
            // for writing.
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/case/getCaseProperty.do"; }
        }


        /// <summary>
        /// 设置案件属性
        /// </summary>
        public static string SetCasePropertyRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/case/setCaseProperty.do"; }
 
        }




        /// <summary>
        /// This route sits in the case-property region, but it targets the CaseMember segment
        /// rather than the case segment used just above.
        /// </summary>
        public static string SetCaseMemberApprovalRequestUri
        {
            get { return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/CaseMember/setCaseMemberApproval.do"; }
        }
        #endregion
    }
}
