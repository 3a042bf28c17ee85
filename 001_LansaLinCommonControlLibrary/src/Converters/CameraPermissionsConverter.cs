/*
 * Turns a permission enum, passed as the ConverterParameter, into Visibility or bool; the bound
 * value itself is never read. Most cases look for a matching OperateCode in the operate list of
 * the VideoSurveillance_260 module, built as "<first enum int>-<second enum int>". The heat-map
 * and sub-area cases instead ask FunctionalAuthorityDal whether a whole module is permitted. The
 * target type decides which of the two outcomes is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows;

using LansaLin.Commons;
using LansaLin.Entities.Enum;
using LansaLin.Entities.Entities;
using LansaLin.Dal;

namespace LansaLin.CommonControlLibrary.Converters
{
    public class CameraPermissionsConverter : IValueConverter
    {
        /// <summary>
        /// 视频侦控权限
        /// </summary>
        private List<Operate> _videoSurveillanceOperate { get; set; }
        /// <summary>
        /// 视频侦控权限
        /// </summary>
        public List<Operate> VideoSurveillanceOperate
        {
            get
            {
                // The list is loaded on first read and then reused by this converter instance. If
                // the load returns null, the next read tries again.
                if (_videoSurveillanceOperate == null)
                {
                    _videoSurveillanceOperate = FunctionalAuthorityDal.GetModuleOperates(ModulePluginType.VideoSurveillance_260);
                }
                return _videoSurveillanceOperate;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Both outcomes start as denied, Collapsed and false. Only a matching case flips
                // them, so a parameter of another type or an unlisted enum member stays denied.
                Visibility result = Visibility.Collapsed;
                bool returnFalg = false;
                if (parameter is EquipmentPermissions)
                {
                    switch ((EquipmentPermissions)parameter)
                    {
                        case EquipmentPermissions.球机_下载_229:
                        case EquipmentPermissions.枪机_下载_229:
                        case EquipmentPermissions.抓拍机_下载_229:
                        case EquipmentPermissions.热成像球机_下载_229:
                            // The parameter's int value comes first and the int of
                            // MobileOperationPermissions.下载_229 second. If they were A and B, an
                            // operate with code "A-B" would grant access.
                            var tempOperate2 = VideoSurveillanceOperate.Where(s => s.OperateCode == ((int)parameter).ToString() + "-" + ((int)MobileOperationPermissions.下载_229).ToString());
                            // Where never returns null, so the Count() > 0 check is what decides.
                            if (tempOperate2 != null && tempOperate2.Count() > 0)
                            {
                                result = Visibility.Visible;
                                returnFalg = true;
                            }
                            break;
                        case EquipmentPermissions.热力图:
                            // This case does not use the operate list; it grants access when
                            // function access to PeopleHeatMap_300 is present.
                            if (FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.PeopleHeatMap_300))
                            {
                                result = Visibility.Visible;
                                returnFalg = true;
                            }
                            break;
                        case EquipmentPermissions.编辑非相关性设备子区域_245:
                            if (FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.MapConfig_27))
                            {
                                result = Visibility.Visible;
                                returnFalg = true;
                            }
                            break;
                    }
                }
                else if (parameter is MobileOperationPermissions)
                {
                    switch ((MobileOperationPermissions)parameter)
                    {
                        case MobileOperationPermissions.球机:
                        case MobileOperationPermissions.枪机:
                        case MobileOperationPermissions.抓拍机:
                        case MobileOperationPermissions.热成像球机:
                        case MobileOperationPermissions.人脸隐私抓拍机:
                        case MobileOperationPermissions.警务通抓拍机:
                            // Here the order of the parts is reversed. The fixed prefix is
                            // EquipmentPermissions.枪机_实时查看_223 and the parameter's int is the
                            // suffix, so all six listed device kinds are checked against that one
                            // prefix.
                            var tempOperate = VideoSurveillanceOperate.Where(s => s.OperateCode == ((int)EquipmentPermissions.枪机_实时查看_223).ToString() + "-" + ((int)parameter).ToString());
                            if (tempOperate != null && tempOperate.Count() > 0)
                            {
                                result = Visibility.Visible;
                                returnFalg = true;
                            }
                            break;
                    }
                }
                else if (parameter is EquipmentOperationPermissions)
                {
                    switch ((EquipmentOperationPermissions)parameter)
                    {
                        case EquipmentOperationPermissions.球机_删除_223:
                            // The same pattern with the fixed prefix
                            // EquipmentPermissions.球机_下载_229 and the operation parameter as the
                            // suffix.
                            var tempOperate2 = VideoSurveillanceOperate.Where(s => s.OperateCode == ((int)EquipmentPermissions.球机_下载_229).ToString() + "-" + ((int)parameter).ToString());
                            if (tempOperate2 != null && tempOperate2.Count() > 0)
                            {
                                result = Visibility.Visible;
                                returnFalg = true;
                            }
                            break;
                    }
                }
                // A Visibility target gets the Visibility result and a bool target such as
                // IsEnabled gets the flag. Any other target type gets null.
                if (targetType == result.GetType())
                {
                    return result;
                }
                if (targetType == returnFalg.GetType())
                {
                    return returnFalg;
                }
                return null;
            }
            catch (Exception ex)
            {
                // The error path returns false whatever the target type is, so a Visibility target
                // receives a bool here.
                LogHelper.ErrorLog("error", ex);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and returns an empty string.
            return "";
        }
    }
}
