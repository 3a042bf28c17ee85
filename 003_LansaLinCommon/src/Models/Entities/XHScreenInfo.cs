namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A video wall (screen) with its decoders.
    /// </summary>
    public class XHScreenInfo
    {
        public string Id { get; set; }
        public string DeviceName { get; set; }
        public string DeviceCode { get; set; }
        public string Authority { get; set; }
        public int ScreenNumX { get; set; }
        public int ScreenNumY { get; set; }
        public bool isEdit { get; set; }
    }
}
