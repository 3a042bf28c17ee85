using System;
using System.Collections.Generic;
using LansaLin.Entities;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A split (cell) of a video wall with the cameras shown in it.
    /// </summary>
    public class XHSplitScreen : ICloneable
    {
        public string id { get; set; }

        /// <summary>
        /// The plan the split belongs to, as the server sends it.
        /// </summary>
        public string planid { get; set; }

        public string virscreenno { get; set; }
        public string channelId { get; set; }
        public List<Channelinfo> Channels { get; set; }
        public string decoderid { get; set; }
        public string decoderinChanid { get; set; }
        public string decoderoutchanid { get; set; }
        public int displaytimeinterval { get; set; }
        public string opGroupId { get; set; }
        public int screenx { get; set; }
        public int screeny { get; set; }
        public int screenwidth { get; set; }
        public int screenheight { get; set; }

        /// <summary>
        /// A copy of the split with its own camera list.
        /// </summary>
        public object Clone()
        {
            var copy = (XHSplitScreen)MemberwiseClone();
            copy.Channels = Channels == null ? null : new List<Channelinfo>(Channels);
            return copy;
        }
    }
}
