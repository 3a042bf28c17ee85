/*
 * Dialog window owned by the application's main window that closes itself when its view model
 * raises CloseEvent. The subscription is made on Loaded, so it only happens if the DataContext is
 * already a PtzCreateCruiseViewModel at that point.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Entities.Entities;

namespace LansaLin.CommonControlLibrary.Views
{
    public partial class PtzCreateCruiseWindow : Window
    {
        public PtzCreateCruiseWindow()
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.Loaded += PtzCreateCruiseWindow_Loaded;
        }

        public PtzCreateCruiseWindow(PtzCreateCruiseViewModel vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
            this.Owner = Application.Current.MainWindow;
            this.Loaded += PtzCreateCruiseWindow_Loaded;
        }

        private void PtzCreateCruiseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // A window built with the parameterless constructor and no DataContext never
            // subscribes, so CloseEvent cannot close it.
            if (this.DataContext is PtzCreateCruiseViewModel vm)
            {
                vm.CloseEvent += Vm_CloseEvent;
            }
        }

        private void Vm_CloseEvent()
        {
            // The close is marshalled through the application dispatcher, so the view model may
            // raise CloseEvent from any thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                this.Close();
            }));
        }
    }
}
