using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PrijemMaterialu.Tests
{
    /// <summary>
    /// Runs every test's windows on one thread, as the program does, and answers the modal
    /// dialogs that the code opens.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> prace = new BlockingCollection<Action>();

        static Ui()
        {
            Thread vlakno = new Thread(() => { foreach (Action a in prace.GetConsumingEnumerable()) a(); });
            vlakno.SetApartmentState(ApartmentState.STA);
            vlakno.IsBackground = true;
            vlakno.Start();
        }

        public static void Spust(Action test)
        {
            Exception chyba = null;
            using (ManualResetEventSlim hotovo = new ManualResetEventSlim())
            {
                prace.Add(() => { try { test(); } catch (Exception e) { chyba = e; } finally { hotovo.Set(); } });
                hotovo.Wait();
            }
            if (chyba != null) throw new Exception(chyba.Message, chyba);
        }

        /// <summary>Pumps messages until the condition holds; fails after ten seconds.</summary>
        public static void Cekej(Func<bool> podminka)
        {
            DateTime konec = DateTime.Now.AddSeconds(10);
            while (!podminka())
            {
                Assert.True(DateTime.Now < konec, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Once a window with the given caption is open (a modal one keeps pumping this thread),
        /// does what is asked with it, once. The returned list holds the windows it handled.
        /// </summary>
        public static List<Form> Odpovez(string titulek, Action<Form> akce)
        {
            var hotove = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == titulek && f.Visible);
                if (okno == null) return;
                timer.Stop();
                hotove.Add(okno);
                akce(okno);
            };
            timer.Start();
            return hotove;
        }

        public static void Klikni(Form okno, string tlacitko)
        {
            VsechnyOvladace(okno).OfType<Button>().First(x => x.Text == tlacitko).PerformClick();
        }

        /// <summary>Calls a protected or private method, throwing what it throws.</summary>
        public static void Zavolej(object o, string metoda, params object[] argumenty)
        {
            Type typ = o.GetType();
            MethodInfo m = null;
            for (; m == null; typ = typ.BaseType)
                m = typ.GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            try { m.Invoke(o, argumenty); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>
        /// Deletes what the program keeps beside its executable and its Run value in the registry,
        /// and closes its windows.
        /// </summary>
        public static void Uklid()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            typeof(FileOpen).GetField("form", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            File.Delete(Cesta("Setup.xml"));
            File.Delete(Cesta("Log.txt"));
            if (Directory.Exists(Cesta("Temp"))) Directory.Delete(Cesta("Temp"), true);
            using (RegistryKey run = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                run.DeleteValue("PrijemMaterialu", false);
        }

        /// <summary>A file of this repository.</summary>
        public static string Koren(string soubor, [CallerFilePath] string tento = "")
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(tento)), soubor);
        }

        public static string Cesta(string jmeno)
        {
            return Path.Combine(Application.StartupPath, jmeno);
        }

        public static IEnumerable<Control> VsechnyOvladace(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in VsechnyOvladace(d)) yield return e;
            }
        }

        public static T Pole<T>(object o, string nazev)
        {
            return (T)o.GetType().GetField(nazev, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
