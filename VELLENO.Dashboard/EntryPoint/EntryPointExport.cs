/*
 * Entry object a host creates to open the dashboard. It makes the board read-only for the admin
 * edition, starts the board through StartUp, and forwards StartUp's closed notification to
 * ApplicationClosed.
 */
using System;
using System.Windows;

namespace VELLENO.Dashboard.EntryPoint
{
    public class EntryPointExport
    {
        /// <summary>
        /// Starts as an empty action, so it can be invoked even if the host never replaces it.
        /// </summary>
        public Action ApplicationClosed = () => { };

        public EntryPointExport(EntryPointArguments arguments)
        {
            if (arguments.Edition == Structs.Editions.Edition.ADMIN_EDITION)
                arguments.BoardIsReadonly = true;
            else
                arguments.BoardIsReadonly = false;

            try
            {
                ShowWin(arguments);
            }
            catch (Exception ex)
            {
                string msg = string.Empty;
                // Walks the exception and each inner exception, appending message, throwing method
                // and stack trace, so the box shows the whole chain.
                for (Exception a = ex; a != null; a = a.InnerException)
                {
                    msg += "\nInner:\n" + a.Message + "\n" + a.TargetSite + "\n" + a.StackTrace;
                }
         

                System.Windows.MessageBox.Show(msg);
            }
        }

        [STAThread]
        private void ShowWin(EntryPointArguments arguments)
        {
            StartUp startUp = new StartUp(arguments);
            // The host's handler is looked up when the board closes, so one set after construction runs.
            startUp.ApplicationClosed += () => ApplicationClosed();
        }
    }
}
