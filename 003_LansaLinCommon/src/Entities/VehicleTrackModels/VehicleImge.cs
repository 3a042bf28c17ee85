namespace LansaLin.Entities.VehicleTrackModels
{
    /// <summary>
    /// A vehicle picture sent for recognition, under the id that the recognition request names.
    /// </summary>
    public class VehicleImge
    {
        public string Id { get; set; }
        public byte[] Picture { get; set; }
    }
}
