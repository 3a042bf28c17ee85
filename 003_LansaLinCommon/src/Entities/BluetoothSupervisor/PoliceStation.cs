namespace LansaLin.Entities.BluetoothSupervisor
{
    /// <summary>
    /// A police station.
    /// </summary>
    public class PoliceStation
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
