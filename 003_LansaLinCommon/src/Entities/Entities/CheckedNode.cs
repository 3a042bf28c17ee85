namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// A node of a camera tree and its check state, as a video-check plan keeps it.
    /// </summary>
    public class CheckedNode
    {
        public string NodeID { get; set; }
        public string NodePID { get; set; }

        /// <summary>
        /// true: checked; false: unchecked; null: partly checked.
        /// </summary>
        public bool? CheckedStatus { get; set; }
    }
}
