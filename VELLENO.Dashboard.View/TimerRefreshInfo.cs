using System.Windows.Threading;

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Handed to the refresh thread: the view's dispatcher and the wait between refreshes in milliseconds.
    /// </summary>
    internal class TimerRefreshInfo
    {
        public Dispatcher CurrentDispatcher { get; private set; }
        public int RefreshMilliseconds { get; private set; }

        public TimerRefreshInfo(Dispatcher currentDispatcher, int refreshMilliseconds)
        {
            CurrentDispatcher = currentDispatcher;
            RefreshMilliseconds = refreshMilliseconds;
        }
    }
}
