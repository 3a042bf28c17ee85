// Stand-in for the camera and decoder SDK (the native XHNetSDK) that LansaLin.GB calls: the PTZ
// functions of the cameras (presets, cruise tracks and plan, guard position, AI mode) and the
// functions of the video walls (lock, plans, single cameras, status). A device is plain memory,
// keyed by camera and wall id and created on first use; every function returns 0 or an
// XHNetSdkError code.
using System.Collections.Generic;
using System.Linq;

namespace XHNetSDK
{
    /// <summary>
    /// The SDK functions, over the in-memory cameras and walls of this process.
    /// </summary>
    public static class XHNetSdk
    {
        /// <summary>
        /// The most cruise tracks a camera holds (indexes 1 to MaxTracks).
        /// </summary>
        public const int MaxTracks = 4;

        /// <summary>
        /// The most points a cruise track holds.
        /// </summary>
        public const int MaxTrackPoints = 32;

        /// <summary>
        /// The longest track name, in characters.
        /// </summary>
        public const int MaxTrackName = 32;

        /// <summary>
        /// The highest preset number.
        /// </summary>
        public const int MaxPresets = 255;

        private const int DaySeconds = 24 * 3600;
        private static readonly Dictionary<string, SdkCamera> _cameras = new Dictionary<string, SdkCamera>();
        private static readonly Dictionary<string, SdkWall> _walls = new Dictionary<string, SdkWall>();

        /// <summary>
        /// Whether the decoders of this client decode video on the GPU (1) or not (0).
        /// </summary>
        public static int GpuDecode { get; set; }

