using System;
using System.Windows.Forms;

namespace DatabaseConfigurator
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The constructor closes the form itself when it could not load or ran unattended.
            var form = new frmConfig(args);
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
