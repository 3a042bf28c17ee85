using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Entities;
using LansaLin.Entities.VehicleTrackModels;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerJsonModel.CarTrack;
using LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice;
using LansaLin.Tools;
using Newtonsoft.Json;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// The vehicle dictionaries (3A and traffic police servers) and the recognition of a vehicle
    /// from a picture: the picture is uploaded under an id, then its attributes are asked for by
    /// that id.
    /// </summary>
    public class VehicleTrackService
    {
        /// <summary>
        /// The dictionary kind of each list of the 3A reply. aqd, zyb and dsj are the pinyin
        /// initials of seat belt, sun visor and phone use.
        /// </summary>
        private static readonly Dictionary<string, Func<DataDictionary, Dictionary<string, string>>> DataDictionaryKinds = new Dictionary<string, Func<DataDictionary, Dictionary<string, string>>>
        {
            { VehicleInfoDictionaryKinds.LicensePlateColor, d => d.CPYS },
            { VehicleInfoDictionaryKinds.LicensePlateType, d => d.HPZL },
            { VehicleInfoDictionaryKinds.VehicleColor, d => d.CSYS },
            { VehicleInfoDictionaryKinds.VehicleType, d => d.CLLX },
            { VehicleInfoDictionaryKinds.DrivedDirection, d => d.XSFX },
            { VehicleInfoDictionaryKinds.SeatBelt, d => d.aqd },
            { VehicleInfoDictionaryKinds.SunVisor, d => d.zyb },
            { VehicleInfoDictionaryKinds.Cellphone, d => d.dsj },
            { VehicleInfoDictionaryKinds.HzVehicleType, d => d.HZCLLX },
            { VehicleInfoDictionaryKinds.HzVehicleColor, d => d.HZCSYS },
            { VehicleInfoDictionaryKinds.HzLicensePlateType, d => d.HZCPLX },
            { VehicleInfoDictionaryKinds.HzLicensePlateColor, d => d.HZCPYS },
            { VehicleInfoDictionaryKinds.TpLicensePlateColor, d => d.TPCPYS },
            { VehicleInfoDictionaryKinds.TpDrivedDirection, d => d.TPXSFX },
            { VehicleInfoDictionaryKinds.TpLicensePlateType, d => d.TPCPLX },
            { VehicleInfoDictionaryKinds.TpVehicleType, d => d.TPCLLX },
            { VehicleInfoDictionaryKinds.TpVehicleColor, d => d.TPCSYS },
        };

        /// <summary>
        /// The 3A server's vehicle dictionaries as entries of their kinds; a blank kind gives all
        /// kinds. Throws with the server's message when it refuses.
        /// </summary>
        public static List<INFODICTIONARY> GetDictionaries(string kind)
        {
            var data = Post<DataDictionary>(PririBexRequestUrl.GetDataDictionaryUri, new { kind });
            return DataDictionaryKinds
                .Where(k => string.IsNullOrEmpty(kind) || k.Key == kind)
                .SelectMany(k => (k.Value(data) ?? new Dictionary<string, string>())
                    .Select(e => new INFODICTIONARY { kind = k.Key, code = e.Key, detail = e.Value }))
                .ToList();
        }

        /// <summary>
        /// The traffic police server's dictionary entries of the given kinds (comma-separated).
        /// Throws with the server's message when its error code is not 0.
        /// </summary>
        public static List<INFODICTIONARY> GetTrafficPoliceDictionaries(string userId, string kinds)
        {
            string reply = HttpWebServerContext.HttpPostDownLoadString(new XHTrafficePoliceUrl().GetPeccancyAddressRequestUri2, JsonConvert.SerializeObject(new { userId, kind = kinds }));
            var response = JsonHelper.DeserializeJsonToObject<TPResponseModel<List<INFODICTIONARY>>>(reply, false);
            if (response == null || response.ErrorCode != 0)
            {
                throw new Exception(response?.Msg ?? "服务请求返回为空");
            }
            return response.Results ?? new List<INFODICTIONARY>();
        }

        /// <summary>
        /// Uploads a vehicle picture under its id for recognition.
        /// </summary>
        public static void SetCarImage(VehicleImge image)
        {
            Post<object>(PririBexRequestUrl.SearchVehicleByImage, new CarIdentifyImageModel { Image = Convert.ToBase64String(image.Picture ?? new byte[0]), Uuid = image.Id, TimeOut = 30 });
        }

        /// <summary>
        /// The attributes of the vehicle on the picture uploaded under the model's id; null when
        /// no vehicle is recognised.
        /// </summary>
        public static CarInfoModel GetCarInfoByImage(CjCarIdentifyModel model)
        {
            return Post<CarInfoModel>(PririBexRequestUrl.GetVehicleProgress, model);
        }

        /// <summary>
        /// Posts the request as JSON and returns the reply's data; RetCode 1 is success, anything
        /// else throws with the reply's message.
        /// </summary>
        private static T Post<T>(string url, object request)
        {
            string reply = HttpWebServerContext.HttpPostDownLoadString(url, JsonConvert.SerializeObject(request));
            var response = JsonHelper.DeserializeJsonToObject<ResponseBaseModel<T>>(reply, false);
            if (response == null || response.RetCode != 1)
            {
                throw new Exception(response?.Msg ?? "服务请求返回为空");
            }
            return response.Data;
        }
    }
}
