/*
 * Adds a single XHOnlineUser object, XhOnlineUser, to the shared base response model.
 */
using LansaLin.Service.JsonModel;
using LansaLin.Entities.Entities;

namespace LansaLin.Service.ServerJsonModel
{
    public class PririBexXHOnlineUserJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 当前登录用户信息
        /// </summary>
        public XHOnlineUser XhOnlineUser { get; set; }
    }
}
