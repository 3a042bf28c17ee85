namespace LansaLin.BaseControlLibrary.CameraTree
{
    /// <summary>
    /// One way of showing the camera tree, offered in the client settings.
    /// </summary>
    public class CameraTreeShowTypeContent
    {
        /// <summary>
        /// Display name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Id; empty for the built-in default.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The tree display type in use.
        /// </summary>
        public string ShowType { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Desc { get; set; }
    }
}
