// Stand-in for DevExpress.Mvvm.IFolderBrowserDialogService (DevExpress is not served here).
namespace DevExpress.Mvvm
{
    /// <summary>
    /// A service that lets the user pick a folder.
    /// </summary>
    public interface IFolderBrowserDialogService
    {
        /// <summary>
        /// The folder picked by the last ShowDialog that returned true.
        /// </summary>
        string ResultPath { get; }

        /// <summary>
        /// Shows the dialog; true when the user picked a folder.
        /// </summary>
        bool ShowDialog();
    }
}
