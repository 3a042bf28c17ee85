/*
 * Minimal INotifyPropertyChanged base class. Subclasses call OnPropertyChanged with a property
 * name to notify listeners.
 */
using System.ComponentModel;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class NotifyModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised, and no event args are allocated.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }
    }
}
