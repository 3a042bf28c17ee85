/*
 * Presents one video-wall plan (a stored layout of split screens, each showing cameras through a
 * decoder) for viewing, editing and putting on the wall. Init or SyncInit loads the split screens
 * and the plan's cameras from the data layer and wraps each split in a MatrixSplitScreenViewModel.
 * Edits add or remove these view models and set HasChanges. SaveChanges or SaveAsChanges then
 * renumber the splits and assign decoder input channels before writing. StartPlan, StopPlan and
 * SetPlanExcuteStatus keep ExecuteStatus and the per-split camera state in step with the server;
 * the status and restart paths serialize on a lock shared by every instance.
 */
using DevExpress.Mvvm;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Common;
using LansaLin.CommonControlLibrary.Converters;
using LansaLin.Dal;
using LansaLin.Entities;
using LansaLin.Entities.Matrix;
using LansaLin.GB.Commons;
using LansaLin.GB.ServerContext;
using LansaLin.Models.Commons;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
	public class MatrixPlanInfoViewModel : ViewModelBase
	{
		public static string IsInEditModePropertyName = "IsInEditMode";

		public readonly object PLAN_CONTRIL_LOCK = new object();

		/// <summary>
		/// 原始的数据集合
		/// </summary>
		private List<XHSplitScreen> _originalSplitScreesModels;

		private const int BASIC_LENGTH = 360;

		private PlanStatusInfo _planStatusInfo;

		private PlanScreenInfo[] _cameraListOnSplitScreen;

		/// <summary>
		/// Cameras belonging to this plan, reloaded by each init; splits' channels are remapped to
		/// these instances by Id, and SaveAsChanges copies their Ids.
		/// </summary>
		private List<Channelinfo> _cameraList = new List<Channelinfo>();

		private string[] _groupBrush = new string[16]
		{
			"#33fffeb3",
			"#33bbb6d6",
			"#33d5a8c7",
			"#335fbca1",
			"#33d06591",
			"#33b7dfc7",
			"#33c29c9b",
			"#33ab93a9",
			"#3394d2dd",
			"#337aa9bd",
			"#33f4c7a0",
			"#339e6f53",
			"#33e87980",
			"#33efb0a9",
			"#33fffdd",
			"#33f4a266"
		};

		private StringToBrushConverter _brushConverter = new StringToBrushConverter();

		private static ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private bool _isInEditMode;

		/// <summary>
		/// Static, so status updates and restarts for every plan instance are serialized against
		/// each other, not just within one plan.
		/// </summary>
		private static object _matrixLock = new object();
		private AsyncCommand _saveChangesAsyncCmd;

		private AsyncCommand _saveAsChangesAsyncCmd;

		private DelegateCommand _openEditModeCmd;

		private DelegateCommand _discardChangesCmd;

		public event EventHandler InitCompleted;

		/// <summary>
		/// Two-line label of wall device code and plan code; either part falls back to "----" when
		/// the wall, its model or the plan is missing.
		/// </summary>
		public string MatrixPlanCode => "电视墙编号：" + (((MatrixWall != null) ? MatrixWall.WallModel?.DeviceCode : null) ?? "----") + "\r\n预 案 编 号：" + (PlanModel?.Code ?? "----");

		public XHPlanManage PlanModel
		{
			get
			{
				return GetProperty(() => PlanModel);
			}
			private set
			{
				SetProperty(() => PlanModel, value);
			}
		}

		public MatrixWallViewModel MatrixWall
		{
			get
			{
				return GetProperty(() => MatrixWall);
			}
			private set
			{
				SetProperty(() => MatrixWall, value, delegate
				{
					if (value == null)
					{
						Console.WriteLine("MatrixWall=null");
					}
				});
			}
		}

		public List<MatrixSplitScreenViewModel> SplitScreenViewModels
		{
			get
			{
				return GetProperty(() => SplitScreenViewModels);
			}
			set
			{
				SetProperty(() => SplitScreenViewModels, value);
			}
		}

		public Rect PlanRectangle
		{
			get;
			private set;
		}

		public bool IsInitializing
		{
			get
			{
				return GetProperty(() => IsInitializing);
			}
			private set
			{
				SetProperty(() => IsInitializing, value);
			}
		}

		public bool IsLoaded
		{
			get
			{
				return GetProperty(() => IsLoaded);
			}
			set
			{
				SetProperty(() => IsLoaded, value);
			}
		}

		public bool IsLoadFailed
		{
			get
			{
				return GetProperty(() => IsLoadFailed);
			}
			private set
			{
				SetProperty(() => IsLoadFailed, value);
			}
		}

		public string ErrorMessage
		{
			get
			{
				return GetProperty(() => ErrorMessage);
			}
			private set
			{
				SetProperty(() => ErrorMessage, value);
			}
		}

		public bool HasChanges
		{
			get
			{
				return GetProperty(() => HasChanges);
			}
			set
			{
				// Forces the flag to false unless the wall's authority string starts with "1"; a
				// null WallModel or Authority also compares unequal to "1", so such walls can
				// never report changes.
				if (MatrixWall.WallModel?.Authority?.Substring(0, 1) != "1")
				{
					value = false;
				}
				SetProperty(() => HasChanges, value);
			}
		}

		public bool IsInEditMode
		{
			get
			{
				// The stored flag is masked rather than cleared, so a plan that becomes
				// non-editable reads as not in edit mode while the field keeps its old value.
				if (!IsEditable)
				{
					return false;
				}
				return _isInEditMode;
			}
			private set
			{
				// Raises the notification only on a real change of the stored field, which can
				// differ from what the getter returns.
				if (value != _isInEditMode)
				{
					_isInEditMode = value;
					RaisePropertiesChanged(IsInEditModePropertyName);
				}
			}
		}

		public bool IsEditable
		{
			get
			{
				if (MatrixWall == null)
				{
					return false;
				}
				// Default plans are never editable, whatever the wall allows.
				return !IsDefaultPlan && MatrixWall.IsEditable;
			}
		}

		public bool IsDefaultPlan
		{
			get
			{
				return GetProperty(() => IsDefaultPlan);
			}
			private set
			{
				SetProperty(() => IsDefaultPlan, value);
			}
		}

		public PlanExecuteStatus ExecuteStatus
		{
			get
			{
				return GetProperty(() => ExecuteStatus);
			}
			private set
			{
				SetProperty(() => ExecuteStatus, value, statusChanged);
			}
		}

		private void statusChanged()
		{
			// Keeps the execute tip visible exactly while the status is Execute, so every status
			// change goes through this callback.
			if (ExecuteStatus == PlanExecuteStatus.Execute)
			{
				IsEcecuteTipsVisable = true;
			}
			else
			{
				IsEcecuteTipsVisable = false;
			}
		}

		public bool IsEcecuteTipsVisable
		{
			get
			{
				return GetProperty(() => IsEcecuteTipsVisable);
			}
			set
			{
				SetProperty(() => IsEcecuteTipsVisable, value);
			}
		}

		public bool IsPlanStarting
		{
			get
			{
				return GetProperty(() => IsPlanStarting);
			}
			set
			{
				SetProperty(() => IsPlanStarting, value);
			}
		}

		public bool IsPlanStopping
		{
			get
			{
				return GetProperty(() => IsPlanStopping);
			}
			set
			{
				SetProperty(() => IsPlanStopping, value);
			}
		}

		public string ExecuteStatusDescription
		{
			get
			{
				return GetProperty(() => ExecuteStatusDescription);
			}
			set
			{
				SetProperty(() => ExecuteStatusDescription, value);
			}
		}

		/// <summary>
		/// Save runs on a worker thread; a plan running on an unlocked wall is refused up front,
		/// because stopping and restarting it would need the lock anyway.
		/// </summary>
		public AsyncCommand SaveChangesAsyncCmd => _saveChangesAsyncCmd = (_saveChangesAsyncCmd ?? new AsyncCommand(() => Task.Factory.StartNew(delegate
		{
			try
			{
				if (!MatrixWall.IsLocked && ExecuteStatus == PlanExecuteStatus.Execute)
				{
					throw new InvalidOperationException("预案正在执行,锁定电视墙后才能保存更改，保存失败");
				}
				bool restart = false;
				// A running plan is taken off the wall first, since SaveChanges refuses to save
				// while the status is Execute.
				if (ExecuteStatus == PlanExecuteStatus.Execute)
				{
					restart = true;
					StopPlan();
					ExecuteStatus = PlanExecuteStatus.Free;
				}
				try
				{
					SaveChanges();
				}
				finally
				{
					if (restart)
					{
						// StartPlan throws while HasChanges is true (for example when the save
						// failed and left changes pending), so the flag is cleared just for the
						// restart and restored afterwards.
						bool hasChanges = HasChanges;
						HasChanges = false;
						try
						{
							StartPlan();
						}
						finally
						{
							HasChanges = hasChanges;
						}
					}
				}
				AsyncMessageBox.Show("保存成功");
			}
			catch (InvalidOperationException exp)
			{
				_log.Error(exp);
				// InvalidOperationException carries a user-facing message, so it is shown as is;
				// any other error gets the generic save-failed text.
				AsyncMessageBox.Show(exp.Message);
			}
			catch (Exception exp)
			{
				_log.Error("保存预案失败", exp);
				AsyncMessageBox.Show("保存预案失败");
			}
		})));

		public AsyncCommand SaveAsChangesAsyncCmd => _saveAsChangesAsyncCmd = (_saveAsChangesAsyncCmd ?? new AsyncCommand(() => Task.Factory.StartNew(delegate
		{
			try
			{
				SaveAsChanges();
				AsyncMessageBox.Show("另存为预案成功");
			}
			catch (InvalidOperationException exp)
			{
				_log.Error(exp);
				AsyncMessageBox.Show(exp.Message);
			}
			catch (Exception exp)
			{
				_log.Error("另存为预案失败", exp);
				AsyncMessageBox.Show("另存为预案失败");
			}
		})));

		public DelegateCommand OpenEditModeCmd => _openEditModeCmd = (_openEditModeCmd ?? new DelegateCommand(delegate
		{
			try
			{
				OpenEditMode();
			}
			catch (InvalidOperationException exp)
			{
				_log.Error(exp);
				AsyncMessageBox.Show(exp.Message);
			}
			catch (Exception exp)
			{
				_log.Error("打开编辑模式失败", exp);
				AsyncMessageBox.Show("打开编辑模式失败");
			}
		}, () => IsEditable));

		public DelegateCommand DiscardChangesCmd => _discardChangesCmd = (_discardChangesCmd ?? new DelegateCommand(delegate
		{
			DiscardChanges();
		}, () => true));

		/// <summary>
		/// matrixPlan must not be null, as Isdefault is read unconditionally. PlanRectangle uses
		/// 360 units per physical screen: a 4 x 3 wall gives a 1440 x 1080 rectangle.
		/// </summary>
		public MatrixPlanInfoViewModel(MatrixWallViewModel matrixWall, XHPlanManage matrixPlan)
		{
			MatrixWall = matrixWall;
			PlanModel = matrixPlan;
			SplitScreenViewModels = new List<MatrixSplitScreenViewModel>();
			if (matrixWall != null)
			{
				PlanRectangle = new Rect(0.0, 0.0, MatrixWall.WallModel.ScreenNumX * 360, (double)matrixWall.WallModel.ScreenNumY * 360.0);
			}
			else
			{
				Console.WriteLine("matrixWall=null");
			}
			IsDefaultPlan = (matrixPlan.Isdefault == 1);
			IsInEditMode = false;
		}

		/// <summary>
		/// Parameterless constructor for the designer, showing the edit-mode and changed state.
		/// </summary>
		public MatrixPlanInfoViewModel()
		{
			if (IsInDesignMode)
			{
				HasChanges = true;
				IsInEditMode = true;
			}
		}

		public void Init()
		{
			// Runs on a thread-pool task; the IsInitializing check makes a call made while a load
			// is in progress do nothing.
			Task.Factory.StartNew(delegate
			{
				if (!IsInitializing)
				{
					try
					{
						IsInitializing = true;
						IsLoaded = false;
						IsLoadFailed = false;
						SplitScreenViewModels.Clear();
						List<XHSplitScreen> screens = XHScreenPlanDal.GetSplitScreenList(PlanModel);
						_cameraList = XHScreenPlanDal.GetPlanCameras(PlanModel.Id);
						PlanModel.ScreenList = screens;
						// Keeps deep copies of the loaded splits as they came from the store,
						// separate from the instances the view models will edit.
						_originalSplitScreesModels = new List<XHSplitScreen>(screens.Select((XHSplitScreen split) => (XHSplitScreen)split.Clone()));
						// Group brushes are rebuilt only for the groups present in this plan, so
						// splits in the same group share one colour.
						GroupBrushHelper.ClearAllBrush();
						GroupBrushHelper.InitBrush((from s in screens
						where !string.IsNullOrEmpty(s.opGroupId)
						select s.opGroupId).ToList());
						foreach (XHSplitScreen sScreen in screens)
						{
							// Replaces each split's channels with the matching instances from
							// _cameraList by Id; an Id not in the plan's camera list becomes a
							// null entry.
							sScreen.Channels = sScreen.Channels?.Select((Channelinfo c) => getChannelinfoById(c.Id)).ToList();
							MatrixSplitScreenViewModel matrixSplitScreenVM = new MatrixSplitScreenViewModel(this, sScreen);
							if (sScreen.decoderoutchanid != null)
							{
								// Finds the wall's decoder outputs on the split's decoder whose
								// aisle Id appears in the split's output-channel value; the
								// decoder name comes from the first match and the output types are
								// joined with commas.
								IEnumerable<AisleDecoder> outChannels = from info in MatrixWall.WallModel.Info
								where !string.IsNullOrEmpty(info.DecoderAisleId) && sScreen.decoderoutchanid.Contains(info.DecoderAisleId) && info.DecoderId == sScreen.decoderid
								select info;
								if (outChannels != null && outChannels.Count() > 0)
								{
									matrixSplitScreenVM.DecoderName = string.Join(",", outChannels.First().DecoderName);
									matrixSplitScreenVM.DecoderOutChannelName = string.Join(",", outChannels.Select((AisleDecoder r) => r.DecoderOutType));
								}
								else
								{
									// Splits with no decoder output, or none that matches the
									// wall, show a placeholder text for both names.
									matrixSplitScreenVM.DecoderName = "未知";
									matrixSplitScreenVM.DecoderOutChannelName = "未知";
								}
							}
							else
							{
								matrixSplitScreenVM.DecoderName = "未知";
								matrixSplitScreenVM.DecoderOutChannelName = "未知";
							}
							matrixSplitScreenVM.DecoderOutChannelByName = matrixSplitScreenVM.DecoderOutChannelName;
							matrixSplitScreenVM.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(sScreen.opGroupId);
							SplitScreenViewModels.Add(matrixSplitScreenVM);
						}
						IsLoaded = true;
					}
					catch (Exception exp)
					{
						ErrorMessage = "初始化预案失败";
						_log.Error(ErrorMessage, exp);
						IsLoaded = false;
						IsLoadFailed = true;
					}
					finally
					{
						IsInitializing = false;
						// InitCompleted is always raised on the UI dispatcher once a load attempt
						// ends, whether it succeeded or failed.
						Application.Current.Dispatcher.Invoke(delegate
						{
							this.InitCompleted?.Invoke(this, EventArgs.Empty);
						});
					}
				}
			});
		}

		/// <summary>
		/// Same load as Init but on the caller's thread, with no decoder names, no failure flag or
		/// message and no InitCompleted event. Each view model wraps a clone, so the split objects
		/// stored in PlanModel.ScreenList are not the ones being edited.
		/// </summary>
		public void SyncInit()
		{
			if (!IsInitializing)
			{
				try
				{
					IsInitializing = true;
					IsLoaded = false;
					SplitScreenViewModels.Clear();
					List<XHSplitScreen> screens = XHScreenPlanDal.GetSplitScreenList(PlanModel);
					_cameraList = XHScreenPlanDal.GetPlanCameras(PlanModel.Id);
					PlanModel.ScreenList = screens;
					GroupBrushHelper.ClearAllBrush();
					GroupBrushHelper.InitBrush((from s in screens
					where !string.IsNullOrEmpty(s.opGroupId)
					select s.opGroupId).ToList());
					foreach (XHSplitScreen sScreen in screens)
					{
						sScreen.Channels = sScreen.Channels?.Select((Channelinfo c) => getChannelinfoById(c.Id)).ToList();
						XHSplitScreen originalsplitScreenClone = (XHSplitScreen)sScreen.Clone();
						MatrixSplitScreenViewModel matrixSplitScreenVM = new MatrixSplitScreenViewModel(this, originalsplitScreenClone);
						SplitScreenViewModels.Add(matrixSplitScreenVM);
						matrixSplitScreenVM.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(originalsplitScreenClone.opGroupId);
					}
					IsLoaded = true;
				}
				catch (Exception exp)
				{
					_log.Error("初始化预案失败", exp);
					IsLoaded = false;
				}
				finally
				{
					IsInitializing = false;
				}
			}
		}

		/// <summary>
		/// The brush is looked up from the split's own group, so a split added to an existing group
		/// gets that group's colour.
		/// </summary>
		public void AddSplitScreen(MatrixSplitScreenViewModel splitScreen)
		{
			SplitScreenViewModels.Add(splitScreen);
			splitScreen.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(splitScreen.ScreenModel.opGroupId);
			HasChanges = true;
		}

		public void RemoveSplitScreen(MatrixSplitScreenViewModel splitScreen)
		{
			SplitScreenViewModels.Remove(splitScreen);
			HasChanges = true;
		}

		public void SaveChanges()
		{
			// With no pending changes nothing is written; edit mode is left either way.
			if (HasChanges)
			{
				if (ExecuteStatus == PlanExecuteStatus.Execute)
				{
					throw new InvalidOperationException("预案正在执行，停止预案后才能保存更改，保存失败");
				}
				XHPlanManage plan = PlanModel;
				plan.ScreenList = new List<XHSplitScreen>();
				// Splits are sorted row by row (top edge, then left edge) so the 1-based
				// virscreenno follows reading order; each save also gives every split a fresh Id.
				SplitScreenViewModels.Sort(CompareSplitScreen);
				for (int i = 0; i < SplitScreenViewModels.Count; i++)
				{
					SplitScreenViewModels[i].ScreenModel.id = Guid.NewGuid().ToString("N");
					SplitScreenViewModels[i].ScreenModel.virscreenno = (i + 1).ToString();
					plan.ScreenList.Add(SplitScreenViewModels[i].ScreenModel);
				}
				// Within each decoder the k-th split in sorted order gets the decoder's k-th input
				// channel: three splits on one decoder take channels 0, 1 and 2, and a decoder
				// with only two input channels makes the third split fail the whole save before
				// anything is written.
				var groups = from s in plan.ScreenList
				group s by s.decoderid;
				for (int j = 0; j < groups.Count(); j++)
				{
					var decoderGroup = groups.ElementAt(j);
					for (int k = 0; k < decoderGroup.Count(); k++)
					{
						XHSplitScreen split = decoderGroup.ElementAt(k);
						XHMatrixDecoder decoder = getDecoderById(split.decoderid);
						if (decoder == null)
						{
							throw new InvalidOperationException("解码器信息获取失败，无法分配输入通道，保存失败");
						}
						if (k >= decoder.InputChannels.Count)
						{
							throw new InvalidOperationException("分屏数大于可分配的虚拟通道数，保存失败");
						}
						split.decoderinChanid = decoder.InputChannels[k].Id;
					}
				}
				XHScreenPlanDal.InsertWholeSplitScreen(plan.ScreenList);
				HasChanges = false;
			}
			IsInEditMode = false;
		}

		/// <summary>
		/// Writes the current layout as a new plan copying device, authority and name with a
		/// suffix, then reloads this view model's own plan, so unsaved edits here are discarded.
		/// </summary>
		public void SaveAsChanges()
		{
			if (HasChanges)
			{
				XHPlanManage newPlan = new XHPlanManage();
				newPlan.Deviceid = PlanModel.Deviceid;
				newPlan.Id = Guid.NewGuid().ToString("N");
				newPlan.Planname = PlanModel.Planname + "-副本";
				newPlan.Authority = PlanModel.Authority;
				newPlan.ScreenList = new List<XHSplitScreen>();
				SplitScreenViewModels.Sort(CompareSplitScreen);
				for (int i = 0; i < SplitScreenViewModels.Count; i++)
				{
					SplitScreenViewModels[i].ScreenModel.id = Guid.NewGuid().ToString("N");
					SplitScreenViewModels[i].ScreenModel.virscreenno = (i + 1).ToString();
					// A split with at most one camera and a camera on screen keeps just that
					// camera; otherwise the non-null entries of its camera list are copied.
					SplitScreenViewModels[i].ScreenModel.Channels = new List<Channelinfo>();
					if (SplitScreenViewModels[i].cameraOnScreen != null && SplitScreenViewModels[i].Cameras.Count() <= 1)
					{
						SplitScreenViewModels[i].ScreenModel.Channels.Add(SplitScreenViewModels[i].cameraOnScreen);
					}
					else if (SplitScreenViewModels[i].Cameras != null && SplitScreenViewModels[i].Cameras.Any())
					{
						foreach (Channelinfo channel in SplitScreenViewModels[i].Cameras)
						{
							if (channel != null)
							{
								SplitScreenViewModels[i].ScreenModel.Channels.Add(channel);
							}
						}
					}
					newPlan.ScreenList.Add(SplitScreenViewModels[i].ScreenModel);
				}
				var groups = from s in newPlan.ScreenList
				group s by s.decoderid;
				for (int j = 0; j < groups.Count(); j++)
				{
					IGrouping<string, XHSplitScreen> decoderGroup = groups.ElementAt(j);
					for (int k = 0; k < decoderGroup.Count(); k++)
					{
						XHSplitScreen split = decoderGroup.ElementAt(k);
						XHMatrixDecoder decoder = getDecoderById(split.decoderid);
						if (decoder == null)
						{
							throw new InvalidOperationException("解码器信息获取失败，无法分配输入通道，保存失败");
						}
						if (k >= decoder.InputChannels.Count)
						{
							throw new InvalidOperationException("分屏数大于可分配的虚拟通道数，保存失败");
						}
						split.decoderinChanid = decoder.InputChannels[k].Id;
						// Splits with cameras get a new group Id so the copy does not share groups
						// with the original plan.
						if (split.Channels?.Count > 0)
						{
							split.opGroupId = Guid.NewGuid().ToString("N");
						}
					}
				}
				List<string> cameraIds = (from s in _cameraList
				select s.Id).ToList();
				XHScreenPlanDal.SaveAsWholeSplitScreen(newPlan, cameraIds);
				MatrixPlanTreeViewModel.Instance.PlanTreeAddItem(newPlan);
				// Clearing IsInitializing lets Init start a new load; Init returns at once, so
				// HasChanges is reset before the reload finishes.
				IsInitializing = false;
				Init();
				HasChanges = false;
			}
			IsInEditMode = false;
		}

		/// <summary>
		/// Reloading from the store is what undoes edits, since the split view models hold the
		/// edited models.
		/// </summary>
		public void DiscardChanges()
		{
			if (HasChanges)
			{
				Init();
				HasChanges = false;
			}
			IsInEditMode = false;
		}

		public void StartPlan()
		{
			if (HasChanges)
			{
				throw new InvalidOperationException("操作无效,请先保存预案");
			}
			if (!MatrixWall.IsLocked)
			{
				throw new InvalidOperationException("预案上墙失败,请先锁定电视墙");
			}
			Console.WriteLine($"StartPlan1,ExecuteStatus:{ExecuteStatus}");
			// Returns quietly unless the status is the enum's zero value, so starting an already
			// running plan does nothing.
			if (ExecuteStatus != 0)
			{
				return;
			}
			Console.WriteLine("StartPlan2");
			try
			{
				IsPlanStarting = true;
				ExecuteStatusDescription = "预案正在上墙...";
				IsEcecuteTipsVisable = false;
				// The server is told first and the data layer second; the status becomes Execute
				// only when both succeed.
				LansaLinGBServerContext.StartMatrixPlanEx(MatrixWall.WallModel.Id, PlanModel.Id);
				XHScreenPlanDal.StartPlanToScreen(MatrixWall.WallModel.Id, PlanModel.Id);
				ExecuteStatus = PlanExecuteStatus.Execute;
			}
			catch (XHNetSDKException exp)
			{
				// On an SDK failure the status is reset before the exception is passed on; other
				// exceptions leave the status unchanged.
				ExecuteStatus = PlanExecuteStatus.Free;
				throw exp;
			}
			finally
			{
				IsPlanStarting = false;
				ExecuteStatusDescription = "";
			}
		}

		public void StopPlan()
		{
			if (!MatrixWall.IsLocked)
			{
				throw new InvalidOperationException("预案下墙失败,请先锁定电视墙");
			}
			if (ExecuteStatus != PlanExecuteStatus.Execute)
			{
				return;
			}
			try
			{
				IsPlanStopping = true;
				ExecuteStatusDescription = "预案正在下墙...";
				IsEcecuteTipsVisable = false;
				// The status is set to Free before the server calls, so it reads Free even if
				// stopping the single-camera screens or the plan then fails.
				ExecuteStatus = PlanExecuteStatus.Free;
				stopSingleCameraOnEachScreen();
				LansaLinGBServerContext.StopMatrixPlanEx(MatrixWall.WallModel.Id, PlanModel.Id);
				XHScreenPlanDal.EndPlanToScreen(MatrixWall.WallModel.Id, PlanModel.Id);
			}
			finally
			{
				IsPlanStopping = false;
				ExecuteStatusDescription = "";
			}
		}

		public void RestartPlan()
		{
			// Holding the shared lock keeps a status update from SetPlanExcuteStatus from
			// interleaving between the stop and the start.
			lock (_matrixLock)
			{
				try
				{
					if (ExecuteStatus == PlanExecuteStatus.Execute)
					{
						StopPlan();
						ExecuteStatus = PlanExecuteStatus.Free;
					}
					StartPlan();
				}
				catch (XHNetSDKException exp)
				{
					// The SDK error code is kept while the message is replaced by a
					// restart-specific one.
					throw new XHNetSDKException(exp.ErrorCode, "重启预案失败", exp);
				}
			}
		}

		public void SetPlanExcuteStatus(PlanStatusInfo statusInfo)
		{
			if (statusInfo == null)
			{
				return;
			}
			lock (_matrixLock)
			{
				// Status messages for other walls are ignored.
				if (statusInfo.ScreenId != MatrixWall.WallModel.Id)
				{
					return;
				}
				_planStatusInfo = statusInfo;
				// A status for another plan, or a non-executing one, means this plan is off the
				// wall: previews are stopped and per-split camera state is cleared.
				if (statusInfo.PlanId != PlanModel.Id || statusInfo.IsExecute == 0)
				{
					if (IsLoaded)
					{
						foreach (MatrixSplitScreenViewModel splitScreenvm in from split in SplitScreenViewModels
						where split.NeedPlayRealTimeVideo
						select split)
						{
							splitScreenvm.NeedPlayRealTimeVideo = false;
							splitScreenvm.StopRealTimeVideo();
						}
					}
					// Must run before _cameraListOnSplitScreen is cleared, because it walks that
					// list to stop single-camera screens.
					stopSingleCameraOnEachScreen();
					ExecuteStatus = PlanExecuteStatus.Free;
					_cameraListOnSplitScreen = null;
					setCameraStatus();
				}
				else
				{
					ExecuteStatus = PlanExecuteStatus.Execute;
					SynchronizeRealTimeVideos(statusInfo.PlanExeList);
					// The executing list is stored after the previews are synced, and
					// setCameraStatus reads it to mark each split's playing camera.
					_cameraListOnSplitScreen = statusInfo.PlanExeList.ToArray();
					setCameraStatus();
				}
			}
		}

		public void DeleteCameras(Channelinfo channelinfo)
		{
			// A camera still referenced by any split cannot be removed from the plan.
			if (SplitScreenViewModels.Any((MatrixSplitScreenViewModel split) => split.Cameras.Any((Channelinfo camera) => camera.Id == channelinfo.Id)))
			{
				throw new InvalidOperationException("该镜头已经绑定到分屏，不能删除");
			}
			XHScreenPlanDal.DeletePlanCameras(PlanModel.Id, new List<Channelinfo>
			{
				channelinfo
			});
		}

		public void DeleteCameras(List<Channelinfo> channelinfos)
		{
			// Every camera is checked before any is deleted, so one bound camera blocks the whole
			// list.
			foreach (Channelinfo item in channelinfos)
			{
				if (SplitScreenViewModels.Any((MatrixSplitScreenViewModel split) => split.Cameras.Any((Channelinfo camera) => camera.Id == item.Id)))
				{
					throw new InvalidOperationException($"镜头({item.Name})已经绑定到分屏，不能删除");
				}
			}
			XHScreenPlanDal.DeletePlanCameras(PlanModel.Id, channelinfos);
		}

		public void OpenEditMode()
		{
			if (IsDefaultPlan)
			{
				throw new InvalidOperationException("请选择预案进行编辑");
			}
			if (!IsEditable)
			{
				throw new InvalidOperationException("该预案不支持编辑");
			}
			if (!MatrixWall.IsLocked && ExecuteStatus == PlanExecuteStatus.Execute)
			{
				throw new InvalidOperationException("锁定电视墙后，才能编辑正在执行的预案,请锁定电视墙");
			}
			IsInEditMode = true;
		}

		/// <summary>
		/// Orders points row-first: (100, 0) sorts before (0, 360) because its Y is smaller, and X
		/// only breaks ties within a row.
		/// </summary>
		private int CompareLocation(Point location1, Point location2)
		{
			if (location1 == location2)
			{
				return 0;
			}
			if (location1.Y != location2.Y)
			{
				return location1.Y.CompareTo(location2.Y);
			}
			return location1.X.CompareTo(location2.X);
		}

		private int CompareSplitScreen(MatrixSplitScreenViewModel screen1, MatrixSplitScreenViewModel screen2)
		{
			return CompareLocation(screen1.Rectangle.Location, screen2.Rectangle.Location);
		}

		private Channelinfo getChannelinfoById(string id)
		{
			// Returns null when the Id is not among the plan's cameras.
			return _cameraList.FirstOrDefault((Channelinfo c) => c.Id == id);
		}

		private void SynchronizeRealTimeVideos(List<PlanScreenInfo> excuteList)
		{
			if (!IsLoaded)
			{
				return;
			}
			foreach (PlanScreenInfo executeInfo in excuteList)
			{
				if (executeInfo == null)
				{
					continue;
				}
				// An executing entry is matched to a split by both decoder input channel and
				// decoder Id.
				MatrixSplitScreenViewModel splitScreenVM = SplitScreenViewModels.FirstOrDefault((MatrixSplitScreenViewModel s) => s.ScreenModel.decoderinChanid == executeInfo.Channel && s.ScreenModel.decoderid == executeInfo.DecoderId);
				if (splitScreenVM != null && splitScreenVM.NeedPlayRealTimeVideo)
				{
					// A split cycling through several cameras is not previewed; its preview flag
					// is cleared, a notice shown, and the method returns without handling later
					// entries.
					if (splitScreenVM.Cameras.Count > 1)
					{
						splitScreenVM.NeedPlayRealTimeVideo = false;
						XHNotifyIcon.ShowFancyBalloon("不支持轮巡预览", "提示");
						return;
					}
					Channelinfo channel = splitScreenVM.Cameras.FirstOrDefault((Channelinfo c) => c.Id == executeInfo.CameraId);
					if (channel != null)
					{
						splitScreenVM.PlayRealTimeVideo(channel);
					}
				}
			}
		}

		private void stopSingleCameraOnEachScreen()
		{
			if (_cameraListOnSplitScreen == null)
			{
				return;
			}
			PlanScreenInfo[] cameraListOnSplitScreen = _cameraListOnSplitScreen;
			foreach (PlanScreenInfo executingCamera in cameraListOnSplitScreen)
			{
				if (executingCamera == null)
				{
					continue;
				}
				// Only entries marked "1" in Single are stopped one by one; a failure on one
				// screen is logged and the loop goes on to the next.
				if (executingCamera.Single == "1")
				{
					try
					{
						MatrixSplitScreenViewModel splitscreenVM = SplitScreenViewModels.FirstOrDefault((MatrixSplitScreenViewModel s) => s.ScreenModel.decoderinChanid == executingCamera.Channel && s.ScreenModel.decoderid == executingCamera.DecoderId);
						if (splitscreenVM != null)
						{
							LansaLinGBServerContext.StopMatrixChannel(executingCamera.Channel, executingCamera.CameraId, MatrixWall.WallModel.Id, splitscreenVM.PlanInfo.PlanModel.Id);
						}
					}
					catch (Exception exp)
					{
						_log.Error("单屏下墙失败", exp);
					}
				}
			}
		}

		private XHMatrixDecoder getDecoderById(string id)
		{
			// A decoder is identified by the device Id of its first input channel; a decoder with
			// no input channels never matches, giving null.
			return MatrixWall.WallModel.decoderInfo.FirstOrDefault((XHMatrixDecoder decoderInfo) => decoderInfo.InputChannels?.FirstOrDefault()?.Deviceid == id);
		}

		private void setCameraStatus()
		{
			// Nothing is updated until the split view models are loaded.
			if (!IsLoaded)
			{
				return;
			}
			if (_cameraListOnSplitScreen == null)
			{
				foreach (MatrixSplitScreenViewModel splitScreenvm3 in SplitScreenViewModels)
				{
					splitScreenvm3.SetPlayingCamera(null, isSingle: false);
				}
			}
			else
			{
				foreach (MatrixSplitScreenViewModel splitScreenvm in SplitScreenViewModels)
				{
					// Here a split is matched by input channel alone, without the decoder Id;
					// splits with no executing entry are shown as having no camera.
					PlanScreenInfo executingCamera2 = _cameraListOnSplitScreen.FirstOrDefault((PlanScreenInfo executingCamera) => executingCamera.Channel == splitScreenvm.ScreenModel.decoderinChanid);
					if (executingCamera2 != null)
					{
						splitScreenvm.SetPlayingCamera(executingCamera2.CameraId, executingCamera2.Single == "1");
					}
					else
					{
						splitScreenvm.SetPlayingCamera(null, isSingle: false);
					}
				}
			}
		}
	}
}
