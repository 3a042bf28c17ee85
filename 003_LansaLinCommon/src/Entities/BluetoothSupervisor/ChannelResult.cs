namespace LansaLin.Entities.BluetoothSupervisor
{
    /// <summary>
    /// A camera linked to a trace result.
    /// </summary>
    public class ChannelResult
    {
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string PersonnelId { get; set; }
    }
}
