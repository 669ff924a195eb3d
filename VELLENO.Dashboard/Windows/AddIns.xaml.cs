/*
 * Settings control for add-ins: assigning SelectedAddIn replaces the hosted settings area with the
 * add-in's own settings view, or empties it for null. It also tints its background by theme and
 * hosts a supplied description panel. SaveUserChanges is empty, so saving changes nothing here.
 */
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Windows;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VELLENO.Dashboard.Windows
{
    public partial class AddIns : SettingsUC
    {
        private DashboardApp app;
        public IViewable SelectedAddIn
        {
            get
            {
                return selectedAddIn;
            }
            // ShowSettings is called on every assignment, so reselecting the same add-in rebuilds
            // its settings view.
            set
            {
                selectedAddIn = value;
                if (selectedAddIn != null)
                    AddInSettings.Child = selectedAddIn.ShowSettings();
                else
                    AddInSettings.Child = null;
            }
        }
        private IViewable selectedAddIn;
        private List<Rectangle> selRects = new List<Rectangle>();
        private bool amLoading = true;
        /// <summary>
        /// Starts as an empty delegate, so calling it needs no subscriber.
        /// </summary>
        public Action<bool> RemoveAddInEnabled = delegate { };

        public AddIns(DashboardApp app)
        {
            this.InitializeComponent();
            this.app = app;
            if (amLoading) amLoading = false;
        }
        public override void SaveUserChanges()
        {
        }

        public override void UpdateBackgroundColor(VELLENO.Dashboard.Structs.Chart.StyleSettings.TelerikTheme theme)
        {
            MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));
        }

        /// <summary>
        /// The supplied panel becomes the content of Label1_1.
        /// </summary>
        public void SetAddinDescriptionPanel(Panel panel)
        {
            Label1_1.Content = panel;
        }

    }
}
