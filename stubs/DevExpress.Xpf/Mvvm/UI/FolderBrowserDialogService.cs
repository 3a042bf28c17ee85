// Stand-in for DevExpress.Mvvm.UI's folder browser dialog service (DevExpress is not served here):
// the Windows Forms folder dialog. The host registers it in ServiceContainer.Default.
using System.Windows.Forms;

namespace DevExpress.Mvvm.UI
{
    /// <summary>
    /// Lets the user pick a folder.
    /// </summary>
    public class FolderBrowserDialogService : IFolderBrowserDialogService
    {
        /// <inheritdoc/>
        public string ResultPath { get; private set; }

        /// <inheritdoc/>
        public bool ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = ResultPath ?? string.Empty })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