        /// <summary>
        /// Presets: command 1 stores the preset (new, or a new name), 2 deletes it, 0 and 3 move the
        /// camera to it.
        /// </summary>
        public static int Preset(string cameraId, int command, int presetNo, string name)
        {
            return OnCamera(cameraId, camera =>
            {
                if (presetNo < 1 || presetNo > MaxPresets || command < 0 || command > 3)
                {
                    return XHNetSdkError.InvalidParam;
                }
                if (command == 1)
                {
                    camera.Presets[presetNo] = name ?? "";
                    return XHNetSdkError.Ok;
                }
                if (!camera.Presets.ContainsKey(presetNo))
                {
                    return XHNetSdkError.PresetNotFound;
                }
                if (command == 2)
                {
                    camera.Presets.Remove(presetNo);
                }
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// The camera's presets by number, with their names.
        /// </summary>
        public static int GetPresets(string cameraId, out List<KeyValuePair<int, string>> presets)
        {
            List<KeyValuePair<int, string>> found = null;
            int code = OnCamera(cameraId, camera =>
            {
                found = camera.Presets.ToList();
                return XHNetSdkError.Ok;
            });
            presets = found ?? new List<KeyValuePair<int, string>>();
            return code;
        }

        /// <summary>
        /// Cruise tracks: operation 1 inserts point pointNo (a new track takes the name), 2 changes
        /// it (and the track's name when one is given), 3 deletes it, 4 deletes the track, 5 runs
        /// the track, 6 stops the running one. A point goes to an existing preset.
        /// </summary>
        public static int Cruise(string cameraId, int operation, int trackIndex, string name, int pointNo, int presetNo, int dwellTime, int speed)
        {
            return OnCamera(cameraId, camera =>
            {
                if (operation == 6)
                {
                    return XHNetSdkError.Ok;
                }
                if (trackIndex < 1 || trackIndex > MaxTracks || operation < 1 || operation > 5 || (name?.Length ?? 0) > MaxTrackName)
                {
                    return XHNetSdkError.InvalidParam;
                }
                var track = camera.Tracks.FirstOrDefault(t => t.Index == trackIndex);
                if (track == null && operation != 1)
                {
                    return XHNetSdkError.TrackNotFound;
                }
                if (operation == 4)
                {
                    camera.Tracks.Remove(track);
                    return XHNetSdkError.Ok;
                }
                int count = track?.Points.Count ?? 0;
                if (operation == 5 && count > 0)
                {
                    return XHNetSdkError.Ok;
                }
                if (operation == 5 || pointNo < 1 || pointNo > count + (operation == 1 ? 1 : 0))
                {
                    return XHNetSdkError.PointNotFound;
                }
                if (operation == 3)
                {
                    track.Points.RemoveAt(pointNo - 1);
                    return XHNetSdkError.Ok;
                }
                if (!camera.Presets.ContainsKey(presetNo))
                {
                    return XHNetSdkError.PresetNotFound;
                }
                if (operation == 1 && count >= MaxTrackPoints)
                {
                    return XHNetSdkError.TrackFull;
                }
                if (track == null)
                {
                    track = new SdkCruiseTrack { Index = trackIndex, Name = name };
                    camera.Tracks.Add(track);
                }
                var point = new SdkCruisePoint { PresetNo = presetNo, DwellTime = dwellTime, Speed = speed };
                if (operation == 1)
                {
                    track.Points.Insert(pointNo - 1, point);
                }
                else
                {
                    track.Points[pointNo - 1] = point;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    track.Name = name;
                }
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// Copies of the camera's cruise tracks, by index.
        /// </summary>
        public static int GetCruiseTracks(string cameraId, out List<SdkCruiseTrack> tracks)
        {
            List<SdkCruiseTrack> found = null;
            int code = OnCamera(cameraId, camera =>
            {
                found = camera.Tracks.OrderBy(t => t.Index).Select(t => t.Copy()).ToList();
                return XHNetSdkError.Ok;
            });
            tracks = found ?? new List<SdkCruiseTrack>();
            return code;
        }

        /// <summary>
        /// The guard position: its preset (0 when none is set), whether it is on and its wait.
        /// </summary>
        public static int GetGuard(string cameraId, out int presetNo, out bool enabled, out int waitTime)
        {
            SdkCamera found = null;
            int code = OnCamera(cameraId, camera =>
            {
                found = camera;
                return XHNetSdkError.Ok;
            });
            presetNo = found?.GuardPreset ?? 0;
            enabled = found?.GuardEnabled ?? false;
            waitTime = found?.GuardWaitTime ?? 0;
            return code;
        }

        /// <summary>
        /// Sets the guard position to an existing preset; switching it on takes a wait of 30 to
        /// 3600 seconds.
        /// </summary>
        public static int SetGuard(string cameraId, int presetNo, bool enabled, int waitTime)
        {
            return OnCamera(cameraId, camera =>
            {
                if (enabled && (waitTime < 30 || waitTime > 3600))
                {
                    return XHNetSdkError.InvalidParam;
                }
                if (!camera.Presets.ContainsKey(presetNo))
                {
                    return XHNetSdkError.PresetNotFound;
                }
                camera.GuardPreset = presetNo;
                camera.GuardEnabled = enabled;
                camera.GuardWaitTime = waitTime;
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// A copy of the camera's cruise plan.
        /// </summary>
        public static int GetCruisePlan(string cameraId, out SdkCruisePlan plan)
        {
            SdkCruisePlan found = null;
            int code = OnCamera(cameraId, camera =>
            {
                found = camera.Plan.Copy();
                return XHNetSdkError.Ok;
            });
            plan = found;
            return code;
        }

        /// <summary>
        /// Replaces the camera's cruise plan: seven days for a week plan, one for a day plan, each
        /// slice inside its day and on an existing track; the plan keeps the on/off state it is given.
        /// </summary>
        public static int SetCruisePlan(string cameraId, SdkCruisePlan plan)
        {
            return OnCamera(cameraId, camera =>
            {
                if (plan == null || plan.Days.Count != (plan.PlanType == 0 ? 7 : 1) || plan.PlanType < 0 || plan.PlanType > 1
                    || plan.Days.SelectMany(d => d).Any(s => s.StartSeconds < 0 || s.StartSeconds >= s.EndSeconds || s.EndSeconds > DaySeconds))
                {
                    return XHNetSdkError.InvalidParam;
                }
                if (plan.Days.SelectMany(d => d).Any(s => camera.Tracks.All(t => t.Index != s.TrackIndex)))
                {
                    return XHNetSdkError.TrackNotFound;
                }
                camera.Plan = plan.Copy();
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// The AI camera: command 0 gives the capture mode, 1 whether the capture is on ("1") or
        /// off ("0"), 2 switches it on, 3 off.
        /// </summary>
        public static int AiCamera(string cameraId, int command, out string result)
        {
            string text = "";
            int code = OnCamera(cameraId, camera =>
            {
                switch (command)
                {
                    case 0:
                        text = camera.AiMode;
                        break;
                    case 1:
                        text = camera.AiEnabled ? "1" : "0";
                        break;
                    case 2:
                    case 3:
                        camera.AiEnabled = command == 2;
                        break;
                    default:
                        return XHNetSdkError.InvalidParam;
                }
                return XHNetSdkError.Ok;
            });
            result = text;
            return code;
        }

        /// <summary>
        /// Locks the wall for the client; refused while another client holds it.
        /// </summary>
        public static int LockWall(string wallId, string client)
        {
            return OnWall(wallId, client, wall =>
            {
                wall.LockHolder = client;
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// Frees the wall that the client holds.
        /// </summary>
        public static int UnlockWall(string wallId, string client)
        {
            return OnWall(wallId, client, wall =>
            {
                if (wall.LockHolder == null)
                {
                    return XHNetSdkError.WallNotLocked;
                }
                wall.LockHolder = null;
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// The client that holds the wall's lock; null when it is free.
        /// </summary>
        public static string WallHolder(string wallId)
        {
            lock (_walls)
            {
                SdkWall wall;
                return wallId != null && _walls.TryGetValue(wallId, out wall) ? wall.LockHolder : null;
            }
        }

        /// <summary>
        /// Runs the plan on the wall in place of the one running (whose cameras leave the wall): the
        /// decoders play the plan's cameras on their input channels.
        /// </summary>
        public static int StartPlan(string wallId, string planId, string client, IEnumerable<SdkWallChannel> cameras)
        {
            return OnWall(wallId, client, wall =>
            {
                if (string.IsNullOrEmpty(planId))
                {
                    return XHNetSdkError.InvalidParam;
                }
                wall.PlanId = planId;
                wall.Channels.Clear();
                wall.Channels.AddRange(cameras);
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// Stops the plan running on the wall.
        /// </summary>
        public static int StopPlan(string wallId, string planId, string client)
        {
            return OnWall(wallId, client, wall =>
            {
                if (wall.PlanId == null || wall.PlanId != planId)
                {
                    return XHNetSdkError.PlanNotRunning;
                }
                wall.PlanId = null;
                wall.Channels.Clear();
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// Puts a camera alone on a decoder input channel of the running plan, in place of the one there.
        /// </summary>
        public static int StartChannel(string wallId, string planId, string decoderInChannel, string cameraId, string client)
        {
            return OnWall(wallId, client, wall =>
            {
                if (string.IsNullOrEmpty(decoderInChannel) || string.IsNullOrEmpty(cameraId))
                {
                    return XHNetSdkError.InvalidParam;
                }
                if (wall.PlanId == null || wall.PlanId != planId)
                {
                    return XHNetSdkError.PlanNotRunning;
                }
                var decoderId = wall.Channels.FirstOrDefault(c => c.DecoderInChannel == decoderInChannel)?.DecoderId;
                wall.Channels.RemoveAll(c => c.DecoderInChannel == decoderInChannel);
                wall.Channels.Add(new SdkWallChannel { DecoderInChannel = decoderInChannel, DecoderId = decoderId, CameraId = cameraId, Single = true });
                return XHNetSdkError.Ok;
            });
        }

        /// <summary>
        /// Takes the camera off the decoder input channel.
        /// </summary>
        public static int StopChannel(string wallId, string planId, string decoderInChannel, string cameraId, string client)
        {
            return OnWall(wallId, client, wall =>
            {
                int removed = wall.PlanId == planId ? wall.Channels.RemoveAll(c => c.DecoderInChannel == decoderInChannel && c.CameraId == cameraId) : 0;
                return removed > 0 ? XHNetSdkError.Ok : XHNetSdkError.ChannelNotFound;
            });
        }

        /// <summary>
        /// The plan the wall runs (null when none) and the cameras on its decoders' input channels.
        /// </summary>
        public static int GetWallStatus(string wallId, out string planId, out List<SdkWallChannel> channels)
        {
            string plan = null;
            List<SdkWallChannel> found = null;
            int code = OnWall(wallId, null, wall =>
            {
                plan = wall.PlanId;
                found = wall.Channels.Select(c => new SdkWallChannel { DecoderInChannel = c.DecoderInChannel, DecoderId = c.DecoderId, CameraId = c.CameraId, Single = c.Single }).ToList();
                return XHNetSdkError.Ok;
            }, false);
            planId = plan;
            channels = found ?? new List<SdkWallChannel>();
            return code;
        }

        /// <summary>
        /// Runs the function on the camera, under the cameras' lock; an empty id is refused.
        /// </summary>
        private static int OnCamera(string cameraId, System.Func<SdkCamera, int> function)
        {
            if (string.IsNullOrEmpty(cameraId))
            {
                return XHNetSdkError.InvalidParam;
            }
            lock (_cameras)
            {
                SdkCamera camera;
                if (!_cameras.TryGetValue(cameraId, out camera))
                {
                    _cameras[cameraId] = camera = new SdkCamera();
                }
                return function(camera);
            }
        }

        /// <summary>
        /// Runs the function on the wall, under the walls' lock; an empty id is refused, and a change
        /// while another client holds the wall.
        /// </summary>
        private static int OnWall(string wallId, string client, System.Func<SdkWall, int> function, bool change = true)
        {
            if (string.IsNullOrEmpty(wallId))
            {
                return XHNetSdkError.InvalidParam;
            }
            lock (_walls)
            {
                SdkWall wall;
                if (!_walls.TryGetValue(wallId, out wall))
                {
                    _walls[wallId] = wall = new SdkWall();
                }
                if (change && wall.LockHolder != null && wall.LockHolder != client)
                {
                    return XHNetSdkError.WallLockedByOther;
                }
                return function(wall);
            }
        }
    }
}
