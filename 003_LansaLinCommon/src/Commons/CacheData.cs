using System;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LansaLin.Commons
{
    /// <summary>
    /// The client's settings that outlast a session. They are kept as a JSON object in
    /// SettingsFile, read on first use and written back whenever a setting changes; a setting that
    /// is missing from the file has its default.
    /// </summary>
    public static class CacheData
    {
        private static readonly object SyncRoot = new object();
        private static JObject _settings;

        /// <summary>
        /// The file the settings are kept in: CacheData.json in the user's LansaLin folder under the
        /// local application data.
        /// </summary>
        public static string SettingsFile { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LansaLin", "CacheData.json");

        /// <summary>
        /// Which name of a camera the trees show (a CameraViewNameEnum value).
        /// </summary>
        public static uint CameraDisplayProperty => Get<uint>(0);

        /// <summary>
        /// The number of video cells of a video check, as text.
        /// </summary>
        public static string VideoCheckClientNum => Get<string>(null);

        /// <summary>
        /// Whether the client locks itself after LockTime minutes without use.
        /// </summary>
        public static bool IsLockSystem
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// The minutes without use after which the client locks itself.
        /// </summary>
        public static int LockTime
        {
            get { return Get<int>(5); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the decoder decodes video on the GPU.
        /// </summary>
        public static bool IsGpuSpeedUp
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// The largest file that may be imported, in MB.
        /// </summary>
        public static int ImportMaxSize
        {
            get { return Get<int>(100); }
            set { Set(value); }
        }

        /// <summary>
        /// The folder recorded videos are saved to.
        /// </summary>
        public static string LocalVideoPath
        {
            get { return Get<string>(DefaultFolder("LocalVideoPath")); }
            set { Set(value); }
        }

        /// <summary>
        /// The folder snapshots are saved to.
        /// </summary>
        public static string LocalPicPath
        {
            get { return Get<string>(DefaultFolder("LocalPicPath")); }
            set { Set(value); }
        }

        /// <summary>
        /// The folder other files are saved to.
        /// </summary>
        public static string LocalFilePath
        {
            get { return Get<string>(DefaultFolder("LocalFilePath")); }
            set { Set(value); }
        }

        /// <summary>
        /// The folder of the videos uploaded to the traffic police.
        /// </summary>
        public static string TrafficeUploadVideoPath
        {
            get { return Get<string>(null); }
            set { Set(value); }
        }

        /// <summary>
        /// The folder of the pictures uploaded to the traffic police.
        /// </summary>
        public static string TrafficeUploadPicPath
        {
            get { return Get<string>(null); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether a snapshot opens in the picture editor.
        /// </summary>
        public static bool IsAutoEditBmp
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the warning about too many playing videos is kept quiet.
        /// </summary>
        public static bool DontShowOverLoad
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the picture operation window is kept closed after a snapshot.
        /// </summary>
        public static bool DontShowImageOperateWindow
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the video cells hide their toolbar.
        /// </summary>
        public static bool DontShowToolbar
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether a search stops the playing videos without asking.
        /// </summary>
        public static bool DontShowStopPlayingVideosWhenSearch
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Where the client goes after an upload.
        /// </summary>
        public static int LocationAfterUpload
        {
            get { return Get<int>(0); }
            set { Set(value); }
        }

        /// <summary>
        /// The seconds that fast play steps over.
        /// </summary>
        public static uint FastPlayTime
        {
            get { return Get<uint>(30); }
            set { Set(value); }
        }

        /// <summary>
        /// The PTZ speed.
        /// </summary>
        public static uint PtzSpeed
        {
            get { return Get<uint>(5); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether a camera picked on the map plays at once.
        /// </summary>
        public static bool AutoPlayInMap
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether a video plays in the selected cell rather than the next free one.
        /// </summary>
        public static bool PlayInSelectedCell
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// The most video cells that play at once.
        /// </summary>
        public static int MaxPlayCell
        {
            get { return Get<int>(16); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the mouse steers a PTZ camera in its cell.
        /// </summary>
        public static bool CanMousePtzControl
        {
            get { return Get<bool>(true); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the numeric keypad steers the PTZ camera.
        /// </summary>
        public static bool CanNumPadPtzControl
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the video keeps its own aspect ratio in a cell.
        /// </summary>
        public static bool IsAutoViewScale
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the video is scaled uniformly to fill a cell.
        /// </summary>
        public static bool IsUniformScale
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether a merged picture overwrites a file of the same name.
        /// </summary>
        public static bool IsMergeImageOverride
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the videos open at the last exit play again at start.
        /// </summary>
        public static bool AutoPlayLastOpenVideo
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// The number of cells of the live view at start.
        /// </summary>
        public static int RealPlayWindowDefaultCellCount
        {
            get { return Get<int>(4); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether picking a camera also focuses its node in the theme tree.
        /// </summary>
        public static bool FocusThemeNodeByCameraId
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the CPU and memory use are shown.
        /// </summary>
        public static bool ShowCpuRamInfo
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether closing a video switches to the previous view.
        /// </summary>
        public static bool SwitchViewAfterClose
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// How recorded files are named.
        /// </summary>
        public static int RecordNameRule
        {
            get { return Get<int>(0); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the map may be put on another screen.
        /// </summary>
        public static bool IsMultiScreenMap
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the screen of the map is remembered.
        /// </summary>
        public static bool IsRememberScreenMap
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the screen of the video GIS is remembered.
        /// </summary>
        public static bool IsRememberScreenVgis
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether the watermark is drawn the way older Windows need.
        /// </summary>
        public static bool isWindowXpWater
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// Whether dialogs are owned by the main window (false) or kept topmost (true).
        /// </summary>
        public static bool WinOwnerOrTop
        {
            get { return Get<bool>(false); }
            set { Set(value); }
        }

        /// <summary>
        /// The id of the folder shown first in the camera tree.
        /// </summary>
        public static string TopGroupID
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// The FTP server the video-check results are uploaded to.
        /// </summary>
        public static string VcFtpIP
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// Its port; empty for the default port.
        /// </summary>
        public static string VcFtpPort
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// Its user.
        /// </summary>
        public static string VcFtpUser
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// Its password.
        /// </summary>
        public static string VcFtpPwd
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// How the camera tree is arranged; empty for the default.
        /// </summary>
        public static string CameraTreeShowType
        {
            get { return Get<string>(""); }
            set { Set(value); }
        }

        /// <summary>
        /// A folder of that name under the application's folder.
        /// </summary>
        private static string DefaultFolder(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        private static T Get<T>(T defaultValue, [CallerMemberName] string name = null)
        {
            lock (SyncRoot)
            {
                JToken token = Settings[name];
                if (token == null || token.Type == JTokenType.Null)
                {
                    return defaultValue;
                }
                try
                {
                    return token.ToObject<T>();
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("设置项" + name + "无效:" + token, ex);
                    return defaultValue;
                }
            }
        }

        private static void Set<T>(T value, [CallerMemberName] string name = null)
        {
            lock (SyncRoot)
            {
                Settings[name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
                    File.WriteAllText(SettingsFile, Settings.ToString(Formatting.Indented));
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("保存设置失败:" + SettingsFile, ex);
                }
            }
        }

        /// <summary>
        /// The settings, read from the file on first use; none when the file is missing or can't be
        /// read.
        /// </summary>
        private static JObject Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = new JObject();
                    try
                    {
                        if (File.Exists(SettingsFile))
                        {
                            _settings = JObject.Parse(File.ReadAllText(SettingsFile));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Logger.Error("读取设置失败:" + SettingsFile, ex);
                    }
                }
                return _settings;
            }
        }
    }
}
