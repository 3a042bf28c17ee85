namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The preset commands of the SDK; the values are the SDK's.
    /// </summary>
    public enum PTZSetCmd
    {
        /// <summary>
        /// Moves the camera to the preset (used from the keypad and the AI switch).
        /// </summary>
        SetPreset = 0,

        /// <summary>
        /// Stores the preset, or renames an existing one.
        /// </summary>
        AddPreset = 1,

        /// <summary>
        /// Deletes the preset.
        /// </summary>
        DelPreset = 2,

        /// <summary>
        /// Moves the camera to the preset (chosen from the list).
        /// </summary>
        GOTO_PRESET = 3
    }
}
