using System.Collections.Generic;

namespace LansaLin.Entities
{
    /// <summary>
    /// A folder of the client's camera trees, with its cameras and sub-folders once they are loaded.
    /// </summary>
    public class Channelgroupinfo
    {
        public string Id { get; set; }
        public string Groupname { get; set; }
        public string Parentid { get; set; }
        public string Institutionid { get; set; }
        public short Ischild { get; set; }
        public long Count { get; set; }
        public long OnlineCount { get; set; }
        public int MdevType { get; set; }
        public string Polygon { get; set; }
        public int MyCustFlag { get; set; }
        public string Authority { get; set; }
        public string ShareUserId { get; set; }
        public string ShareUserName { get; set; }
        public string ThemeId { get; set; }

        /// <summary>
        /// The seconds each camera of a patrol group plays.
        /// </summary>
        public int Timeinterval { get; set; }
        public int type { get; set; }
        public int ssequence { get; set; }
        public List<Channelinfo> CameraInfos { get; set; }
        public List<Channelgroupinfo> GroupInfos { get; set; }

        /// <summary>
        /// A shallow copy of this folder.
        /// </summary>
        public Channelgroupinfo ShallowCopy()
        {
            return (Channelgroupinfo)MemberwiseClone();
        }
    }
}
