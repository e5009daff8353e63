// Stand-in for the host program: it creates the refurbish plug-in with the stand-in services,
// shows it in a window, activates it once shown and deactivates it when the window closes.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRefurbish;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the phone file and the preferences file; both default to the files beside
        /// the program.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var phoneFile = args.Length > 0 ? args[0] : Path.Combine(folder, "phone.txt");
            var preferencesFile = args.Length > 1 ? args[1] : Path.Combine(folder, "preferences.txt");
            Trace.Listeners.Add(new ConsoleTraceListener(true));
            Application.EnableVisualStyles();
            using (var phone = new SimulatedPhone(phoneFile))
            {
                Application.Run(CreateHostWindow(phone, new ConsoleActionReporting(), new FilePreferences(preferencesFile)));
            }
        }

        public static Form CreateHostWindow(IOmsi omsi, IActionReporting reportSender, IPreferences preferences)
        {
            var view = new OmsiRefurbishView(omsi, reportSender, new RefurbishLogger(), preferences);
            var window = new Form { Text = view.PlugInName, ClientSize = view.Size };
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Shown += (sender, e) => ((IActivatable)view).Activate();
            window.FormClosed += (sender, e) => ((IActivatable)view).Deactivate();
            return window;
        }
    }
}
