/*
 * Packs the sender and property name into a NotifyArgs, then either queues NotifyChanged on the
 * thread pool or raises PropertyChanged inline. Both paths build a fresh PropertyChangedEventArgs
 * and catch any exception a handler throws.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// 参数通知基类
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChang(string info, bool async = true)
        {
            if (PropertyChanged != null)
            {
                NotifyArgs item = new NotifyArgs(this, info);//参数通知
                try
                {
                    // On the async path this method returns before any handler runs. Handlers then
                    // run on a pool thread, so queued notices may arrive out of order.
                    if (async)
                        ThreadPool.QueueUserWorkItem(NotifyChanged, item);
                    else

                    {
                        PropertyChangedEventArgs args = new PropertyChangedEventArgs(item.PropertyName);
                        PropertyChanged(item.Sender, args);
                        args = null;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Param must be a NotifyArgs. A failed cast is caught together with handler exceptions.
        /// PropertyChanged is checked again here because subscribers may detach before the queued
        /// item runs.
        /// </summary>
        protected void NotifyChanged(object Param)
        {
            try
            {
                if (PropertyChanged != null)
                {
                    NotifyArgs item = (NotifyArgs)Param;
                    PropertyChangedEventArgs args = new PropertyChangedEventArgs(item.PropertyName);
                    PropertyChanged(item.Sender, args);
                    args = null;
                }                   
            }
            catch(Exception ep)
            {
                string info = ep.Message;
            }
        }
        
        /// <summary>
        /// QueueUserWorkItem passes a single state object, so this class carries both the sender
        /// and the name across the thread hop.
        /// </summary>
        private class NotifyArgs : EventArgs
        {
            /// <summary>
            /// 参数发布者
            /// </summary>
            public object Sender;
            /// <summary>
            /// 参数名
            /// </summary>
            public string PropertyName;
            /// <summary>
            /// 构造参数
            /// </summary>
            /// <param name="sender">发布者</param>
            /// <param name="name">名称</param>
            public NotifyArgs(object sender, string name)
            {
                Sender = sender;
                PropertyName = name;
            }
        }
        
        protected NotifyPropertyChanged()
        {
        }

    }
}
