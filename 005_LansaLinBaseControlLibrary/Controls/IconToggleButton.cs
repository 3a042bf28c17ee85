using System.Windows.Controls.Primitives;

namespace LansaLin.BaseControlLibrary.Controls
{
    /// <summary>
    /// A toggle button used for icon switches such as the PTZ panel's advanced switch.
    /// </summary>
    public class IconToggleButton : ToggleButton
    {
    }
}
