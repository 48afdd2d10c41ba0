/*
 * Starts the WPF application, which opens Window1.xaml as its first window and runs the message
 * loop.
 */
using System;
using System.Windows.Forms;

namespace TheRealMultiMouse
{
    public class App : System.Windows.Application
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            
            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
        }


        /// <summary>
        /// WPF requires its UI thread to be a single-threaded apartment.
        /// </summary>
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
