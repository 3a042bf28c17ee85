using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace LansaLin.Commons.HotKey
{
    /// <summary>
    /// Reports the registered shortcuts pressed and released while a window has the keyboard.
    /// (In this WPF assembly: LansaLin.Common has no WPF.)
    /// </summary>
    public class HotKeyboardHook : IHotKeysAPI
    {
        private readonly List<HotKeys> _keys = new List<HotKeys>();

        /// <summary>
        /// Watches the keys of the window; a null window reports nothing.
        /// </summary>
        public HotKeyboardHook(Window window)
        {
            if (window != null)
            {
                window.PreviewKeyDown += (s, e) => Raise(KeyDown, e, true);
                window.PreviewKeyUp += (s, e) => Raise(KeyUp, e, false);
            }
        }

        /// <summary>
        /// A registered shortcut was pressed (once, not again while it is held).
        /// </summary>
        public event EventHandler<HotKeys> KeyDown;

        /// <summary>
        /// The key of a registered shortcut was released, whatever modifiers are still held.
        /// </summary>
        public event EventHandler<HotKeys> KeyUp;

        /// <summary>
        /// Starts reporting these shortcuts.
        /// </summary>
        public void Register(IEnumerable<HotKeys> keys)
        {
            _keys.AddRange(keys.Where(k => k != null));
        }

        /// <summary>
        /// Stops reporting every shortcut.
        /// </summary>
        public void UnRegisterAll()
        {
            _keys.Clear();
        }

        /// <summary>
        /// Matches the key (as a virtual-key code) and, on a press, the modifiers, whose ModifierKeys
        /// flags are those of RegisterHotKey.
        /// </summary>
        private void Raise(EventHandler<HotKeys> handler, KeyEventArgs e, bool down)
        {
            if (down && e.IsRepeat)
            {
                return;
            }
            int key = KeyInterop.VirtualKeyFromKey(e.Key == Key.System ? e.SystemKey : e.Key);
            var hotKey = _keys.FirstOrDefault(k => k.Key == key && (!down || k.Modifiers == (int)Keyboard.Modifiers));
            if (hotKey != null)
            {
                handler?.Invoke(this, hotKey);
            }
        }
    }
}
