using System;
using System.Collections.Generic;

namespace LansaLin.Commons.HotKey
{
    /// <summary>
    /// A keyboard hook that reports the registered shortcuts as they are pressed and released.
    /// </summary>
    public interface IHotKeysAPI
    {
        /// <summary>
        /// A registered shortcut was pressed.
        /// </summary>
        event EventHandler<HotKeys> KeyDown;

        /// <summary>
        /// A registered shortcut was released.
        /// </summary>
        event EventHandler<HotKeys> KeyUp;

        /// <summary>
        /// Starts reporting these shortcuts.
        /// </summary>
        void Register(IEnumerable<HotKeys> keys);

        /// <summary>
        /// Stops reporting every shortcut.
        /// </summary>
        void UnRegisterAll();
    }
}
