using System.Windows;

namespace ControlsExample
{
    /// <summary>
    /// The example application: its resources hold the library's notification styles.
    /// </summary>
    public partial class App : Application
    {
    }
}
