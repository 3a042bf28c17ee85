namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The AI-camera commands of the SDK; the values are the SDK's.
    /// </summary>
    public enum AICameraOperationType
    {
        /// <summary>
        /// Gives the capture mode (e.g. "facesnap", "mixedTargetDetection").
        /// </summary>
        AI_CTRL_CMD_GET_MODE = 0,

        /// <summary>
        /// Gives whether the capture is on ("1") or off ("0").
        /// </summary>
        AI_CTRL_CMD_GET_CAPTURE_ENV_QUERY = 1,

        /// <summary>
        /// Switches the capture on.
        /// </summary>
        AICTRLSetModeAttributeEnable = 2,

        /// <summary>
        /// Switches the capture off.
        /// </summary>
        AICTRLSetModeAttributeDisable = 3
    }
}
