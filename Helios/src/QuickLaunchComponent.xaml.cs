/*
 * A user control that opens a fixed web address with Process.Start when its logo is clicked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;


namespace Helios {
    public partial class QuickLaunchComponent : UserControl {
        public QuickLaunchComponent() {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this); 
            
            

            InitializeComponent();

            
        }





        private void Logo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any failure to launch the handler is swallowed, so the click does nothing and the UI
            // keeps running.
            try
            {
                Process.Start(new ProcessStartInfo("http://www.vendor.example"));
            }
            catch (Exception) { }
            // Marking the event handled stops the mouse-down from bubbling up to parent elements.
            e.Handled = true;
        }
    }
}
