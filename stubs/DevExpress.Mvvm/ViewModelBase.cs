// Stand-in for DevExpress.Mvvm.ViewModelBase (DevExpress is not served here): design-mode switch and
// service lookup on top of BindableBase.
using System;
using System.Reflection;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Base of the view models: calls OnInitializeInDesignMode or OnInitializeInRuntime from its
    /// constructor and finds services through ServiceContainer.Default.
    /// </summary>
    public class ViewModelBase : BindableBase
    {
        private static readonly bool _isInDesignMode = DetectDesignMode();

        /// <summary>
        /// Runs the design-time or run-time initialisation.
        /// </summary>
        public ViewModelBase()
        {
            if (IsInDesignMode)
            {
                OnInitializeInDesignMode();
            }
            else
            {
                OnInitializeInRuntime();
            }
        }

        /// <summary>
        /// True inside a XAML designer. WPF is found by name, so this library loads without it (false then).
        /// </summary>
        public static bool IsInDesignMode
        {
            get { return _isInDesignMode; }
        }

        /// <summary>
        /// Called by the constructor inside a designer.
        /// </summary>
        protected virtual void OnInitializeInDesignMode()
        {
        }

        /// <summary>
        /// Called by the constructor outside a designer.
        /// </summary>
        protected virtual void OnInitializeInRuntime()
        {
        }

        /// <summary>
        /// The service of type T registered in ServiceContainer.Default, or null.
        /// </summary>
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Default.GetService<T>();
        }

        /// <summary>
        /// Reads the default of WPF's DesignerProperties.IsInDesignMode for FrameworkElement, which designers set to true.
        /// </summary>
        private static bool DetectDesignMode()
        {
            try
            {
                const string suffix = ", PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";
                Type designer = Type.GetType("System.ComponentModel.DesignerProperties" + suffix, false);
                Type element = Type.GetType("System.Windows.FrameworkElement" + suffix, false);
                object property = designer?.GetField("IsInDesignModeProperty", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
                object metadata = property?.GetType().GetMethod("GetMetadata", new[] { typeof(Type) })?.Invoke(property, new object[] { element });
                return metadata?.GetType().GetProperty("DefaultValue")?.GetValue(metadata) is bool value && value;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
