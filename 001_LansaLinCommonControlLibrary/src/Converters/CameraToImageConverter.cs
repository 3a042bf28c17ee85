/*
 * Chooses a tree-node icon from up to three bound values: a CameraEnum kind, an int channel count
 * and a bool state. It maps these to a resource key and then looks up the BitmapImage under that
 * key in a ResourceDictionary loaded from TreeViewItemStyle.xaml. The key starts as the group
 * icon. Any exception while reading the values still returns the icon for whatever key had been
 * reached. Each converter instance holds its own dictionary.
 */
using LansaLin.Commons;
using System;
using System.Globalization;
using System.Windows;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LansaLin.CommonControlLibrary.Converters
{
    /// <summary>
    /// 设备图标转换器
    /// 1.0
    /// 2023.02.23
    /// </summary>
    public class CameraToImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] must be castable to CameraEnum. values[1] is used only when it is an int and
        /// values[2] only when it is a bool; otherwise num stays 1 and state stays false.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // 当 values 中包含未设置的值时，返回空
            if (values.Any(x => x == DependencyProperty.UnsetValue))
            {
                // Any unset value during binding produces null, so no icon is drawn.
                return null;
            }

            // 默认返回分组图标
            string resKey = "CameraGroupImageSource";

            // 通道数
            int num = 1;
            // 在线状态
            bool state = false;
            CameraEnum cameraKey = CameraEnum.分组;
            try
            {
                // An unboxing cast: a null or another boxed type throws here, and the catch still
                // returns the group icon.
                cameraKey = (CameraEnum)values[0];
                if (values.Length > 1)
                {
                    if (values[1] is int)
                    {
                        // A second value of another type, such as a long or a string, is ignored
                        // and the icon is picked as for one channel.
                        num = (int)values[1];
                    }

                    if (values.Length > 2 && values[2] is bool)
                    {
                        state = (bool)values[2];
                    }
                }

                // Kinds not listed in the switch keep the default group key.
                switch (cameraKey)
                {
                    // 判断分组是否是轮巡组
                    case CameraEnum.分组:
                        // 轮巡组并且正在播放
                        if (state)
                        {
                            // A plain group in the true state uses the same playing icon as a
                            // patrol group; otherwise it keeps the group icon.
                            resKey = "PatrolGroupImagesZuPlay";
                        }
                        break;

                    // 轮巡组
                    case CameraEnum.轮巡组:
                        if (state)
                        {
                            resKey = "PatrolGroupImagesZuPlay";
                        }
                        else
                        {
                            resKey = "PatrolGroupImagesLunxunzu";
                        }
                        break;

                    case CameraEnum.矩阵屏幕:
                        // The matrix kinds and the two place kinds further down get fixed keys
                        // that ignore state and count.
                        resKey = "MatrixScreen";
                        break;

                    // 矩阵预案分组
                    case CameraEnum.矩阵预案分组:
                        resKey = "MatrixPlanGroup";
                        break;

                    // 矩阵预案
                    case CameraEnum.矩阵预案:
                        resKey = "MatrixPlan";
                        break;

                    // 1+1球机
                    case CameraEnum.球机:
                        // For this kind, exactly 1 picks the One icons; any other count, including
                        // 0 or 4, picks the Two icons. For example, num 2 with state false gives
                        // BallTwoUselessImageSource.
                        if (1 == num)
                        {
                            if (state)
                            {
                                resKey = "BallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BallOneUselessImageSource";
                            }
                        }
                        else
                        {
                            if (state)
                            {
                                resKey = "BallTwoPlayingImageSource";
                            }
                            else
                            {
                                resKey = "BallTwoUselessImageSource";
                            }
                        }

                        break;

                    // 第三方1+1球机
                    case CameraEnum.非向恒球机:
                        // Third-party and network kinds share the playing icons of their own-brand
                        // kind when state is true. When false they ignore the count and use one
                        // fixed offline key. For example, num 2 and true gives
                        // BallTwoPlayingImageSource, while false gives BallCameraNotXHImageSource.
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "BallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BallTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "BallCameraNotXHImageSource";
                        }
                        break;

                    // 1+1 网络球机
                    case CameraEnum.网络球机:
                        // Network ball cameras differ from the third-party case only in their
                        // false-state key, BallNotOnlineImageSource.
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "BallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BallTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "BallNotOnlineImageSource";
                        }

                        break;

                    // 1+1枪机
                    case CameraEnum.枪机:
                        // Box cameras follow the same count-first rule as ball cameras, with the
                        // BoxCamera keys.
                        if (1 == num)
                        {
                            if (state)
                            {
                                resKey = "BoxCameraOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BoxCameraOneUselessImageSource";
                            }
                        }
                        else
                        {
                            if (state)
                            {
                                resKey = "BoxCameraTwoPlayingImageSource";
                            }
                            else
                            {
                                resKey = "BoxCameraTwoUselessImageSource";
                            }
                        }
                        break;

                    // 第三方1+1枪机
                    case CameraEnum.非向恒枪机:
                        // The third-party box camera applies the state-first rule, and its
                        // false-state key is BoxCameraNotXHImageSource.
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "BoxCameraOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BoxCameraTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "BoxCameraNotXHImageSource";
                        }

                        break;

                    // 网络枪机
                    case CameraEnum.网络枪机:
                        // The network box camera uses BoxNotOnlineImageSource for the false state.
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "BoxCameraOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "BoxCameraTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "BoxNotOnlineImageSource";
                        }
                        break;

                    // 1+1半球
                    case CameraEnum.半球:
                        // 1+1半球
                        if (1 == num)
                        {
                            if (state)
                            {
                                // Half-ball kinds repeat the same three patterns with the HalfBall
                                // keys.
                                resKey = "HalfBallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "HalfBallOneUselessImageSource";
                            }
                        }
                        else
                        {
                            if (state)
                            {
                                resKey = "HalfBallTwoPlayingImageSource";
                            }
                            else
                            {
                                resKey = "HalfBallTwoUselessImageSource";
                            }
                        }
                        break;

                    // 第三方1+1半球
                    case CameraEnum.非向恒半球:
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "HalfBallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "HalfBallTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "HalfBallCameraNotXHImageSource";
                        }

                        break;

                    // 网络半球
                    case CameraEnum.网络半球:
                        if (state)
                        {
                            if (1 == num)
                            {
                                resKey = "HalfBallOnePlayingImageSource";
                            }
                            else
                            {
                                resKey = "HalfBallTwoPlayingImageSource";
                            }
                        }
                        else
                        {
                            resKey = "HalfBallNotOnlineImageSource";
                        }

                        break;

                    // 出租屋管理
                    case CameraEnum.出租屋管理:
                        // Rental and Mosque use fixed keys whatever the state and count are.
                        resKey = "Rental";
                        break;
                    // 清真寺
                    case CameraEnum.清真寺:
                        resKey = "Mosque";
                        break;
                }
            }
            catch (Exception)
            {
                // Returns the icon for whatever key was set before the failure; this is usually
                // the group key, since the casts run before the switch.
                return GetImage(resKey);
            }

            return GetImage(resKey);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The icon conversion is one-way; converting back always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="resKey"> 图片资源名称 </param>
        /// <returns> 返回图片 </returns>
        private ImageSource GetImage(string resKey)
        {
            // A missing key gives null from the dictionary indexer, and casting null yields a null
            // image. A resource of another type makes the cast throw, and that exception leaves
            // Convert.
            try
            {
                return (BitmapImage)_resDictionry[resKey];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Setting Source loads the XAML when the converter is constructed, so each converter
        /// instance loads and keeps its own copy of the dictionary.
        /// </summary>
        private ResourceDictionary _resDictionry = new ResourceDictionary()
        {
            Source = new Uri("/LansaLin.CommonControlLibrary;component/Styles/TreeViewItemStyle.xaml", UriKind.Relative)
        };
    }
}
