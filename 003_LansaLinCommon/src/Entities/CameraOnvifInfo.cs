namespace LansaLin.Entities
{
    /// <summary>
    /// The ONVIF address and account of a camera.
    /// </summary>
    public class CameraOnvifInfo
    {
        public string Ip { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
