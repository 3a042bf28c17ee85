using System.ComponentModel;

namespace LansaLin.Entities
{
    /// <summary>
    /// A camera of a video-wall plan being edited: whether it is still free to be put on a split
    /// screen (Enable, which notifies so that the plan editor greys out taken cameras), and the user
    /// editing the plan.
    /// </summary>
    public class ChannelinfoExtend : Channelinfo, INotifyPropertyChanged
    {
        private bool _enable;

        public bool Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Enable)));
            }
        }

        public string UserId { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
