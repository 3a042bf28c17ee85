/*
 * Keeps a static, process-wide list of playing channels, matched by Id rather than by object;
 * AddChannel, RemoveChannel and IsPlaying all ignore null and share this list without locking.
 */
namespace LansaLin.CommonControlLibrary.Common.Manager
{
    using System.Collections.Generic;
    using System.Linq;
    using LansaLin.Entities;

    public static class PlayingCameraManager
    {
        static PlayingCameraManager()
        {
            _playingChannelLst = new List<Channelinfo>();
        }

        public static void AddChannel(Channelinfo channel)
        {
            if (channel == null)
            {
                return;
            }
            // A channel whose Id is already listed is not added again, so each Id appears once.
            if (_playingChannelLst.Any(c => c.Id == channel.Id))
            {
                return;
            }
            _playingChannelLst.Add(channel);
        }

        public static void RemoveChannel(Channelinfo channel)
        {
            if (channel == null)
            {
                return;
            }
            if (_playingChannelLst.All(c => c.Id != channel.Id))
            {
                return;
            }
            // The stored entry with the matching Id is removed, which may be a different object
            // from the one passed in.
            var remove = _playingChannelLst.FirstOrDefault(c => c.Id == channel.Id);
            _playingChannelLst.Remove(remove);
        }

        public static bool IsPlaying(Channelinfo channel)
        {
            if (channel == null)
            {
                return false;
            }
            return _playingChannelLst.Any(c => c.Id == channel.Id);
        }

        private static List<Channelinfo> _playingChannelLst;
    }
}
