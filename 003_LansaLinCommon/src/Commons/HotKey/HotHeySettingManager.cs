using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace LansaLin.Commons.HotKey
{
    /// <summary>
    /// The keyboard shortcuts of the PTZ actions. They are read from HotKeySetting.json beside
    /// CacheData's file; an action the file doesn't name keeps its numeric-keypad default (8 up,
    /// 2 down, 4 left, 6 right, 5 stop, 7/1/9/3 the diagonals, + and - zoom).
    /// </summary>
    public static class HotHeySettingManager
    {
        private static readonly object SyncRoot = new object();
        private static List<HotKeys> _hotKeys;

        /// <summary>
        /// The shortcuts changed; a hook should register them again. They are read once and don't
        /// change while the client runs, so this is never raised.
        /// </summary>
        public static event EventHandler Changed { add { } remove { } }

        /// <summary>
        /// The file the shortcuts are kept in.
        /// </summary>
        public static string SettingsFile { get; } = Path.Combine(Path.GetDirectoryName(CacheData.SettingsFile), "HotKeySetting.json");

        /// <summary>
        /// The shortcut of an action.
        /// </summary>
        public static HotKeys GetHotKeys(EHotKeySetting setting)
        {
            return HotKeyList.FirstOrDefault(k => k.HotKeySetting == setting);
        }

        /// <summary>
        /// The shortcuts that steer the PTZ camera (every action but the stop sent on key release).
        /// </summary>
        public static List<HotKeys> GetPTZControlHotKeys()
        {
            return HotKeyList.Where(k => k.HotKeySetting != EHotKeySetting.RealPTZControlStop).ToList();
        }

        private static List<HotKeys> HotKeyList
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_hotKeys == null)
                    {
                        _hotKeys = Defaults();
                        try
                        {
                            if (File.Exists(SettingsFile))
                            {
                                var saved = JsonConvert.DeserializeObject<List<HotKeys>>(File.ReadAllText(SettingsFile)) ?? new List<HotKeys>();
                                _hotKeys.RemoveAll(d => saved.Any(s => s.HotKeySetting == d.HotKeySetting));
                                _hotKeys.AddRange(saved);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Logger.Error("读取快捷键失败:" + SettingsFile, ex);
                        }
                    }
                    return _hotKeys;
                }
            }
        }

        /// <summary>
        /// The numeric-keypad shortcuts (virtual-key codes NumPad0 = 0x60 … NumPad9 = 0x69, Add
        /// 0x6B, Subtract 0x6D); the stop on release shares the key of stop.
        /// </summary>
        private static List<HotKeys> Defaults()
        {
            const int numPad0 = 0x60;
            return new List<HotKeys>
            {
                new HotKeys { HotKeySetting = EHotKeySetting.up, Key = numPad0 + 8 },
                new HotKeys { HotKeySetting = EHotKeySetting.down, Key = numPad0 + 2 },
                new HotKeys { HotKeySetting = EHotKeySetting.left, Key = numPad0 + 4 },
                new HotKeys { HotKeySetting = EHotKeySetting.right, Key = numPad0 + 6 },
                new HotKeys { HotKeySetting = EHotKeySetting.stop, Key = numPad0 + 5 },
                new HotKeys { HotKeySetting = EHotKeySetting.leftup, Key = numPad0 + 7 },
                new HotKeys { HotKeySetting = EHotKeySetting.leftdown, Key = numPad0 + 1 },
                new HotKeys { HotKeySetting = EHotKeySetting.rightup, Key = numPad0 + 9 },
                new HotKeys { HotKeySetting = EHotKeySetting.rightdwon, Key = numPad0 + 3 },
                new HotKeys { HotKeySetting = EHotKeySetting.zoomin, Key = 0x6B },
                new HotKeys { HotKeySetting = EHotKeySetting.zoomout, Key = 0x6D },
                new HotKeys { HotKeySetting = EHotKeySetting.RealPTZControlStop, Key = numPad0 + 5 }
            };
        }
    }
}
