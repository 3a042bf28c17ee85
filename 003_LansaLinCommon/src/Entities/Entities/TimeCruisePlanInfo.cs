using System;
using System.ComponentModel;

namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// One time slice of a day's cruise plan: the track that runs from StartTime to EndTime, and
    /// where the slice is drawn on the day's timeline (MarginLeft, Width).
    /// </summary>
    public class TimeCruisePlanInfo : INotifyPropertyChanged
    {
        private string _cruiseName;
        private double _width;
        private double _marginLeft;

        /// <summary>
        /// The start of the slice within the day.
        /// </summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// The end of the slice within the day.
        /// </summary>
        public TimeSpan EndTime { get; set; }

        /// <summary>
        /// The index of the cruise track that runs in this slice.
        /// </summary>
        public int CruiseIndex { get; set; }

        /// <summary>
        /// The kind of cruise that runs in this slice (0: a cruise track).
        /// </summary>
        public int CruiseType { get; set; }

        /// <summary>
        /// The name of the track, as shown on the slice.
        /// </summary>
        public string CruiseName
        {
            get { return _cruiseName; }
            set
            {
                _cruiseName = value;
                OnPropertyChanged(nameof(CruiseName));
            }
        }

        /// <summary>
        /// The width of the slice on the timeline.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                OnPropertyChanged(nameof(Width));
            }
        }

        /// <summary>
        /// The left edge of the slice on the timeline.
        /// </summary>
        public double MarginLeft
        {
            get { return _marginLeft; }
            set
            {
                _marginLeft = value;
                OnPropertyChanged(nameof(MarginLeft));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A copy of this slice.
        /// </summary>
        public TimeCruisePlanInfo Clone()
        {
            return (TimeCruisePlanInfo)MemberwiseClone();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
