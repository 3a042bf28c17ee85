/*
 * Groups recognition results into one-minute time buckets, each with a bindable result list.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.ObjectModel;

namespace LansaLin.CommonControlLibrary.Model
{
    public class ResultItem : BindableBase
    {
        public ResultItem(DateTime time)
        {
            // Seconds and smaller parts are dropped, so 10:15:42.300 gives the range 10:15:00.000
            // to 10:15:59.999. The new DateTime has Kind Unspecified, and the parameterless
            // constructor leaves both ends at DateTime.MinValue.
            DateTimeFrom = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
            DateTimeTo = DateTimeFrom.AddMinutes(1).AddMilliseconds(-1);
        }
        /// <summary>
        /// 默认构造
        /// </summary>
        public ResultItem()
        {
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime DateTimeFrom { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime DateTimeTo { get; set; }
        /// <summary>
        /// 结果
        /// </summary>
        public ObservableCollection<RecognitionItem> Result { get; set; } = new ObservableCollection<RecognitionItem>();
    }
}
