using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The cruise plan of a PTZ camera: a week plan (PlanType 0, WeekPlan[0] is Monday and
    /// WeekPlan[6] Sunday) or a plan that repeats every day (PlanType 1, DayPlan[0]).
    /// </summary>
    public class CruisePlanInfoModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The days of a week plan.
        /// </summary>
        public const int WeekDays = 7;

        private int _planType;

        /// <summary>
        /// An empty plan of the camera: seven empty days for the week plan, one for the day plan.
        /// </summary>
        public CruisePlanInfoModel(string cameraId)
        {
            CameraId = cameraId;
            WeekPlan = Enumerable.Range(0, WeekDays).Select(i => new DayCruisePlanInfo()).ToList();
            DayPlan = new List<DayCruisePlanInfo> { new DayCruisePlanInfo() };
        }

        /// <summary>
        /// The camera the plan belongs to.
        /// </summary>
        public string CameraId { get; set; }

        /// <summary>
        /// 0: the week plan is in force; 1: the day plan is.
        /// </summary>
        public int PlanType
        {
            get { return _planType; }
            set
            {
                _planType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PlanType)));
            }
        }

        /// <summary>
        /// Whether the device runs the plan.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The number of days the device holds a plan for (7 for a week plan, 1 for a day plan); 0
        /// until the plan has been read from the device.
        /// </summary>
        public int PlanDayNum { get; set; }

        /// <summary>
        /// The week plan, Monday first.
        /// </summary>
        public IList<DayCruisePlanInfo> WeekPlan { get; set; }

        /// <summary>
        /// The day plan; only its first entry is used.
        /// </summary>
        public IList<DayCruisePlanInfo> DayPlan { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A deep copy of the plan, down to its time slices, so that an editor can work on it and
        /// leave this plan as it is until the edit is committed.
        /// </summary>
        public CruisePlanInfoModel Clone()
        {
            var copy = (CruisePlanInfoModel)MemberwiseClone();
            copy.PropertyChanged = null;
            copy.WeekPlan = WeekPlan?.Select(d => d.Clone()).ToList();
            copy.DayPlan = DayPlan?.Select(d => d.Clone()).ToList();
            return copy;
        }

        /// <summary>
        /// Removes every time slice of the plan in force (the whole week for PlanType 0, the day
        /// plan otherwise); the other plan keeps its slices.
        /// </summary>
        public void ClearCurrentPlan()
        {
            var days = PlanType == 0 ? WeekPlan : DayPlan;
            if (days == null)
            {
                return;
            }
            foreach (var day in days)
            {
                day.PlanInfosForDisplay.Clear();
                day.IsShowPopup = false;
            }
        }
    }
}
