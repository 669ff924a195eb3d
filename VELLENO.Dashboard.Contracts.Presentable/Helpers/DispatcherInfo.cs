/*
 * Pairs a WPF Dispatcher with a data-binding flag so both can be handed on as one object; both
 * fields are public and mutable.
 */
using System.Windows.Threading;

namespace VELLENO.Dashboard.Contracts.Presentable.Helpers
{
    internal class DispatcherInfo
    {
        public Dispatcher CurrentDispatcher;
        public bool WithDataBinding;

        public DispatcherInfo(Dispatcher dispatcher, bool withDataBinding)
        {
            CurrentDispatcher = dispatcher;
            WithDataBinding = withDataBinding;
        }
    }
}
