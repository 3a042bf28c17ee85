/*
 * Backs a dialog that builds or edits one PTZ cruise trajectory, whose points each hold an entry
 * of Presets, a time and a speed. Commit checks the name and the points. StartSetCruise then runs
 * on a background task and makes one XHPtzSetCruise call per point, choosing create, modify or
 * delete modes from IsEdit and from how the point count compares with the count held when editing
 * began. Every list change renumbers Index one-based and gap-free, because Index is sent as each
 * point's position. Results leave through Messenger, CommitSuccessEvent and CloseEvent.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.CommonControlLibrary.Common;
using LansaLin.CommonControlLibrary.Common.CruiseHelper;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.Dal;
using LansaLin.GB.Commons;
using LansaLin.IModule;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 创建巡航轨迹
    /// </summary>
    public class PtzCreateCruiseViewModel : ViewModelBase
    {
        #region private

        /// <summary>
        /// 预置位ID
        /// </summary>
        private int _presetIndex;
        /// <summary>
        /// 旧预置位数量
        /// </summary>
        private int _oldPresetCount;
        /// <summary>
        /// 编辑管理
        /// </summary>
        private readonly EditManager _editManager;

        /// <summary>
        /// Each command is built on first access of its property and cached here, so later reads
        /// return the same instance.
        /// </summary>
        private DelegateCommand _addCmd;
        private DelegateCommand _removeCmd;
        private DelegateCommand _moveUpCmd;
        private DelegateCommand _moveDownCmd;
        private DelegateCommand _commitCmd;
        private DelegateCommand _cancelCmd;
        private DelegateCommand _loadedCmd;

        #endregion

        #region ctor

        /// <summary>
        /// Used for a new trajectory: the point list starts empty and _presetIndex stays 0, so the
        /// first added point takes Presets[0].
        /// </summary>
        public PtzCreateCruiseViewModel(string cameraId, int cruiseIndex)
        {
            IsFree = true;
            CameraId = cameraId;
            CruiseIndex = cruiseIndex;
            PtzCruises = new ObservableCollection<PtzCruisePoint>();
        }

        /// <summary>
        /// Used for editing: the supplied collection becomes PtzCruises itself, so add, remove and
        /// move act directly on the caller's collection.
        /// </summary>
        public PtzCreateCruiseViewModel(string cameraId, int cruiseIndex, ObservableCollection<PtzCruisePoint> ptzCruises)
        {
            IsFree = true;
            CameraId = cameraId;
            CruiseIndex = cruiseIndex;
            PtzCruises = ptzCruises;

            if (ptzCruises != null)
            {
                // _presetIndex set to the count makes the next add take Presets[count], wrapping
                // to 0 when out of range. _oldPresetCount tells StartSetCruise how many points
                // existed when editing began. With a null collection both stay 0.
                _presetIndex = ptzCruises.Count;
                _oldPresetCount = ptzCruises.Count;
            }
        }

        #endregion

        #region prop

        public bool IsFree
        {
            get { return GetProperty(() => IsFree); }
            set { SetProperty(() => IsFree, value); }
        }
        public string Title
        {
            get { return GetProperty(() => Title); }
            set { SetProperty(() => Title, value); }
        }
        /// <summary>
        /// 轨迹名称验证
        /// </summary>
        public bool IsNameWarning
        {
            get { return GetProperty(() => IsNameWarning); }
            set { SetProperty(() => IsNameWarning, value); }
        }
        /// <summary>
        /// 是否为修改巡航
        /// </summary>
        public bool IsEdit { get; set; } = false;
        /// <summary>
        /// 视频通道ID
        /// </summary>
        public string CameraId { get; set; }
        /// <summary>
        /// 轨迹名称是否改变
        /// </summary>
        public bool IsNameChanged { get; set; }
        /// <summary>
        /// 巡航轨迹索引
        /// </summary>
        public int CruiseIndex
        {
            get { return GetProperty(() => CruiseIndex); }
            set { SetProperty(() => CruiseIndex, value); }
        }

        /// <summary>
        /// 巡航轨迹名称
        /// </summary>
        public string Name
        {
            get { return GetProperty(() => Name); }
            set
            {
                SetProperty(() => Name, value);

                // Any assignment, even one restoring the old text, sets IsNameChanged, which in
                // edit mode makes StartSetCruise resend the name. Only null or empty text raises
                // the warning; whitespace-only names are rejected later by Commit after trimming.
                IsNameChanged = true;
                IsNameWarning = string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// 巡航轨迹点集合
        /// </summary>
        public ObservableCollection<PtzCruisePoint> PtzCruises
        {
            get { return GetProperty(() => PtzCruises); }
            set { SetProperty(() => PtzCruises, value); }
        }

        /// <summary>
        /// 预置位集合
        /// </summary>
        public ObservableCollection<Preset> Presets
        {
            get { return GetProperty(() => Presets); }
            set { SetProperty(() => Presets, value); }
        }

        /// <summary>
        /// 选中的轨迹点
        /// </summary>
        public PtzCruisePoint SelectedCruisePoint
        {
            get { return GetProperty(() => SelectedCruisePoint); }
            set { SetProperty(() => SelectedCruisePoint, value); }
        }

        #endregion

        #region events

        public delegate void CloseEventHandle();
        public event CloseEventHandle CloseEvent;

        public delegate void CommitSuccessEventHandle(PtzCreateCruiseViewModel vm);
        public event CommitSuccessEventHandle CommitSuccessEvent;

        #endregion

        #region service

        public IMessageService MessageBoxService => GetService<IMessageService>();

        #endregion

        #region cmd

        /// <summary>
        /// 添加
        /// </summary>
        public DelegateCommand AddCmd => _addCmd ?? (_addCmd = new DelegateCommand(() =>
        {
            // Picks presets in rotation, and _presetIndex wraps to 0 once it reaches
            // Presets.Count. Example: with 3 presets and 2 existing points, the next add takes
            // Presets[2] and the one after takes Presets[0]. Nothing happens when Presets is null
            // or empty.
            if (Presets == null || Presets.Count == 0)
                return;

            if (_presetIndex >= Presets.Count)
                _presetIndex = 0;

            // At most 20 points: with 20 already present, a warning is shown and nothing is added.
            if (PtzCruises.Count >= 20)
            {
                MessageBoxService.ShowMessage("预置位数量不能超过20", "警告", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }

            var ptz = new PtzCruisePoint();
            // Index is one-based and equals the new list position; new points start with time 5
            // and speed 5.
            ptz.Index = PtzCruises.Count + 1;
            ptz.Time = 5;
            ptz.Speed = 5;
            ptz.Preset = Presets[_presetIndex];
            ptz.Presets = Presets;

            PtzCruises.Add(ptz);
            SelectedCruisePoint = ptz;

            _presetIndex++;
        }));

        /// <summary>
        ///  移除
        /// </summary>
        public DelegateCommand RemoveCmd => _removeCmd ?? (_removeCmd = new DelegateCommand(() =>
        {
            // Works on a copy and finds the point to remove by Index, not by reference; a null
            // selection does nothing. All points are then renumbered, so removing Index 2 from 1,
            // 2, 3 makes the former third point Index 2.
            var delItem = Copy(SelectedCruisePoint);
            if (delItem == null)
                return;

            var ptzCache = PtzCruises.FirstOrDefault(p => p.Index == delItem.Index);
            PtzCruises.Remove(ptzCache);

            // 更新轨迹点索引
            for (int i = 0; i < PtzCruises.Count; i++)
                PtzCruises[i].Index = i + 1;
        }));

        /// <summary>
        /// 上移
        /// </summary>
        public DelegateCommand MoveUpCmd => _moveUpCmd ?? (_moveUpCmd = new DelegateCommand(() =>
        {
            // The first point, or a selection not in the list, is left alone. After the move every
            // Index is rewritten to match its position, so moving the third point up swaps Index
            // values 2 and 3.
            int index = PtzCruises.IndexOf(SelectedCruisePoint);
            if (index == 0 || index == -1)
                return;

            PtzCruises.Move(index, index - 1);

            // 更新轨迹点索引
            for (int i = 0; i < PtzCruises.Count; i++)
                PtzCruises[i].Index = i + 1;
        }));

        /// <summary>
        /// 下移
        /// </summary>
        public DelegateCommand MoveDownCmd => _moveDownCmd ?? (_moveDownCmd = new DelegateCommand(() =>
        {
            // Mirror of MoveUpCmd: the last point or an unlisted selection is left alone.
            int index = PtzCruises.IndexOf(SelectedCruisePoint);
            if (index == PtzCruises.Count - 1 || index == -1)
                return;

            PtzCruises.Move(index, index + 1);

            // 更新轨迹点索引
            for (int i = 0; i < PtzCruises.Count; i++)
                PtzCruises[i].Index = i + 1;
        }));

        /// <summary>
        /// 提交
        /// </summary>
        public DelegateCommand CommitCmd => _commitCmd ?? (_commitCmd = new DelegateCommand(Commit));

        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand CancelCmd => _cancelCmd ?? (_cancelCmd = new DelegateCommand(() =>
        {
            // Only raises CloseEvent; no XHPtzSetCruise call is made.
            CloseEvent?.Invoke();
        }));

        public DelegateCommand LoadedCmd => _loadedCmd ?? (_loadedCmd = new DelegateCommand(() =>
        {

        }));

        #endregion

        #region private method

        private PtzCruisePoint Copy(PtzCruisePoint origin)
        {
            if (origin == null)
                return null;

            return new PtzCruisePoint()
            {
                Index = origin.Index,
                Preset = origin.Preset,
                Presets = origin.Presets,
                Speed = origin.Speed,
                Time = origin.Time
            };
        }

        private void Commit()
        {
            // Rejects a null, empty or whitespace-only name and an empty point list with a warning
            // before anything is sent.
            if (string.IsNullOrEmpty(Name?.Trim()))
            {
                MessageBoxService.ShowMessage("轨迹名称不能为空", "警告", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }

            if (PtzCruises.Count == 0)
            {
                MessageBoxService.ShowMessage("轨迹点不能为空", "警告", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }

            // Task.Factory.StartNew returns at once, so Commit finishes before StartSetCruise
            // does.
            IsFree = false;
            Task.Factory.StartNew(StartSetCruise);
        }

        /// <summary>
        /// 开始设置轮巡
        /// </summary>
        private void StartSetCruise()
        {
            // One output object is passed by ref to every call below, so at the end it holds what
            // the last call wrote.
            OutParamsPTZCruise @out = new OutParamsPTZCruise();

            // 1.创建巡航轨迹
            if (!IsEdit)
            {
                foreach (var item in PtzCruises)
                {
                    // New trajectory: every point is sent with mode 1 in list order, and the loop
                    // stops at the first nonzero return.
                    int result = XHPtzControlDal.XHPtzSetCruise(CameraId, 1, CruiseIndex, Name, item.Index, item.Preset.PresetNo, item.Time, item.Speed, ref @out);

                    if (result != 0)
                        break;
                }
            }
            else // 修改
            {
                // count is compared with _oldPresetCount to choose which positions are rewritten
                // with mode 2, which trailing ones are removed with mode 3 and which are appended
                // with mode 1. Any nonzero return sets failed, which stops later steps, the name
                // update included.
                int count = PtzCruises.Count;
                bool failed = false;

                // 修改
                if (count <= _oldPresetCount)
                {
                    foreach (var item in PtzCruises)
                    {
                        int result = XHPtzControlDal.XHPtzSetCruise(CameraId, 2, CruiseIndex, Name, item.Index, item.Preset.PresetNo, item.Time, item.Speed, ref @out);

                        if (result != 0)
                        {
                            failed = true;
                            break;
                        }
                    }

                    // 删除
                    for (int i = count; !failed && i < _oldPresetCount; i++)
                    {
                        // Example: old count 5 and new count 3 give two mode 3 calls, each passing
                        // point number count + 1 = 4 with preset, time and speed set to 0.
                        int result = XHPtzControlDal.XHPtzSetCruise(CameraId, 3, CruiseIndex, Name, count + 1, 0, 0, 0, ref @out);

                        if (result != 0)
                        {
                            failed = true;
                            break;
                        }
                    }
                }
                // 新增/修改(混合)
                else if (count > _oldPresetCount)
                {
                    // Example: old count 2 and new count 4 send positions 0 and 1 with mode 2 and
                    // positions 2 and 3 with mode 1, each with the point's one-based Index.
                    for (int i = 0; i < count; i++)
                    {
                        var item = PtzCruises[i];

                        if (i < _oldPresetCount)
                        {
                            int result = XHPtzControlDal.XHPtzSetCruise(CameraId, 2, CruiseIndex, Name, item.Index, item.Preset.PresetNo, item.Time, item.Speed, ref @out);

                            if (result != 0)
                            {
                                failed = true;
                                break;
                            }
                        }
                        else  // 新增
                        {
                            int result = XHPtzControlDal.XHPtzSetCruise(CameraId, 1, CruiseIndex, Name, item.Index, item.Preset.PresetNo, item.Time, item.Speed, ref @out);

                            if (result != 0)
                            {
                                failed = true;
                                break;
                            }
                        }
                    }
                }

                // 修改名称
                if (IsNameChanged && !failed)
                {
                    // The first point is resent with mode 2 to carry the new Name; its return
                    // value is not kept, but it still writes @out, which the check below reads.
                    IsNameChanged = false;

                    if (PtzCruises != null && PtzCruises.Count > 0)
                    {
                        XHPtzControlDal.XHPtzSetCruise(CameraId, 2, CruiseIndex, Name, PtzCruises[0].Index, PtzCruises[0].Preset.PresetNo, PtzCruises[0].Time, PtzCruises[0].Speed, ref @out);
                    }
                }
            }

            // A nonzero nResult is sent to receivers registered with the CruiseViewModel token; on
            // success nothing is sent.
            if (@out.nResult != 0)
            {
                // 通知结果
                Messenger.Default.Send(@out, MessengerTokenEnum.CruiseViewModel);
            }

            // Both events are raised after every run, whether or not a call failed, from inside
            // the task.
            CommitSuccessEvent?.Invoke(this);
            CloseEvent?.Invoke();
        }

        #endregion
    }
}
