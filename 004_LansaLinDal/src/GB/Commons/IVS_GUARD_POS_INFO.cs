namespace LansaLin.GB.Commons
{
    /// <summary>
    /// A camera's guard position: the preset it goes back to after WaitTime idle seconds.
    /// </summary>
    public struct IVS_GUARD_POS_INFO
    {
        /// <summary>
        /// The preset number; 0 when none is set.
        /// </summary>
        public uint PresetIndex;

        /// <summary>
        /// 1 when the guard position is on, 0 when off.
        /// </summary>
        public byte EnableGuardPosition;

        /// <summary>
        /// The idle seconds (30 to 3600).
        /// </summary>
        public uint WaitTime;

        /// <summary>
        /// Unused.
        /// </summary>
        public string Reserve;
    }
}
