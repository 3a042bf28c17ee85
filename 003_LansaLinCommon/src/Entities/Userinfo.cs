namespace LansaLin.Entities
{
    /// <summary>
    /// The logged-in user of the client.
    /// </summary>
    public class Userinfo : XHBaseEntity
    {
        public string Id { get; set; }
        public string Loginname { get; set; }
        public string Nickname { get; set; }
        public string Password { get; set; }
        public string Postname { get; set; }
        public string SParentOrgId { get; set; }
        public string Institutionid { get; set; }
        public string SessionId { get; set; }
        public string Scode { get; set; }
        public string Telephone { get; set; }
        public string LoginAuthenId { get; set; }
        public string UserIdentity { get; set; }
        public int Defaultdividednum { get; set; }
        public int Play_Hd_Num { get; set; }
        public string Policeno { get; set; }
        public int Dismsgstatus { get; set; }
        public string Mark { get; set; }
        public int Userid_Int { get; set; }
        public int NetworkType { get; set; }
        public LansaLin.Models.Enum.LoginRefCodeEnum LoginRefEnum { get; set; }
        public string LoginErrorMsg { get; set; }

        /// <summary>
        /// The modules the user may open (CompetenceServerContext.GetClientModuleDirect), set after
        /// login.
        /// </summary>
        public System.Collections.Generic.List<LansaLin.Entities.Entities.Module> Modules { get; set; }

        /// <summary>
        /// The user's module with this id; null when the user may not open it.
        /// </summary>
        public LansaLin.Entities.Entities.Module GetUserModule(long moduleId)
        {
            string id = moduleId.ToString();
            return Modules?.Find(m => m.Id == id);
        }
    }
}
