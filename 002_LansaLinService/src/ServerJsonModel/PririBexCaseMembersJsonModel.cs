namespace LansaLin.Service.ServerJsonModel
{
    using System.Collections.Generic;
    using LansaLin.Models.Entities;
    using LansaLin.Service.JsonModel;

    /// <summary>
    /// 编辑案件成员返回的JSON
    /// </summary>
    public class PririBexCaseMembersJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 案件成员
        /// </summary>
        public List<CaseMember> CaseMemberList { get; set; }
        /// <summary>
        /// 案件成员
        /// </summary>
        public List<CaseMember> MemberTreeList { get; set; }
        /// <summary>
        /// 案件成员
        /// </summary>
        public CaseMember CaseMember { get; set; }
    }
}
