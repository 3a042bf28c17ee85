using LansaLin.Models.Entities;

namespace LansaLin.Entities
{
    /// <summary>
    /// A camera of a patrol group.
    /// </summary>
    public class Channeltopatrolgroup
    {
        public string Id { get; set; }
        public string Patrolgroupid { get; set; }
        public string Channelid { get; set; }
        public string Channelname { get; set; }
        public int Patrolno { get; set; }
        public short Validstate { get; set; }

        /// <summary>
        /// A new entry that puts a camera into a patrol group (valid, numbered 0); null for no
        /// camera.
        /// </summary>
        public static Channeltopatrolgroup ConvertChannel(Channelinfo channel, string groupId)
        {
            if (channel == null)
            {
                return null;
            }
            return new Channeltopatrolgroup
            {
                Id = System.Guid.NewGuid().ToString("N"),
                Patrolgroupid = groupId,
                Channelid = channel.Id,
                Channelname = string.IsNullOrEmpty(channel.Channelname) ? channel.Name : channel.Channelname,
                Validstate = 1
            };
        }

        /// <summary>
        /// The camera as the 3A server stores it.
        /// </summary>
        public XHChannelToPatrolGroup ConvertToXHChannelToPatrolGroup()
        {
            return new XHChannelToPatrolGroup
            {
                Id = Id,
                PatrolGroupId = Patrolgroupid,
                ChannelId = Channelid,
                ChannelName = Channelname,
                PatrolNo = Patrolno,
                SValidState = Validstate
            };
        }

        /// <summary>
        /// The camera of a 3A patrol group as a client entity.
        /// </summary>
        public static Channeltopatrolgroup ConvertXHChannel(XHChannelToPatrolGroup channel)
        {
            return new Channeltopatrolgroup
            {
                Id = channel.Id,
                Patrolgroupid = channel.PatrolGroupId,
                Channelid = channel.ChannelId,
                Channelname = channel.ChannelName,
                Patrolno = channel.PatrolNo,
                Validstate = channel.SValidState
            };
        }
    }
}
