namespace LansaLin.Commons.HotKey
{
    /// <summary>
    /// A keyboard shortcut: the action it triggers and its key, as a Windows virtual-key code with
    /// the modifier flags of RegisterHotKey (1 Alt, 2 Ctrl, 4 Shift, 8 Win).
    /// </summary>
    public class HotKeys
    {
        public EHotKeySetting HotKeySetting { get; set; }
        public int Key { get; set; }
        public int Modifiers { get; set; }
    }
}
