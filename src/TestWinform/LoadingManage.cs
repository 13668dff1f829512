/*
 * Shows a modal WaitForm and protects it with a timeout that closes it automatically. Show makes a
 * new cancellation source and starts a background delay that posts a close to the form when it
 * expires, then blocks in ShowDialog. Close posts the same close, cancels the delay, waits for the
 * task and disposes the source. All state lives in static fields, so a second Show replaces the
 * form, task and source held for the first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using UtilityTool;
using System.Threading;

namespace TestWinform
{
    public static class LoadingManage
    {
        private static WaitForm _loading;
        private static Task _task;
        private static CancellationTokenSource _cts;
        private const int DefaultTimeoutSeconds = 45; // 默认45秒超时

        /// <summary>
        /// 显示带超时的加载窗口
        /// </summary>
        /// <param name="message"></param>
        /// <param name="timeoutSeconds"></param>
        public static async void Show(string message = "Loading...", int? timeoutSeconds = null)
        {
            _cts = new CancellationTokenSource();
            // A null timeout becomes 45 seconds; Show("x", 10) closes the form after 10 seconds
            // unless Close runs first.
            int timeout = timeoutSeconds ?? DefaultTimeoutSeconds;

            _loading = new WaitForm();
            _loading.Message = message;

            // 启动超时监控任务
            _task = Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(timeout), _cts.Token);
                    if (_loading != null && !_loading.IsDisposed)
                    {
                        // The delay runs on a pool thread, so the close is posted to the form's UI
                        // thread with BeginInvoke and not called directly.
                        _loading.BeginInvoke(new Action(() => _loading.CloseWaitForm()));
                    }
                }
                catch (OperationCanceledException)
                {
                    // 正常取消，不处理
                }
                catch (Exception)
                {
                    // 忽略其他异常
                }
            }, _cts.Token);

            _loading.ShowDialog(); // 阻塞但有超时保护

            // 加载窗口关闭后取消超时任务
            _cts?.Cancel();
        }

        /// <summary>
        /// 关闭加载窗口
        /// </summary>
        public static void Close()
        {
            try
            {
                if (_loading != null && !_loading.IsDisposed)
                {
                    _loading.BeginInvoke(new Action(() => _loading.CloseWaitForm()));
                }
                _cts?.Cancel();

                // 等待超时任务结束
                if (_task != null)
                {
                    try
                    {
                        // Cancelling during the delay is caught inside the task, so Wait normally
                        // returns quietly. If the task was cancelled before it started, Wait
                        // throws AggregateException, which is caught here.
                        _task.Wait();
                    }
                    catch (AggregateException)
                    {
                        // 忽略任务中的取消异常
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _cts?.Dispose();
                // Setting the field to null turns the _cts?.Cancel after ShowDialog into a no-op
                // once Close has disposed the source.
                _cts = null;
            }
        }

        /// <summary>
        /// 更新加载消息（不重置超时）
        /// </summary>
        /// <param name="message"></param>
        public static void SetMessage(string message)
        {
            // A call with no window, or one already closed and disposed, is ignored.
            if (_loading == null || _loading.IsDisposed) return;
            _loading.Message = message;
        }
    }
}
