namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Kind of a device-tree node.
    /// </summary>
    public enum DeviceTreeType
    {
        /// <summary>
        /// A group that holds groups and cameras.
        /// </summary>
        Group,

        /// <summary>
        /// A camera.
        /// </summary>
        Camear,
    }
}
