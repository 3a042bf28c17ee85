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
    }
}
