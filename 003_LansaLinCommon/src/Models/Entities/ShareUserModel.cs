using System.ComponentModel;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A user or group that something is shared with; type 1 is a group, 2 a person.
    /// </summary>
    public class ShareUserModel : INotifyPropertyChanged
    {
        public string id { get; set; }
        public string name { get; set; }
        public string nickName { get; set; }
        public string pid { get; set; }
        public int ssequence { get; set; }
        public int type { get; set; }
        public string policeno { get; set; }
        public string postName { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for a property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
