/*
 * Gives each group id a color from a fixed pool of sixteen color strings and turns that color into
 * a WPF brush. _dictGroupByColorName records the color each group holds, and _dictBrush marks each
 * pool color as free (true) or taken (false). Assigning a color takes the first free one and marks
 * it taken, and removing a group frees its color again. Once every color is taken, the whole pool
 * is marked free, so later groups reuse colors. Every public method runs its work synchronously
 * through the application dispatcher, so these methods touch the shared static dictionaries only
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using LansaLin.CommonControlLibrary.Converters;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.Common
{
    public class GroupBrushHelper
    {
        /// <summary>
        /// Maps a group id to the pool color string it holds; each id appears at most once, because
        /// every Add is guarded by ContainsKey.
        /// </summary>
        private static Dictionary<string, string> _dictGroupByColorName { get; set; } = new Dictionary<string, string>();

        private static Dictionary<string, bool> _dictBrush = new Dictionary<string, bool>()
        {
            { "#33fffeb3",true},
            { "#33bbb6d6",true},
            { "#33d5a8c7",true},
            { "#335fbca1",true},
            { "#33d06591",true},
            { "#33b7dfc7",true},
            { "#33c29c9b",true},
            { "#33ab93a9",true},
            { "#3394d2dd",true},
            { "#337aa9bd",true},
            { "#33f4c7a0",true},
            { "#339e6f53",true},
            { "#33e87980",true},
            { "#33efb0a9",true},
            { "#33fffdd2",true},
            { "#33f4a266",true}
        };

        private static StringToBrushConverter _brushConverter = new StringToBrushConverter();

        public static void InitBrush(List<String> lstGroupIds)
        {
            // Invoke blocks until the lambda has run, so the assignments exist by the time
            // InitBrush returns.
            Application.Current.Dispatcher.Invoke(new Action<List<String>>(lstGroupId =>
             {
                 if (lstGroupId == null) return;
                 foreach (string str in lstGroupId)
                 {
                     // Null or empty ids, and ids that already hold a color, are skipped, so
                     // calling InitBrush twice with the same list changes nothing.
                     if (!string.IsNullOrEmpty(str) && !_dictGroupByColorName.ContainsKey(str))
                     {
                         try
                         {
                             // Example: with sixteen groups assigned, every flag is false. The
                             // seventeenth id resets all flags to true and takes the first free
                             // color again, so it shares that color with an earlier group.
                             if (_dictBrush.All(k => k.Value == false))
                             {
                                 foreach (var c in _dictBrush.Keys.ToList())
                                 {
                                     _dictBrush[c] = true;
                                 }
                             }
                             //移除可用的颜色，防止不同组颜色相同
                             var color1 = _dictBrush.First(k => k.Value == true);
                             _dictGroupByColorName.Add(str, color1.Key);
                             _dictBrush[color1.Key] = false;
                         }
                         catch (Exception ex)
                         {
                             // A failure for one id is logged, and the loop goes on with the next
                             // id.
                             LogHelper.Logger.Error(ex);
                         }
                     }
                 }
             }), lstGroupIds);
        }

        public static void RemoveBrush(string gId)
        {
            Application.Current.Dispatcher.Invoke(new Action<string>(groupId =>
                {
                    if (!string.IsNullOrEmpty(groupId) && _dictGroupByColorName.ContainsKey(groupId))
                    {
                        var colorName = _dictGroupByColorName[groupId];
                        _dictGroupByColorName.Remove(groupId);
                        if (_dictBrush.ContainsKey(colorName))
                        {
                            _dictBrush[colorName] = true;
                        }
                    }
                }), gId);
        }

        public static Brush GetBrushByGroup(string gId)
        {
            return (Brush)Application.Current.Dispatcher.Invoke(new Func<string, Brush>(groupId =>
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(groupId))
                        {
                            // This is the same assignment as in InitBrush, so an id that was never
                            // initialised gets a color on its first lookup instead of failing.
                            if (!_dictGroupByColorName.ContainsKey(groupId))
                            {
                                if (_dictBrush.All(k => k.Value == false))
                                {
                                    foreach (var c in _dictBrush.Keys.ToList())
                                    {
                                        _dictBrush[c] = true;
                                    }
                                }
                                var color1 = _dictBrush.First(k => k.Value == true);
                                _dictGroupByColorName.Add(groupId, color1.Key);
                                _dictBrush[color1.Key] = false;
                            }

                            if (_dictGroupByColorName.ContainsKey(groupId))
                            {
                                return (Brush)_brushConverter.Convert(_dictGroupByColorName[groupId], typeof(Brush), null, null);
                            }
                        }
                        // Null or empty ids get the default brush and are not stored.
                        return GetDefaultBrush();
                    }
                    catch (Exception ex)
                    {
                        // Assignment or conversion errors are logged and reach the caller as the
                        // default brush rather than as an exception.
                        LogHelper.Logger.Error("ConverToBrush 方法:" + ex);
                        return GetDefaultBrush();
                    }

                }), gId);
        }

        public static Brush GetDefaultBrush()
        {
            // When this is called from inside another dispatcher lambda, Invoke on the UI thread
            // runs the code directly instead of queuing it.
            return Application.Current.Dispatcher.Invoke(new Func<Brush>(() =>
            {
                return (Brush)_brushConverter.Convert("#EAEBED", typeof(Brush), null, null);
            }));
        }

        public static void ClearAllBrush()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Both steps are needed: clearing only the ids would leave their colors marked
                    // taken until the pool ran out and reset.
                    _dictGroupByColorName.Clear();
                    var strArray = (from c in _dictBrush
                                    where c.Value == false
                                    select c.Key).ToArray();
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        _dictBrush[strArray[i]] = true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("ClearAllBrush 方法:" + ex.Message);
                }
            }));
        }
    }

}
