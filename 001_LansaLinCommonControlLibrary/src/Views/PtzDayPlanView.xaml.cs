/*
 * Mouse-driven editor for one day's cruise timeline, where each TimeCruisePlanInfo is a horizontal
 * slice positioned by MarginLeft and Width inside a 39 to 711 pixel track. A left press is
 * classified by CheckStartPosition. A press near an edge resizes that slice, and a press on empty
 * space draws a new slice clamped to the free gap from GetWidthLimit. MouseMove updates the slice
 * while the drag lasts. On release, a new slice opens the popup, and a resized slice is merged
 * with matching neighbours. A right click opens the same popup for an existing slice, and
 * ListBox_SelectionChanged assigns or removes the cruise through the shared tempInfo field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.Entities.Entities;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// PtzDayPlanView.xaml 的交互逻辑
    /// </summary>
    public partial class PtzDayPlanView : Border
    {
        public PtzDayPlanView()
        {
            this.InitializeComponent();
            this.MouseLeftButtonDown += PtzPanelStaff_MouseLeftButtonDown;
            this.MouseLeftButtonUp += PtzPanelStaff_MouseLeftButtonUp;
            this.PreviewMouseRightButtonDown += PtzPanelStaff_PreviewMouseRightButtonDown;
            this.MouseMove += PtzPanelStaff_MouseMove;
        }

        /// <summary>
        /// Anchor x for the slice being drawn or resized, meaning the edge that stays fixed while
        /// the other edge follows the mouse.
        /// </summary>
        private double tempX;
        /// <summary>
        /// Slice currently being drawn, resized or edited through the popup, or null when nothing
        /// is pending.
        /// </summary>
        private TimeCruisePlanInfo tempInfo;

        private PositonType _startType;
        private bool _isMoving;
        /// <summary>
        /// Free gap around the press point as [left limit, right limit], filled by GetWidthLimit.
        /// </summary>
        private double[] _widthRange;
        /// <summary>
        /// Bounds of the drawable track in pixels. GetWidthLimit repeats the same two literals.
        /// </summary>
        private double _maxWidth = 711;
        private double _minWidth = 39;

        private void PtzPanelStaff_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving while the drag
            // leaves the control.
            this.CaptureMouse();
            // A slice left pending from an earlier popup, or from hovering near an edge, is
            // discarded if no cruise was ever assigned, and the popup is closed.
            if (this.tempInfo != null)
            {
                if (string.IsNullOrEmpty(tempInfo.CruiseName))
                {
                    this.Model.PlanInfosForDisplay.Remove(this.tempInfo);
                }
                this.Model.IsShowPopup = false;
                this.tempInfo = null;
            }
            var x = e.GetPosition(this).X;
            // Besides classifying the press, CheckStartPosition sets tempInfo and tempX when the
            // press is near an edge.
            this._startType = CheckStartPosition(x);
            switch (_startType)
            {
                case PositonType.Inside:
                    tempInfo = null;
                    _isMoving = false;
                    break;
                case PositonType.Near:
                    this._isMoving = true;
                    this._widthRange = GetWidthLimit(x);
                    break;
                case PositonType.Outside:
                    // A day holds at most 16 slices, so a new one is refused with a balloon
                    // message.
                    if (this.Model.PlanInfosForDisplay.Count >= 16)
                    {
                        this._isMoving = false;
                        XHNotifyIcon.ShowFancyBalloon("每天的轮巡计划时间片不得超过16", "提示");
                        e.Handled = true;
                        return;
                    }
                    tempInfo = new TimeCruisePlanInfo();
                    tempX = x;
                    // The anchor is clamped to the track, for example a press at x=20 anchors at
                    // 39. The gap is still computed from the raw x.
                    if (tempX < _minWidth)
                    {
                        tempX = _minWidth;
                    }
                    if (tempX > _maxWidth)
                    {
                        tempX = _maxWidth;
                    }
                    this.Model.PlanInfosForDisplay.Add(tempInfo);
                    this._isMoving = true;
                    this._widthRange = GetWidthLimit(x);
                    break;
            }
        }

        private void PtzPanelStaff_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ReleaseMouseCapture();
            if (this._isMoving)
            {
                this._isMoving = false;
            }
            else
            {
                e.Handled = true;
                return;
            }
            var x = e.GetPosition(this).X;
            if (_startType == PositonType.Outside)
            {
                //单击或者超出界限重置tempInfo
                if (Math.Abs(this.tempX - x) < 3 || (this.tempX <= _minWidth && x < _minWidth) || (this.tempX >= _maxWidth && x > _maxWidth))
                {
                    this.Model.PlanInfosForDisplay.Remove(this.tempInfo);
                    this.tempInfo = null;
                }
                else
                {
                    // The slice is kept and the popup is placed at its right edge so a cruise can
                    // be chosen. Returning here leaves tempInfo set for ListBox_SelectionChanged.
                    this.TimeInfoPopup.HorizontalOffset = tempInfo.MarginLeft + tempInfo.Width;
                    this.Model.IsShowPopup = true;
                    return;
                }
            }
            if (_startType == PositonType.Near)
            {
                // A resized slice may now touch a neighbour with the same cruise, so the two are
                // joined.
                this.CombineSamePlan(tempInfo);
                this.tempInfo = null;
            }
        }

        private void PtzPanelStaff_MouseMove(object sender, MouseEventArgs e)
        {
            // While the popup is open, movement neither edits slices nor changes the cursor.
            if (this.Model.IsShowPopup)
            {
                return;
            }
            var x = e.GetPosition(this).X;
            if (_isMoving)
            {
                if (tempInfo != null)
                {
                    var tempX1 = this._widthRange[0];
                    var tempX2 = this._widthRange[1];
                    // A left limit beyond the right limit means the neighbours leave no room, so
                    // the slice is dropped and the drag ends.
                    if (tempX1 > tempX2)
                    {
                        this.Model.PlanInfosForDisplay.Remove(this.tempInfo);
                        this.tempInfo = null;
                        this._isMoving = false;
                        e.Handled = true;
                        return;
                    }
                    if (x > tempX1 && x < tempX2)
                    {
                        // A negative width means the mouse is left of the anchor, so the slice
                        // starts at x. For example, tempX=100 and x=80 give MarginLeft 80 and
                        // Width 20.
                        var curWidth = x - this.tempX;
                        if (curWidth >= 0)
                        {
                            this.tempInfo.MarginLeft = this.tempX;
                            this.tempInfo.Width = curWidth;
                        }
                        else
                        {
                            this.tempInfo.MarginLeft = x;
                            this.tempInfo.Width = -curWidth;
                        }
                    }
                    else if (x <= tempX1)
                    {
                        this.tempInfo.MarginLeft = tempX1;
                        this.tempInfo.Width = tempX - tempX1;
                        // The slice is pinned to the left limit. A zero width is raised to 1 pixel
                        // so the slice stays visible.
                        if (tempInfo.Width == 0)
                        {
                            tempInfo.Width = 1;
                        }
                    }
                    else if (x >= tempX2)
                    {
                        this.tempInfo.MarginLeft = tempX;
                        this.tempInfo.Width = tempX2 - tempX;
                        if (tempInfo.Width == 0)
                        {
                            // At the right limit a zero-width slice becomes one pixel wide, ending
                            // at the anchor.
                            tempInfo.Width = 1;
                            tempInfo.MarginLeft = tempX - 1;
                        }
                    }
                }
                
            }
            else
            {
                // When not dragging, hovering near a slice edge shows a resize cursor. This call
                // also sets tempInfo and tempX for that slice.
                var type = CheckStartPosition(x);
                if (type == PositonType.Near)
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        private void PtzPanelStaff_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.tempInfo != null)
            {
                if (string.IsNullOrEmpty(tempInfo.CruiseName))
                {
                    this.Model.PlanInfosForDisplay.Remove(this.tempInfo);
                }
                this.Model.IsShowPopup = false;
                this.tempInfo = null;
            }
            var x = e.GetPosition(this).X;
            // The slice under the cursor, if any, gets the popup at the click position so its
            // cruise can be changed or removed.
            this.tempInfo = GetCurrentInfo(x);
            if (this.tempInfo != null)
            {
                this.TimeInfoPopup.HorizontalOffset = x;
                this.Model.IsShowPopup = true;
            }

        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only acts while a slice is pending. Setting SelectedItem to null below raises this
            // handler again, and it then does nothing because tempInfo was already cleared.
            if (this.tempInfo != null)
            {
                var lsb = sender as ListBox;
                // An entry with CruiseIndex -1 acts as the remove choice. Any other entry assigns
                // its cruise to the slice.
                if ((lsb.SelectedItem as PtzCruise).CruiseIndex != -1)
                {
                    var cruise = lsb.SelectedItem as PtzCruise;
                    this.tempInfo.CruiseName = cruise.CruiseName;
                    this.tempInfo.CruiseIndex = cruise.CruiseIndex;
                    this.tempInfo.CruiseType = 0;
                    this.CombineSamePlan(this.tempInfo);
                }
                else
                {
                    this.Model.PlanInfosForDisplay.Remove(this.tempInfo);
                }
                this.tempInfo = null;
                this.Model.IsShowPopup = false;
                lsb.SelectedItem = null;
            }
        }

        /// <summary>
        /// Null when the DataContext is not a DayCruisePlanInfo, in which case every handler that
        /// reads it fails.
        /// </summary>
        public DayCruisePlanInfo Model => this.DataContext as DayCruisePlanInfo;

        /// <summary>
        /// Merges planInfo with its immediate left and right neighbours, taken from a snapshot
        /// sorted by MarginLeft, when they share its CruiseIndex and the gap is under 5 pixels. For
        /// example, left 100..150 and plan 153..200 give a gap of 3, so plan becomes MarginLeft
        /// 100, Width 100 and left is removed. The right check uses the already widened plan.
        /// </summary>
        private void CombineSamePlan(TimeCruisePlanInfo planInfo)
        {
            var temp = this.Model.PlanInfosForDisplay.OrderBy(item => item.MarginLeft).ToList();
            var index = temp.IndexOf(planInfo);
            TimeCruisePlanInfo left = null, right = null;
            if (index > 0)
            {
                left = temp[index - 1];
                if (left.CruiseIndex == planInfo.CruiseIndex && (planInfo.MarginLeft - (left.MarginLeft + left.Width)) < 5)
                {
                    planInfo.Width = planInfo.MarginLeft + planInfo.Width - left.MarginLeft;
                    planInfo.MarginLeft = left.MarginLeft;
                    this.Model.PlanInfosForDisplay.Remove(left);
                }
            }
            if (index < temp.Count - 1)
            {
                right = temp[index + 1];
                if (right.CruiseIndex == planInfo.CruiseIndex && (right.MarginLeft - (planInfo.MarginLeft + planInfo.Width)) < 5)
                {
                    planInfo.Width = right.MarginLeft + right.Width - planInfo.MarginLeft;
                    this.Model.PlanInfosForDisplay.Remove(right);
                }
            }
        }

        /// <summary>
        /// Narrows the whole track to the gap containing x. Each other slice ending at or before x
        /// raises the left limit to its right edge plus 2, and each one starting at or after x
        /// lowers the right limit to its left edge minus 2. For example, slices 100..150 and
        /// 300..350 with x=200 give [152, 298]. tempInfo is skipped so a resized slice does not
        /// bound itself.
        /// </summary>
        private double[] GetWidthLimit(double x)
        {
            double[] values = new double[2] { 39, 711 };
            //获取可容纳的范围
            foreach (var item in this.Model.PlanInfosForDisplay)
            {
                if (item != tempInfo)
                {
                    var itemXLeft = item.MarginLeft;
                    var itemXRight = item.MarginLeft + item.Width;
                    if (itemXRight <= x && itemXRight > values[0])
                    {
                        values[0] = itemXRight + 2;
                    }
                    if (itemXLeft >= x && itemXLeft < values[1])
                    {
                        values[1] = itemXLeft - 2;
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// For a slice spanning L..R, x in [L-1, L+3] grabs the left edge and anchors at R, and x
        /// in [R-3, R+1] grabs the right edge and anchors at L. For example, a slice 100..200 and
        /// x=102 give Near with tempX=200. The first matching slice in collection order decides.
        /// </summary>
        private PositonType CheckStartPosition(double x)
        {
            foreach (var item in this.Model.PlanInfosForDisplay)
            {
                var itemXLeft = item.MarginLeft;
                var itemXRight = item.MarginLeft + item.Width;
                if (x >= itemXLeft - 1 && x <= itemXLeft + 3)
                {
                    tempInfo = item;
                    tempX = itemXRight;
                    return PositonType.Near;
                }
                else if (x >= itemXRight - 3 && x <= itemXRight + 1)
                {
                    tempInfo = item;
                    tempX = itemXLeft;
                    return PositonType.Near;
                }
                else if (x > itemXLeft + 3 && x < itemXRight - 3)
                {
                    return PositonType.Inside;
                }
            }
            return PositonType.Outside;
        }

        /// <summary>
        /// Returns the first slice whose span contains x, edges included, or null.
        /// </summary>
        private TimeCruisePlanInfo GetCurrentInfo(double x)
        {
            TimeCruisePlanInfo temp = null;
            foreach (var item in this.Model.PlanInfosForDisplay)
            {
                var itemXLeft = item.MarginLeft;
                var itemXRight = item.MarginLeft + item.Width;
                if (x >= itemXLeft && x <= itemXRight)
                {
                    temp = item;
                    break;
                }
            }
            return temp;
        }


        /// <summary>
        /// Where a press falls relative to existing slices: inside one, at one of its edges, or on
        /// empty track.
        /// </summary>
        internal enum PositonType
        {
            Inside,
            Near,
            Outside
        }
    }
}
