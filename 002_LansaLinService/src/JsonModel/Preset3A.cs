/*
 * Plain data holder for one preset: its ID, number, name and an integer guard-position value.
 */
namespace LansaLin.Service.JsonModel
{
    public class Preset3A
    {
        public string ID { get; set; }
        public string PresetNo { get; set; }
        public string PresetName { get; set; }
        public int Is_Guard_Position { get; set; }
    }
}
