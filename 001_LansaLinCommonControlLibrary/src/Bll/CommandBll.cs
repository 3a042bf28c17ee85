/*
 * Sends a heartbeat to the message processing center through a delegate held in a static field,
 * waits at most ten seconds for its answer, and always signals EventHeartbeat when it finishes so
 * that a thread blocked on that event can continue.
 */
using System;
using System.Collections.Generic;
using LansaLin.Commons;
using System.Configuration;
using System.Threading;

namespace LansaLin.CommonControlLibrary.Bll
{
    public class CommandBll
    {
        private static object _processCenterLock = new object();
        private static bool _isProcessing = false;

        private Func<Dictionary<string, string>,string, object> _RegisterAction;
        private static Func<bool?> _heartbeatFunc;

        /// <summary>
        /// 心跳包当前方法线程的等待事件
        /// </summary>
        public static ManualResetEvent EventHeartbeat { get; set; }

        /// <summary>
        /// 心跳包的地址
        /// </summary>           
        private static string _heartbeatUrl = string.Format("{0}/{1}", ConfigurationManager.AppSettings["Ope_SocketApi"], "Share/HeartbeatTimer");

        /// <summary>
        /// 向消息处理中心发送心跳包
        /// </summary>
        /// <returns></returns>
        public static bool? Heartbeat()
        {
            // Null means there was no answer: no delegate was set, the wait timed out, or an
            // exception was logged.
            bool? result = null;
            try
            {
                if (_heartbeatFunc == null) return result;
                var asyncResult = _heartbeatFunc.BeginInvoke(null, null);
                var timeSpan = 1800;
                // The floor raises the 1800 ms value, so the effective wait is 10000 ms.
                if (timeSpan < 10000)
                    timeSpan = 10000;//最小10秒

                if (asyncResult.AsyncWaitHandle.WaitOne(timeSpan))
                    result = _heartbeatFunc.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("CommandBll-Heartbeat", ex);
            }
            finally
            {
                // Runs on every exit path, including the early return when no delegate is set.
                if (EventHeartbeat != null)
                    EventHeartbeat.Set(); //当前线程的阻塞继续
            }
            return result;
        }
    }
}
