namespace LansaLin.Entities.BluetoothSupervisor
{
    /// <summary>
    /// A person under interrogation trace.
    /// </summary>
    public class PersonnelInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string StationId { get; set; }
    }
}
