using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The cruise plan of one day: its time slices, and whether the track picker of the day's
    /// timeline is open.
    /// </summary>
    public class DayCruisePlanInfo : INotifyPropertyChanged
    {
        private bool _isShowPopup;

        /// <summary>
        /// The time slices of the day, in the order they were added.
        /// </summary>
        public ObservableCollection<TimeCruisePlanInfo> PlanInfosForDisplay { get; set; } = new ObservableCollection<TimeCruisePlanInfo>();

        /// <summary>
        /// Whether the track picker of the day's timeline is open.
        /// </summary>
        public bool IsShowPopup
        {
            get { return _isShowPopup; }
            set
            {
                _isShowPopup = value;
                OnPropertyChanged(nameof(IsShowPopup));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A copy of this day with copies of its slices, so that editing the copy leaves this day as
        /// it is.
        /// </summary>
        public DayCruisePlanInfo Clone()
        {
            return new DayCruisePlanInfo
            {
                PlanInfosForDisplay = new ObservableCollection<TimeCruisePlanInfo>(PlanInfosForDisplay.Select(p => p.Clone()))
            };
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
