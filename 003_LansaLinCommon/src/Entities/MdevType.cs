namespace LansaLin.Entities
{
    /// <summary>
    /// The codes of the mobile devices a camera or a folder can be mounted on, as the platform sends
    /// them in mdev_type (0: a fixed camera). Constants, so that they compare with the int fields.
    /// </summary>
    public static class MdevType
    {
        /// <summary>
        /// A camera of a patrol car.
        /// </summary>
        public const int PatrolCarCamera = 1;

        /// <summary>
        /// A camera of a prison van.
        /// </summary>
        public const int PrisonVanCamera = 2;
    }
}
