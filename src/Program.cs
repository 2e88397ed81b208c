/*
 * Starts the application. The arguments, joined with spaces, must name an existing directory,
 * otherwise Main returns at once. It then takes a named mutex, hooks an unhandled-exception logger
 * and runs the main form with a controller built from that path. The mutex is closed after the
 * form exits.
 */
using System;
using System.Windows.Forms;
using GARDENIA.Tools;
using System.Threading;
using System.IO;
using System.Linq;

namespace GARDENIA
{
    class Program
    {
        public static string startupPath = String.Empty; //启动路径

        public static Mutex mutex = null;

        [STAThread]
        static void Main(string[] args)
        {
            // Joining with spaces rebuilds a path split at its spaces; no arguments give an empty
            // string, which Directory.Exists rejects.
            startupPath = String.Join(" ", args);
            if (!Directory.Exists(startupPath)) { return; }

            mutex = new Mutex(true, "Cylelin DSP");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            LogHelper.WriteInfo("CyleLin DSP Startup.");
            var controller = new MController(startupPath);
            Form startForm = new UI.FormProMode(controller);
            Application.Run(startForm);

            mutex.Close();
            LogHelper.WriteInfo("CyleLin DSP Exit.");
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogHelper.WriteInfo(e.ExceptionObject.ToString());
            MessageBox.Show(e.ExceptionObject.ToString(), "CyleLin DSP");
        }
    }
}
