/*
 * Groups up to four controls that belong to one setting, built through one of three constructors
 * with two, three or four controls.
 */
using System.Windows.Controls;

namespace VELLENO.Dashboard.Contracts.Presentable.Settings
{
    internal class SettingControls
    {
        /// <summary>
        /// All four properties have public setters, so the controls can be replaced after
        /// construction.
        /// </summary>
        public Control Control { get; set; }
        public Control SecondControl { get; set; }
        public Control Thirdcontrol { get; set; }
        public Control Fourthcontrol { get; set; }
        /// <summary>
        /// With this constructor Thirdcontrol is set to null and Fourthcontrol keeps its default of
        /// null. The three-control constructor also leaves Fourthcontrol null.
        /// </summary>
        public SettingControls(Control control, Control secondControl)
        {
            Control = control;
            SecondControl = secondControl;
            Thirdcontrol = null;
        }
        public SettingControls(Control control, Control secondControl, Control thirdcontrol)
        {
            Control = control;
            SecondControl = secondControl;
            Thirdcontrol = thirdcontrol;
        }
        public SettingControls(Control control, Control secondControl, Control thirdcontrol, Control fourthcontrol)
        {
            Control = control;
            SecondControl = secondControl;
            Thirdcontrol = thirdcontrol;
            Fourthcontrol = fourthcontrol;
        }
    }
}
