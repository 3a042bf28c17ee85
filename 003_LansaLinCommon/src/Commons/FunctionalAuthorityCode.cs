/*
 * Holds string constants for the live-view permission codes, each the same text as its own name.
 * They fall into three groups by prefix: REALPLAY_PATROL, REALPLAY_PRESET and REALPLAY_PTZCTRL.
 * The patrol and PTZ groups each have a bare code followed by codes for single actions.
 */
namespace LansaLin.Commons
{
    /// <summary>
    /// The codes of the live-view functions whose use the 3A server grants per user (patrol groups,
    /// presets, PTZ control).
    /// </summary>
    public static class FunctionalAuthorityCode
    {
        /// <summary>
        /// The bare patrol code and each patrol action code are distinct strings, so a comparison
        /// by text treats them as separate grants.
        /// </summary>
        public const string REALPLAY_PATROL = "REALPLAY_PATROL";
        public const string REALPLAY_PATROL_ADD = "REALPLAY_PATROL_ADD";
        public const string REALPLAY_PATROL_DELETE = "REALPLAY_PATROL_DELETE";
        public const string REALPLAY_PATROL_MODIFY = "REALPLAY_PATROL_MODIFY";
        public const string REALPLAY_PATROL_MUTIRUN = "REALPLAY_PATROL_MUTIRUN";
        public const string REALPLAY_PATROL_SINGLERUN = "REALPLAY_PATROL_SINGLERUN";
        public const string REALPLAY_PATROL_STOP = "REALPLAY_PATROL_STOP";
        /// <summary>
        /// Unlike patrol and PTZ, the preset codes have no bare group code.
        /// </summary>
        public const string REALPLAY_PRESET_ADD = "REALPLAY_PRESET_ADD";
        public const string REALPLAY_PRESET_DELETE = "REALPLAY_PRESET_DELETE";
        public const string REALPLAY_PRESET_POINT = "REALPLAY_PRESET_POINT";
        public const string REALPLAY_PRESET_POSITION = "REALPLAY_PRESET_POSITION";
        /// <summary>
        /// This is the bare PTZ code. Aperture is split into max and min, and focus has a plain
        /// code plus back and forward.
        /// </summary>
        public const string REALPLAY_PTZCTRL = "REALPLAY_PTZCTRL";
        public const string REALPLAY_PTZCTRL_APERTUREMAX = "REALPLAY_PTZCTRL_APERTUREMAX";
        public const string REALPLAY_PTZCTRL_APERTUREMIN = "REALPLAY_PTZCTRL_APERTUREMIN";
        public const string REALPLAY_PTZCTRL_DIRECTION = "REALPLAY_PTZCTRL_DIRECTION";
        public const string REALPLAY_PTZCTRL_FOCUS = "REALPLAY_PTZCTRL_FOCUS";
        public const string REALPLAY_PTZCTRL_FOCUSBACK = "REALPLAY_PTZCTRL_FOCUSBACK";
        public const string REALPLAY_PTZCTRL_FOCUSFORWARD = "REALPLAY_PTZCTRL_FOCUSFORWARD";
        public const string REALPLAY_PTZCTRL_LIGHT = "REALPLAY_PTZCTRL_LIGHT";
        public const string REALPLAY_PTZCTRL_LOCK = "REALPLAY_PTZCTRL_LOCK";
        public const string REALPLAY_PTZCTRL_SPEED = "REALPLAY_PTZCTRL_SPEED";
        public const string REALPLAY_PTZCTRL_WIPER = "REALPLAY_PTZCTRL_WIPER";
    }
}
