/*
 * Hosts a Telerik chart whose 3D camera is rebuilt lazily: once cameraUpdatePending is set, the
 * next mouse move rebuilds the camera if ShowCameraChoice and Object3D are both true.
 */
using System;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using System.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using System.Windows.Input;

namespace VELLENO.Dashboard.Addin.Bar
{
    public partial class Bar : UserControl
    {
        /// <summary>
        /// Public and only cleared here, so a request waits until the next mouse move.
        /// </summary>
        public bool cameraUpdatePending = false;
        public bool ShowCameraChoice { get; set; }
        public bool Object3D { get; set; }

        public Bar()
        {
            InitializeComponent();
        }

        void MyBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (cameraUpdatePending)
            {
                if (ShowCameraChoice)
                {
                    if (Object3D)
                    {
                        // Resets the first extension as a camera, then clears them all so only the
                        // new camera remains.
                        if (MyBar.DefaultView.ChartArea.Extensions.Count() != 0)
                        {
                            ((CameraExtension)MyBar.DefaultView.ChartArea.Extensions.First()).Reset();
                            MyBar.DefaultView.ChartArea.Extensions.Clear();
                        }
                        CameraExtension camera = new CameraExtension();
                        camera.ZoomEnabled = true;
                        camera.SpinAxis = SpinAxis.XY;
                        // The new camera starts tilted 10 degrees about each axis.
                        camera.RotateX(10.0d);
                        camera.RotateY(10.0d);
                        MyBar.DefaultView.ChartArea.Extensions.Add(camera);
                    }
                }
                // Cleared even when no camera was built, so that request is dropped.
                cameraUpdatePending = false;
            }
        }
    }
}
