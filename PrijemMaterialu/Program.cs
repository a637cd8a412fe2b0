/*
 * Starts the application with Form1 and catches any exception that escapes it, showing its message
 * and appending it to Log.txt in the startup directory.
 */
using System;
using System.Windows.Forms;

namespace PrijemMaterialu
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // Has to run before any window is created, so it comes before Application.Run.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            catch(Exception ex)
            {
                // The inner exception is shown when present, since it is the one wrapped by the
                // exception that was caught.
                Exception chyba = ex.InnerException ?? ex;
                MessageBox.Show(chyba.Message, 
                "Neošetřená chyba",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Opened in append mode, so each failure adds a block with a separator, time,
                // message and stack trace after earlier entries.
                using (System.IO.StreamWriter writer = 
                new System.IO.StreamWriter(Application.StartupPath + "\\Log.txt", true))
                {
                    writer.WriteLine("********************************************************************");
                    writer.WriteLine("Datum: {0}", DateTime.Now);
                    writer.WriteLine("Popis vyjímky: {0}", chyba.Message);
                    writer.WriteLine("Podrobnosti:");
                    writer.WriteLine(chyba.StackTrace);
                    writer.WriteLine();
                }
            }
        }
    }
}
