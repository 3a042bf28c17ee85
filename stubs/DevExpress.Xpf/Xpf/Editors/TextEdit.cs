// Stand-in for DevExpress.Xpf.Editors.TextEdit (DevExpress is not served here): a WPF text box.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A single-line text editor.
    /// </summary>
    public class TextEdit : TextBox
    {
    }
}
