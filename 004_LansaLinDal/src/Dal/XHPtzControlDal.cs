using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using LansaLin.Entities;
using LansaLin.GB.Commons;
using Newtonsoft.Json;
using XHNetSDK;

namespace LansaLin.Dal
{
    /// <summary>
    /// The PTZ functions of a camera over the SDK: presets, cruise tracks, guard position and AI
    /// mode. Each returns 0 or the SDK's error code.
    /// </summary>
    public static class XHPtzControlDal
    {
        /// <summary>
        /// Stores, renames, deletes or goes to a preset.
        /// </summary>
        public static OutParamsPTZPreset XHPtzPreSet(Channelinfo camera, PTZSetCmd command, short presetNo, string presetName)
        {
            return new OutParamsPTZPreset
            {
                nResult = XHNetSdk.Preset(camera?.Id, (int)command, presetNo, presetName),
                sReserve1 = camera?.Id
            };
        }

        /// <summary>
        /// A cruise-track operation (1 add point, 2 change point, 3 delete point, 4 delete track,
        /// 5 run, 6 stop); the outcome also goes into result.
        /// </summary>
        public static int XHPtzSetCruise(string cameraId, uint operation, int cruiseIndex, string cruiseName, int pointIndex, int presetNo, int dwellTime, int speed, ref OutParamsPTZCruise result)
        {
            result.nResult = XHNetSdk.Cruise(cameraId, (int)operation, cruiseIndex, cruiseName, pointIndex, presetNo, dwellTime, speed);
            result.sReserve1 = cameraId;
            return result.nResult;
        }

        /// <summary>
        /// Writes up to maxCount presets into the buffer as JSON objects {"Index","Name","Reserve"}
        /// separated by spaces, and their number into count.
        /// </summary>
        public static int XHGetPresetPTZList(string cameraId, StringBuilder buffer, int maxCount, ref int count)
        {
            List<KeyValuePair<int, string>> presets;
            int code = XHNetSdk.GetPresets(cameraId, out presets);
            var taken = presets.Take(Math.Max(maxCount, 0)).ToList();
            buffer.Clear();
            buffer.Append(string.Join(" ", taken.Select(p => JsonConvert.SerializeObject(new { Index = p.Key, Name = p.Value, Reserve = "" }))));
            count = code == 0 ? taken.Count : 0;
            return code;
        }

        /// <summary>
        /// Writes up to maxCount cruise tracks into the unmanaged buffer as consecutive
        /// XH_CRUISE_TRACK structs, and their number into count.
        /// </summary>
        public static int XHGetPtzCruiseList(string cameraId, IntPtr buffer, int maxCount, ref int count)
        {
            List<SdkCruiseTrack> tracks;
            int code = XHNetSdk.GetCruiseTracks(cameraId, out tracks);
            count = 0;
            int size = Marshal.SizeOf(typeof(XH_CRUISE_TRACK));
            foreach (var track in tracks.Take(code == 0 ? Math.Max(maxCount, 0) : 0))
            {
                var points = new XH_CRUISE_POINT[XHNetSdk.MaxTrackPoints];
                for (int i = 0; i < track.Points.Count; i++)
                {
                    points[i] = new XH_CRUISE_POINT { nPresetIndex = (uint)track.Points[i].PresetNo, nSpeed = (uint)track.Points[i].Speed, nDwellTime = (uint)track.Points[i].DwellTime };
                }
                var native = new XH_CRUISE_TRACK { nCruiseIndex = (uint)track.Index, cTrackName = track.Name ?? "", nTrackPointNum = (uint)track.Points.Count, stTrackPoint = points };
                Marshal.StructureToPtr(native, new IntPtr(buffer.ToInt64() + size * count), false);
                count++;
            }
            return code;
        }

        /// <summary>
        /// Reads the camera's guard position (the camera has one, index 0).
        /// </summary>
        public static int XHPtzGetGuardPosition(Channelinfo camera, uint index, ref IVS_GUARD_POS_INFO info)
        {
            if (index != 0)
            {
                return XHNetSdkError.InvalidParam;
            }
            int presetNo, waitTime;
            bool enabled;
            int code = XHNetSdk.GetGuard(camera?.Id, out presetNo, out enabled, out waitTime);
            if (code == 0)
            {
                info.PresetIndex = (uint)presetNo;
                info.EnableGuardPosition = enabled ? (byte)1 : (byte)0;
                info.WaitTime = (uint)waitTime;
            }
            return code;
        }

        /// <summary>
        /// Sets the camera's guard position to the preset, on or off: operation 0 from the guard
        /// position dialog, 2 from the enable and disable toggles.
        /// </summary>
        public static int XHPtzSetGuardPosition(Channelinfo camera, uint operation, IVS_GUARD_POS_INFO info)
        {
            return operation == 0 || operation == 2
                ? XHNetSdk.SetGuard(camera?.Id, (int)info.PresetIndex, info.EnableGuardPosition != 0, (int)info.WaitTime)
                : XHNetSdkError.InvalidParam;
        }

        /// <summary>
        /// An AI-camera command; what the camera answers goes into result.
        /// </summary>
        public static int XHAICameraModeOperation(AICameraOperationType operation, string cameraId, ref string result)
        {
            return XHNetSdk.AiCamera(cameraId, (int)operation, out result);
        }

        /// <summary>
        /// An AI-camera command off the calling thread: the code and the answer, or the network
        /// time-out code when the camera does not answer within timeoutMs.
        /// </summary>
        public static async Task<Tuple<int, string>> XHAICameraModeOperationAsync(AICameraOperationType operation, string cameraId, int timeoutMs)
        {
            var call = Task.Run(() =>
            {
                string answer = "";
                int code = XHAICameraModeOperation(operation, cameraId, ref answer);
                return Tuple.Create(code, answer);
            });
            if (await Task.WhenAny(call, Task.Delay(timeoutMs)).ConfigureAwait(false) != call)
            {
                return Tuple.Create((int)XHErrorCode.GBE_31_NETWORK_SDK_E_ZINF_TIME_OUT, "");
            }
            return await call.ConfigureAwait(false);
        }
    }
}
