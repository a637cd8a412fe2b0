using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
        public static System.Collections.Generic.List<Form> Odpovez(string titulek, Action<Form> akce)
        {
            var hotove = new System.Collections.Generic.List<Form>();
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
            Button b = VsechnyOvladace(okno).OfType<Button>().First(x => x.Text == tlacitko);
            b.PerformClick();
        }

        public static System.Collections.Generic.IEnumerable<Control> VsechnyOvladace(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in VsechnyOvladace(d)) yield return e;
            }
        }

        public static T Pole<T>(object o, string nazev)
        {
            return (T)o.GetType().GetField(nazev, System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).GetValue(o);
        }
    }
}
