/*
 * Sends pan-tilt-zoom preset requests for a device: set a preset, set the guard position, list
 * presets and delete presets. Each method posts caller-built JSON to its own URL and reads the
 * reply as PririBexPtzPresetGroupJsonModel, treating a RetCode of "000" as success. None of them
 * checks the reply first, so a model that deserializes to null throws NullReferenceException at
 * the RetCode check.
 */
using System.Collections.Generic;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class PtzPresetServerContext
    {
        /// <summary>
        /// 设置指定设备的预置位
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public static bool SetPtzPreset(string strJson)
        {
            // This posts to GetCommonRequestUri, whereas the other three methods each use an
            // operation-specific URL.
            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, strJson);

            var monitorDevicePtzJsonModel = JsonHelper
                .DeserializeJsonToObject<PririBexPtzPresetGroupJsonModel>(responeData, true);

            // Any RetCode other than "000", including null, returns false.
            if (monitorDevicePtzJsonModel.RetCode != "000")
            {
                return false;
            }
            //设置数据值
            return true;
        }

        /// <summary>
        /// 设置指定设备的守望位
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public static bool SetGuardPosition(string strJson)
        {
            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SetGuardPositionRequestUri, strJson);

            var monitorDevicePtzJsonModel = JsonHelper
                .DeserializeJsonToObject<PririBexPtzPresetGroupJsonModel>
                                                    (responeData, isLowercaseFirstLetter: true);

            //设置数据值
            return monitorDevicePtzJsonModel.RetCode == "000";
        }

        /// <summary>
        /// 获取指定设备的预置位列表
        /// </summary>
        /// <param name="strJson"></param>
        /// <param name="lst"></param>
        /// <returns></returns>
        public static bool GetPtzPreset(string strJson, out List<Preset3A> lst)
        {
            //初始化
            lst = null;

            // lst stays null when the reply has no presetHasPointList. lst is filled before
            // RetCode is checked, so it can hold a list even when the method returns false; check
            // both the return value and lst.
            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPresetListRequestUri, strJson);

            var monitorDevicePtzPresetJsonModel = JsonHelper
                .DeserializeJsonToObject<PririBexPtzPresetGroupJsonModel>(responeData, isLowercaseFirstLetter: true);

            //设置数据值
            if (monitorDevicePtzPresetJsonModel.presetHasPointList != null)
            {
                // The out parameter receives the model's own list instance, not a copy.
                lst = monitorDevicePtzPresetJsonModel.presetHasPointList;
            }

            return monitorDevicePtzPresetJsonModel.RetCode == "000";
        }

        /// <summary>
        /// 删除指定设备的预置位
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public static bool DeletePtzPreset(string strJson)
        {
            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeletePresetListRequestUri, strJson);

            var monitorDevicePtzPresetJsonModel = JsonHelper
                .DeserializeJsonToObject<PririBexPtzPresetGroupJsonModel>(responeData, isLowercaseFirstLetter: true);

            //设置数据值
            return monitorDevicePtzPresetJsonModel.RetCode == "000";
        }
    }
}
