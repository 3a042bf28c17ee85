namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// The view a camera tree serves, which decides how its nodes are loaded and filtered.
    /// </summary>
    public enum ChannelViewType
    {
        Channel,
        Live,
        PlayBack,
        Search,
        Poi,
        POISearch,
        Theme,
        ThemeNoPopup,
        ThemeSearch,
        RealtimeVideo,
        RealtimeVideoPopup,
        CounterTerrorismView,
        TechnologyIntegrationView,
        TechnologyIntegrationViewSearch,
        本地文件,
        设备视图
    }
}
