namespace LansaLin.Commons
{
    /// <summary>
    /// The client's modules, by which functional rights and window switches are addressed; the value
    /// is the module's id on the 3A server (Module.Id).
    /// </summary>
    public enum ModulePluginType
    {
        RealTimeView = 1,
        实时浏览 = RealTimeView,
        Face = 2,
        VirtualMap = 3,
        XHAllAlarmModule = 4,
        SelectFileSingle = 5,
        VideoSurveillance_260 = 260,
        PeopleHeatMap_300 = 300,
        MapConfig_27 = 27,
        显示视频检测计划监控面板 = 6
    }
}
