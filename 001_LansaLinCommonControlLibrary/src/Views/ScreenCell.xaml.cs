/*
 * Defines a cell control whose text, canvas and content visibility, selection flag and alternate
 * background are dependency properties, so XAML can bind and style them. The CLR properties only
 * wrap GetValue and SetValue. Their defaults are an empty string, a collapsed canvas, visible
 * content, false selection, and a grey brush built once through a shared converter.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LansaLin.CommonControlLibrary.Converters;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// ScreenCell.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenCell : UserControl
    {
        /// <summary>
        /// Each registered name must match its wrapper's name, because XAML bindings and setters
        /// reach the property system directly rather than through the wrapper.
        /// </summary>
        public static readonly DependencyProperty BlockContentProperty =
            DependencyProperty.Register("BlockContent", typeof(string), typeof(ScreenCell), new PropertyMetadata(""));

        public static readonly DependencyProperty CanvasVisibilityProperty =
            DependencyProperty.Register("CanvasVisibility", typeof(Visibility), typeof(ScreenCell),
                new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty ContentVisibilityProperty =
            DependencyProperty.Register("ContentVisibility", typeof(Visibility), typeof(ScreenCell),
                new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register("Selected", typeof(bool), typeof(ScreenCell), new PropertyMetadata(false)
            );

        /// <summary>
        /// Static field initializers run in textual order, so this converter must stay above
        /// Background2Property; moved below it, the converter would still be null when that default
        /// is built.
        /// </summary>
        private static StringToBrushConverter brushConvert = new StringToBrushConverter();

        /// <summary>
        /// One default brush is converted once and shared by every cell that doesn't set its own.
        /// </summary>
        public static readonly DependencyProperty Background2Property =
            DependencyProperty.Register("Background2", typeof(Brush), typeof(ScreenCell),
                new PropertyMetadata((Brush)brushConvert.Convert("#c0c0c0", typeof(Brush), null, null)));


        public ScreenCell()
        {
            InitializeComponent();
        }

        public string BlockContent
        {
            // Keep the wrappers free of logic, since bindings and styles set the value without
            // calling them.
            set { this.SetValue(BlockContentProperty, value); }
            get { return (string)this.GetValue(BlockContentProperty); }
        }

        public Visibility CanvasVisibility
        {
            set { this.SetValue(CanvasVisibilityProperty, value); }
            get { return (Visibility)this.GetValue(CanvasVisibilityProperty); }
        }
        public Visibility ContentVisibility
        {
            set { this.SetValue(ContentVisibilityProperty, value); }
            get { return (Visibility)this.GetValue(ContentVisibilityProperty); }
        }

        public bool Selected
        {
            set { this.SetValue(SelectedProperty, value); }
            get { return (bool)this.GetValue(SelectedProperty); }
        }

        public Brush Background2
        {
            get { return (Brush)GetValue(Background2Property); }
            set { SetValue(Background2Property, value); }
        }

        private void BtnCell_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            
        }
    }
}
