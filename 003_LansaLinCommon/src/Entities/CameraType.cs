namespace LansaLin.Entities
{
    /// <summary>
    /// The kinds of camera and stream source a tree node can stand for.
    /// </summary>
    public enum CameraType
    {
        None,
        Normal,
        Ball,
        Dome,
        Gun,
        HD,
        HDGuardBall,
        Fish,
        Fisheye,
        DoubleFish,
        RTSP,
        RTSPCAMERA,
        RTMP,
        PhoneNumber,
        KuoShi,
        Percept,
        HK,
        SmartHome,
        Wireless,
        GbCamera,
        Mobile,
        Diplomacy,
        Riot,
        Falcon,
        Client,
        Server,
        EquipmentCamera,
        DzjgEquipment
    }
}
