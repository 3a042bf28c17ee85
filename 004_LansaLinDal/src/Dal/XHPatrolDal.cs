using System.Collections.Generic;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Service;

namespace LansaLin.Dal
{
    /// <summary>
    /// The current user's patrol groups and their cameras (PatrolServerContext); failures throw.
    /// </summary>
    public static class XHPatrolDal
    {
        /// <summary>
        /// Stores a new group; a group without a user becomes the current user's.
        /// </summary>
        public static void AddNewPatrolGroup(Patrolgroup group)
        {
            PatrolServerContext.AddPatrolGroup(OfCurrentUser(group));
        }

        /// <summary>
        /// Stores the changed name and timing of a group.
        /// </summary>
        public static void UpdatePatrolGroup(Patrolgroup group)
        {
            PatrolServerContext.UpdatePatrolGroup(OfCurrentUser(group));
        }

        /// <summary>
        /// Deletes a group with its cameras.
        /// </summary>
        public static void DeletePatrolGroup(Patrolgroup group)
        {
            PatrolServerContext.DeletePatrolGroup(OfCurrentUser(group));
        }

        /// <summary>
        /// Puts a camera into its group.
        /// </summary>
        public static void AddChannelToPatrolGroup(Channeltopatrolgroup camera)
        {
            PatrolServerContext.AddChannelToPatrolGroup(camera);
        }

        /// <summary>
        /// Puts cameras into their groups in one request of the current user.
        /// </summary>
        public static void AddChannelListToPatrolGroup(List<Channeltopatrolgroup> cameras)
        {
            PatrolServerContext.AddChannelListsToPatrolGroup(cameras, XHBase.CurrentUser?.Id);
        }

        /// <summary>
        /// Takes a camera out of its group.
        /// </summary>
        public static void DeletePatrolChannelToPatrolGroup(Channeltopatrolgroup camera)
        {
            PatrolServerContext.DeleteChannelToPatrolGroup(camera);
        }

        /// <summary>
        /// The group, given the current user's id when it has no user (the server checks it).
        /// </summary>
        private static Patrolgroup OfCurrentUser(Patrolgroup group)
        {
            if (group != null && string.IsNullOrEmpty(group.UserId))
            {
                group.UserId = XHBase.CurrentUser?.Id;
            }
            return group;
        }
    }
}
