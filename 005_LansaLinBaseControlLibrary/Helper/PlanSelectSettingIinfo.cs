namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// State of the plan-setting dialog that its device tree reads while it loads.
    /// </summary>
    public static class PlanSelectSettingIinfo
    {
        /// <summary>
        /// The search text; cameras whose name contains it are highlighted.
        /// </summary>
        public static string QueryText { get; set; }
    }
}
