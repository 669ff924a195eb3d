/*
 * Places a configuration button as an adorner over a docking control and tracks the mouse against
 * it. ApplyConfigButtonSettings sets the button position and decides whether it is shown. Each
 * show/hide pass clears the control's adorners before re-adding the button. Mouse distance sets
 * the button's opacity, and a click counts only when both press and release fall inside the
 * button.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Collections.Generic;
using VELLENO.Dashboard.Structs.Settings;

using stn = VELLENO.Dashboard.Structs.Settings.SettingNames;

namespace VELLENO.Dashboard.Adorner
{
	internal class ConfigButtonHandler
	{
		private UIElement dashboardDockManager;
		private Dictionary<string, string> configButtonSettings;
		private AdornerButtonParams adornerButtonParams = new AdornerButtonParams();
		private int titleBarHeight = 0;

		public Dictionary<DashboardSettings, string> settingNames = stn.GetDashboardSettingNames();


		public ConfigButtonHandler(Telerik.Windows.Controls.RadDocking dashboardDockManager,
			ImageBrush brush)
		{
			this.dashboardDockManager = dashboardDockManager;
			adornerButtonParams.AdornerImageSize = new Point(82, 48);
			adornerButtonParams.ButtonAdorner = new ButtonAdorner(this.dashboardDockManager,
				brush, 0.2, adornerButtonParams.AdornerImageSize, adornerButtonParams.AdornerButtonYOffset);
		}

		public void AdornBoard()
		{
			ShowHideConfigButton();
		}

		public void ApplyConfigButtonSettings(Dictionary<string, string> settings
			, int titleBarHeight)
		{
			this.configButtonSettings = settings;
			this.titleBarHeight = titleBarHeight;
			// Throws if the position setting is missing or is not a ConfigButtonPosition name.
			this.adornerButtonParams.ButtonAdorner.ConfigButtonPosition = (ConfigButtonPosition)System.Enum.Parse(typeof(ConfigButtonPosition), configButtonSettings[settingNames[DashboardSettings.ConfigButtonPosition]]);
			ShowHideConfigButton();
		}

		public void ApplyConfigButtonYOffset(int titleBarHeight)
		{
			this.titleBarHeight = titleBarHeight;
			ShowHideConfigButton();
		}

		/* Shows/hides adorner button based on config settings. */
		private void ShowHideConfigButton()
		{
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(dashboardDockManager as Visual);
			if (adornerLayer != null)
			{
				// Removing every adorner first keeps repeated calls from adding the button twice.
				System.Windows.Documents.Adorner[] adorners = adornerLayer.GetAdorners(dashboardDockManager);
				if (adorners != null)
				{
					foreach (System.Windows.Documents.Adorner adorner in adorners)
					{
						adornerLayer.Remove(adorner);
					}
				}

				// Reads configButtonSettings, so ApplyConfigButtonSettings must run before
				// AdornBoard or ApplyConfigButtonYOffset reach here; "true" matches in any letter
				// case.
				if (configButtonSettings[settingNames[DashboardSettings.ConfigButtonActive]].ToUpper() == "true".ToUpper())
					AdornerLayer.GetAdornerLayer(dashboardDockManager as Visual).Add(adornerButtonParams.ButtonAdorner);
			}
		}

		/* Adjusts adorners's color (opacity) depending on mouse's position. */
		public void UpdateAdornerOpacity(Point point)
		{
			double distance = CalculateDistanceToAdornerButton(point);
			// Turns distance into opacity from 0 to 1: 150 units away gives (600-150)/600 = 0.75,
			// on the button gives 1, and 600 or more gives 0.
			distance = distance > 600 ? 0 : 600 - distance;

			if (adornerButtonParams.ButtonAdorner != null)
				adornerButtonParams.ButtonAdorner.SetButtonOpacity(distance / 600);
		}

		public bool IsAdornerButtonClicked(Point point)
		{
			// True only when this point and the preceding left-button press were both inside the
			// button.
			return IsPointInsideAdornerButton(point) ? adornerButtonParams.LastMouseLeftButtonDownInsideAdornerButton : false;
		}

		public void SetLastWindow_MouseLeftButtonDownState(Point point)
		{
			adornerButtonParams.LastMouseLeftButtonDownInsideAdornerButton = IsPointInsideAdornerButton(point);
		}

		/* Returns true if the point {point} is inside the adorner. Otherwise false. */
		private bool IsPointInsideAdornerButton(Point point)
		{
			// Point is a struct, so subtracting the title bar height changes only this local copy.
			Point p = new Point(point.X, point.Y -= titleBarHeight);
			return CalculateDistanceToAdornerButton(p) == 0;
		}

		private double GetAdornerButtonYOffset()
		{
			return adornerButtonParams.AdornerButtonYOffset + titleBarHeight;
		}

		/* Returns a distance between the point {p} and the Adorner Button. 
		 * If p is located inside of the Adorner Button or on its border, the distance is equal to zero. */
		private double CalculateDistanceToAdornerButton(Point p)
		{
			// Takes the gap to the nearest edge on each axis, zero within the button's span, then
			// combines them: 30 left of and 40 above the button gives 50.
			double x = 0;

			if (p.X <= adornerButtonParams.ButtonAdorner.ActualCoordinates.Left)
				x = adornerButtonParams.ButtonAdorner.ActualCoordinates.Left - p.X;
			else if (p.X > adornerButtonParams.ButtonAdorner.ActualCoordinates.Right)
				x = p.X - adornerButtonParams.ButtonAdorner.ActualCoordinates.Right;

			double y = 0;
			if (p.Y <= adornerButtonParams.ButtonAdorner.ActualCoordinates.Top)
				y = adornerButtonParams.ButtonAdorner.ActualCoordinates.Top - p.Y;
			else if (p.Y > adornerButtonParams.ButtonAdorner.ActualCoordinates.Bottom)
				y = p.Y - adornerButtonParams.ButtonAdorner.ActualCoordinates.Bottom;

			return System.Math.Sqrt(System.Math.Pow(x,2) + System.Math.Pow(y,2));
		}
	}
}
