/*
 * Starts the dashboard: it installs a dispatcher-wide exception logger, loads translations, shows
 * a splash screen, then builds and shows the Board window. Splash progress is set from a
 * thread-pool delegate. That delegate's completion callback marshals back to the splash window's
 * dispatcher to create the Board, attach it to an optional native owner window, show it and close
 * the splash. Closing the Board raises ApplicationClosed.
 */
namespace VELLENO.Dashboard.EntryPoint
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;

    using Dashboard;
    using VELLENO.SelvoTix.MLS;
    using Windows;
    using Structs.Localization;
    using Localization;

    internal class StartUp
    {
        #region Properties

        private Board board;

        private Process ownerProc;

        private DispatcherTimer ownerProcessTimer;

        private TranslationSupport ts;

        private DashboardSection section;

        private StructsSection secStructs;

        #endregion

        #region Methods

        /// <summary>
        /// Win32 IsWindow returns true when the handle identifies an existing window; it is used to
        /// check the owner handle before that handle is assigned.
        /// </summary>
        [DllImport("user32")]
        public static extern bool IsWindow(IntPtr hWnd);
        #endregion

        /// <summary>
        /// Starts as an empty delegate so that FireApplicationClosed can invoke it when nothing has
        /// subscribed.
        /// </summary>
        public Action ApplicationClosed = () => { };

        public StartUp(EntryPointArguments arguments)
        {
            this.StartBoard(arguments);
        }

        [STAThread]
        private void StartBoard(EntryPointArguments arguments)
        {
            // Registered first, so exceptions raised on this thread's dispatcher during the rest
            // of startup are logged and marked handled.
            Dispatcher.CurrentDispatcher.UnhandledException += this.Application_DispatcherUnhandledException;

            // Must run before the splash screen is created, because the splash and every later
            // step read ts and section.
            this.InitializeTranslation(arguments);

            var startWindow = new StartupScreen(this.ts, this.section);
            startWindow.Show();

            // This runs on a thread-pool thread through BeginInvoke, so the SetInfo call with its
            // text and the value 10 is marshalled onto the splash window's dispatcher.
            Action a = () =>
            {
                try
                {
                    startWindow.Dispatcher.Invoke(DispatcherPriority.Normal,
                                                  (Action)(() => startWindow.SetInfo(
                                                                                     this.ts.Get(this.section.SectionName, this.section.Keys.EntryPoint.Initialising), 10)));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this.ts.Get(this.section.SectionName, this.section.Keys.EntryPoint.InitialisingError) + "  " + ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            // The callback runs on the pool thread after a has finished, so Board creation is sent
            // back to the UI dispatcher. Invoke blocks until that work is done, so the splash
            // closes only after the Board is shown.
            a.BeginInvoke(result =>
            {
                startWindow.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)
                (() =>
                {
                    this.board = new Board(startWindow, arguments, this.ts, this.section, this.secStructs);
                    this.board.Closed += this.FireApplicationClosed;

                    // An owner handle of 0 means no owner. A nonzero handle is used only if it
                    // still names a window, and it is set before Show.
                    if (arguments.OwnerHandle != 0)
                    {
                        if (IsWindow((IntPtr)arguments.OwnerHandle))
                        {
                            WindowInteropHelper helper = new WindowInteropHelper(this.board);
                            helper.Owner = (IntPtr)(arguments.OwnerHandle);
                        }
                    }

                    this.board.Show();
                }));

                startWindow.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => startWindow.Close()));
            }, 
            null);
        }

        private void FireApplicationClosed(object sender, EventArgs e)
        {
            this.ApplicationClosed();
        }

        /// <summary>
        /// Appends a report of the exception to log.txt, with the path resolved against the current
        /// working directory.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs args)
        {
            // Any failure while writing the log is swallowed, and the exception is still marked
            // handled.
            try
            {
                if (args.Exception != null)
                {
                    var ex = args.Exception;

                    const string filepath = "log.txt";

                    if (File.Exists(filepath))
                    {
                        // A log that has grown past 2,000,000 bytes is deleted, so AppendText
                        // below starts a new file.
                        if (new FileInfo(filepath).Length > 2000000L)
                            File.Delete(filepath);
                    }

                    StreamWriter log = File.AppendText(filepath);

                    log.WriteLine("DispatcherUnhandledException gefangen: " + DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToLongTimeString());
                    log.WriteLine();
                    log.WriteLine(ex.Message);
                    log.WriteLine();
                    log.WriteLine(ex.StackTrace);
                    log.WriteLine();
                    log.WriteLine(ex.TargetSite);

                    if (ex.InnerException != null)
                    {
                        log.WriteLine();
                        log.WriteLine(ex.InnerException.Message);
                    }

                    log.WriteLine("___________________________________________________________________________________________________________________________");
                    log.Flush();
                    log.Close();
                }
            }
            catch
            {
                // ignored
            }

            args.Handled = true;  // No program crash yeah! :) 
        }

        private void InitializeTranslation(EntryPointArguments arguments)
        {
            // Any exception is swallowed, so fields assigned before the failure keep their values
            // and the rest stay null. The culture check below upper-cases the string, so "de-de"
            // and "de_DE" both match.
            try
            {
                this.ts = new TranslationSupport(new TranslationSupportArguments(
                    arguments.DataSource, 
                    arguments.User, 
                    arguments.Password,
                    arguments.CultureString), true);

                // Each of the three sections follows the same order: its defaults are filled under
                // its name, then the section is read.
                this.section = new DashboardSection(this.ts.culture);
                this.ts.FillWithDefaults(this.section.SectionName, this.section.GetDefaults());
                this.ts.ReadSection(this.section.SectionName);

                PresentableSection presSection = new PresentableSection(this.ts.culture);
                this.ts.FillWithDefaults(presSection.SectionName, presSection.GetDefaults());
                this.ts.ReadSection(presSection.SectionName);

                this.secStructs = new StructsSection(this.ts.culture);
                this.ts.FillWithDefaults(this.secStructs.SectionName, this.secStructs.GetDefaults());
                this.ts.ReadSection(this.secStructs.SectionName);

                // Setzt für deutsche Lokalisierung den eigenen Telerik-Lokalisierungsmanager
                if (arguments.CultureString.ToUpper() == "DE_DE" || arguments.CultureString.ToUpper() == "DE-DE")
                    if(this.ts.CustomTelerikLocalizationManager != null)
                        Telerik.Windows.Controls.LocalizationManager.Manager = this.ts.CustomTelerikLocalizationManager;
            }
            catch (Exception)
            {
            }
        }
    }
}
