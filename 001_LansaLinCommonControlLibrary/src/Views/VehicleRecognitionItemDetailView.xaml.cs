/*
 * Code-behind for a user control that passes a collection of vehicle recognition records, plus the
 * current record, to the VehicleRecognitionItemDetailViewModel held in its DataContext.
 */
namespace LansaLin.CommonControlLibrary.Views
{
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Xpf.Core;
	using LansaLin.CommonControlLibrary.ViewModels;
	using LansaLin.Models.Entities;

	/// <summary>
	/// VehicleRecognitionItemDetailView.xaml 的交互逻辑
	/// </summary>
	public partial class VehicleRecognitionItemDetailView : UserControl
	{
		public VehicleRecognitionItemDetailView()
		{
			InitializeComponent();
		}

		public void InitDatas(Collection<VehicleRecognitionInfo> items, VehicleRecognitionInfo currentItem)
		{
			var viewModel = this.DataContext as VehicleRecognitionItemDetailViewModel;

			// If the DataContext is unset or of another type, InitDatas silently does nothing.
			if (viewModel == null) return;

			viewModel.InitData(items, currentItem);
		}
	}
}
