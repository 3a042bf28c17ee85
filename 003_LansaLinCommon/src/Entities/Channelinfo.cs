/*
 * Holds one camera as the client's trees carry it: plain fields that Newtonsoft.Json reads and
 * writes, plus two JsonIgnore views over them that stay out of the JSON. CameraStatus1 reads and
 * writes the same integer as CameraStatus, so the two can never disagree.
 */
using System.Collections.Generic;

namespace LansaLin.Entities
{
    /// <summary>
    /// A camera of the client's camera trees.
    /// </summary>
    public class Channelinfo
    {
        public string Id { get; set; }
        public string Cameraid { get; set; }
        public string Pid { get; set; }
        public List<string> ParentIdList { get; set; }
        public string Channelcode { get; set; }
        public string Channelname { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string GB_Code { get; set; }
        public double Px { get; set; }
        public double Py { get; set; }
        public string Address { get; set; }
        public int Isptz { get; set; }
        public int CameraStatus { get; set; }
        public string Icon_Cameratype { get; set; }
        public int Constcategoryid { get; set; }
        public int cameraquality { get; set; }
        public string OrgId { get; set; }
        public string orgName { get; set; }
        public string DvrType { get; set; }
        public string PlatformId { get; set; }
        public int mdev_type { get; set; }
        public int type { get; set; }
        public int ssequence { get; set; }
        public int MyCustFlag { get; set; }
        public string DvrTypeCode { get; set; }
        public string SDKID { get; set; }
        public string Labelids { get; set; }
        public string ThemeId { get; set; }
        public string ThemeName { get; set; }
        public CameraType CameraType { get; set; }
        public DevType DevType { get; set; }
        public LansaLin.Entities.Enum.ChannelViewType ChannelViewType { get; set; }
        public int Icon_CameraPoliceType { get; set; }
        public int Icon_CameraStatus { get; set; }
        public int Icon_Cameraquality { get; set; }
        public int Icon_ConstcategoryId { get; set; }
        public int Icon_Dev_Type_Id { get; set; }
        public int Icon_Location_Type { get; set; }
        public bool Icon_IsPlaying { get; set; }

        /// <summary>
        /// CameraStatus as the enum of camera states.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CameraStatus CameraStatus1
        {
            // A plain cast with no range check: a code with no enum name, such as 7, comes back as
            // (CameraStatus)7 rather than failing. Codes 0 and 1 each have several names, so 1
            // compares equal to ON, Normal and Online alike.
            get { return (CameraStatus)CameraStatus; }
            set { CameraStatus = (int)value; }
        }

        /// <summary>
        /// mdev_type, to compare with the MdevType codes.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int Mdev_type => mdev_type;

        /// <summary>
        /// A shallow copy of this camera.
        /// </summary>
        public Channelinfo Copy()
        {
            // MemberwiseClone copies fields only, so ParentIdList stays one shared list: adding a
            // parent id through the copy changes the original too. Strings, numbers and enums need
            // no deeper copy.
            return (Channelinfo)MemberwiseClone();
        }
    }
}
