/*
 * Exercises the main window end to end. Each test stores settings through the static Setup, opens
 * Form1, and waits until the notices panel has panels. It then reads private fields through
 * Ui.Pole, or clicks menu items and dialogs answered in advance by Ui.Odpovez. Setup is shared by
 * the form, the helpers and the assertions, so Nastaveni must run before Otevri: the form's
 * position and timer interval follow what was stored. xUnit builds a new instance for every test,
 * so the constructor's Ui.Uklid run through Ui.Spust happens before each one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PrijemMaterialu.brasanex;
using Xunit;

namespace PrijemMaterialu.Tests
{
    /// <summary>
    /// The main window against the brasanex stand-in serving tests/data.xml.
    /// </summary>
    public class Form1Test
    {
        /// <summary>
        /// Background of a panel marked new. The start test compares ARGB values because
        /// SystemColors.Window is a named colour, and Color.Equals tells a named colour apart from
        /// an ARGB one even when the channels match.
        /// </summary>
        static readonly Color Nova = Color.FromArgb(255, 215, 215);

        public Form1Test()
        {
            Ui.Spust(Ui.Uklid);
        }

        /// <summary>
        /// Every kind but Ostatni is ticked, so a test clears single kinds afterwards to see
        /// exactly which materials the filter hides.
        /// </summary>
        static Predmet Predmet(string nazev, bool ostatni)
        {
            return new Predmet { Nazev = nazev, Cviceni = true, Prednasky = true, Zapocet = true, Zkouska = true,
                SemPrace = true, LabMereni = true, Literatura = true, Ostatni = ostatni };
        }

        /// <summary>Writes a Setup.xml as a closed program leaves it, seen just now.</summary>
        static void Nastaveni(params Predmet[] predmety)
        {
            // A fresh collection replaces whatever an earlier Load left in the static, so only the
            // subjects given here are stored.
            Setup.VybranePredmety = new PredmetCollection();
            foreach (Predmet p in predmety) Setup.VybranePredmety.Add(p);
            Setup.MainFormLeft = 120;
            Setup.MainFormTop = 80;
            // With both view times at the current moment, only items the service dates later are
            // shown as new, which the start and notices tests rely on.
            Setup.PosledniZobrazeniMaterialu = DateTime.Now;
            Setup.PosledniZobrazeniSdeleni = DateTime.Now;
            Setup.FirstStart = false;
            Setup.TimeAktualizace = 5;
            // Saved so the file on disk holds the same values as the statics, as it would after a
            // real close.
            Setup.Save();
        }

        /// <summary>Form1 made and shown as Program.Main does, once its loads are done.</summary>
        static Form1 Otevri()
        {
            Form1 form = new Form1();
            form.Show();
            // Only the notices panel is waited on; callers read the materials at once, so they
            // count on materials being shown no later than notices.
            Ui.Cekej(() => Sdeleni(form).Length > 0);
            return form;
        }

        static PanelMaterialu[] Materialy(Form1 form)
        {
            // Private fields are named by string here, so renaming panelMaterialu or panelSdeleni
            // in Form1 breaks these helpers only when the tests run, not at build time.
            return Ui.Pole<PanelMaterialuColection>(form, "panelMaterialu").Controls.Cast<PanelMaterialu>().ToArray();
        }

        static string[] Nazvy(Form1 form)
        {
            return Materialy(form).Select(p => Ui.Pole<string>(p, "nazev")).ToArray();
        }

        static PanelSdeleni[] Sdeleni(Form1 form)
        {
            return Ui.Pole<PanelSdeleniColection>(form, "panelSdeleni").Controls.Cast<PanelSdeleni>().ToArray();
        }

        static void Menu(Form1 form, string polozka)
        {
            // PerformClick runs the item's Click handler at once, as a user click would.
            Ui.Pole<ToolStripMenuItem>(form, polozka).PerformClick();
        }

        [Fact]
        public void Start_MaterialyPodleFiltruNoveOznacene() => Ui.Spust(() =>
        {
            Predmet fyzika = Predmet("Fyzika", true);
            // Clearing Fyzika's Cviceni hides Cvičení 1, and Matematika with Ostatni false hides
            // Ostatní věci, which leaves exactly Úvod and Web.
            fyzika.Cviceni = false;
            Nastaveni(Predmet("Matematika", false), fyzika);

            Form1 form = Otevri();

            Assert.Equal(new Point(120, 80), form.Location);
            Assert.Equal("TEST", Setup.AktualniSemestr);
            Assert.Equal(new[] { "Úvod", "Web" }, Nazvy(form));
            // Úvod is dated after a last view of now and is highlighted; Web is not.
            Assert.Equal(new[] { Nova, SystemColors.Window }.Select(c => c.ToArgb()),
                Materialy(form).Select(p => p.BackColor.ToArgb()));
            // The panel must be taller than its lowest item's bottom, so the last material is not
            // cut off.
            Assert.True(Ui.Pole<Control>(form, "panelMaterialu").Height > Materialy(form).Max(p => p.Bottom));
        });

        [Fact]
        public void Sdeleni_NoveOznaceneOdkazyVMenu() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            PanelSdeleni[] sdeleni = Sdeleni(Otevri());

            // The ended notice is not served; the one added after the last view is new.
            Assert.Equal(new[] { "all", "xxx" }, sdeleni.Select(p => Ui.Pole<string>(p, "predmet")));
            Assert.Equal(DateTime.MaxValue.Date, Ui.Pole<DateTime>(sdeleni[1], "casUkonceni").Date);
            Assert.NotEqual(Nova, sdeleni[0].BackColor);
            Assert.Equal(Nova, sdeleni[1].BackColor);
            // Clearing IsNew must reset the background as well as the flag.
            sdeleni[1].IsNew = false;
            Assert.False(sdeleni[1].IsNew);
            Assert.Equal(SystemColors.Window, sdeleni[1].BackColor);
            // A notice of more than 50 lines, and one whose first word is wider than a line.
            PanelSdeleni dlouhe = new PanelSdeleni(string.Concat(Enumerable.Repeat("slovo ", 1000)), "all", DateTime.MaxValue, false);
            // A thousand words wrap into far more than 50 entries in radku, so the panel keeps no
            // fixed cap on its lines.
            Assert.True(Ui.Pole<int[]>(dlouhe, "radku").Length > 50);
            PanelSdeleni siroke = new PanelSdeleni(new string('x', 200) + " konec", "all", DateTime.MaxValue, false);
            // A first word wider than the panel stays whole on its own line: 200 x's plus the
            // space give 201 characters, then konec gives 5.
            Assert.Equal(new[] { 201, 5 }, Ui.Pole<int[]>(siroke, "radku"));
            using (Bitmap bmp = new Bitmap(700, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // OnPaint is driven on an off-screen bitmap, so every notice's painting code runs
                // without a visible window; the test only needs it not to throw.
                foreach (PanelSdeleni p in sdeleni)
                    Ui.Zavolej(p, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 700, 100)));
            }

            Menu[] menu = { sdeleni[0].ContextMenu, sdeleni[1].ContextMenu };
            Assert.Equal(new[] { "Odkaz A", "Odkaz B" }, menu[0].MenuItems.Cast<MenuItem>().Select(m => m.Text));
            // A notice without links still gets a context menu, holding one disabled Žádné odkazy
            // item.
            Assert.Equal("Žádné odkazy", menu[1].MenuItems[0].Text);
            Assert.False(menu[1].MenuItems[0].Enabled);
            // Only an http(s) link is handed to the shell, which Mono here refuses (host limit).
            menu[0].MenuItems[1].PerformClick();
            Assert.Throws<Win32Exception>(() => menu[0].MenuItems[0].PerformClick());
        });

        [Fact]
        public void PrvniStart_OtevreVyberPredmetu() => Ui.Spust(() =>
        {
            // With no stored subjects the start counts as a first one, and the subject-choice
            // dialog is answered with OK before Otevri opens the form.
            Setup.VybranePredmety = null;
            var dialog = Ui.Odpovez("Výběr předmětů", f => Ui.Klikni(f, "OK"));

            Form1 form = Otevri();

            // The dialog opens exactly once, and FirstStart is cleared afterwards.
            Assert.Single(dialog);
            Assert.False(Setup.FirstStart);
            // A new list ticks every kind but Ostatní.
            Assert.Equal(new[] { "Úvod", "Cvičení 1", "Web" }, Nazvy(form));
        });

        [Fact]
        public void ZmenenePredmety_NovySeznamAVyber() => Ui.Spust(() =>
        {
            // Chemie is not among the subjects the service returns, so the stored list no longer
            // matches and the dialog opens again; after OK the stored list holds the service's
            // subjects in its order.
            Nastaveni(Predmet("Chemie", false));
            var dialog = Ui.Odpovez("Výběr předmětů", f => Ui.Klikni(f, "OK"));

            Assert.Equal(4, Nazvy(Otevri()).Length);
            Assert.Single(dialog);
            Assert.Equal(new[] { "Matematika", "Fyzika" }, Setup.VybranePredmety.Select(p => p.Nazev));
        });

        [Fact]
        public void MenuPredmety_OKFiltrujeZrusitNicVybratVse() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            Form1 form = Otevri();
            Assert.Equal(4, Nazvy(form).Length);

            // The subject's tick clears its seven kinds and leaves Ostatní.
            var ok = Ui.Odpovez("Výběr předmětů", f =>
            {
                // ElementAt(1) is Fyzika because the dialog's rows follow the stored order
                // Matematika, Fyzika.
                VyberPredmetu fyzika = f.Controls.OfType<VyberPredmetu>().ElementAt(1);
                // OnClick is invoked directly, so the checkbox's own click handler runs just as on
                // a user click.
                Ui.Zavolej(fyzika.Controls.OfType<CheckBox>().First(c => c.Text == "Fyzika"), "OnClick", EventArgs.Empty);
                Assert.False(fyzika.Cviceni || fyzika.Prednasky || fyzika.Zapocet || fyzika.Zkouska
                    || fyzika.SemPrace || fyzika.LabMereni || fyzika.Literatura);
                Assert.True(fyzika.Ostatni);
                Ui.Klikni(f, "OK");
            });
            Menu(form, "menuItemPredmety");
            Assert.Single(ok);
            // Fyzika now passes only Ostatní items and has none, so Matematika's Úvod and Ostatní
            // věci remain.
            Assert.Equal(new[] { "Úvod", "Ostatní věci" }, Nazvy(form));

            var zrusit = Ui.Odpovez("Výběr předmětů", f =>
            {
                // Unticking the first subject and then pressing Zrušit must leave both the stored
                // choice and the shown list unchanged.
                Ui.Zavolej(f.Controls.OfType<VyberPredmetu>().First().Controls.OfType<CheckBox>().First(), "OnClick", EventArgs.Empty);
                Ui.Klikni(f, "Zrušit");
            });
            Menu(form, "menuItemPredmety");
            Assert.Single(zrusit);
            Assert.True(Setup.VybranePredmety[0].Prednasky);
            Assert.Equal(new[] { "Úvod", "Ostatní věci" }, Nazvy(form));

            // Vybrat vše ticks every kind of every subject again, bringing back all four
            // materials.
            Menu(form, "menuItemVybratVse");
            Assert.Equal(4, Nazvy(form).Length);
        });

        [Fact]
        public void ChybaNacteniPredmetu_PredmetyLoadException() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            Form1 form = Otevri();

            // NENI is a semester the service does not know, so this call completes with an error.
            Ui.Pole<Service>(form, "service").GetPredmetyAsync("NENI");
            // The wait's condition never holds, so it ends only when the error arrives as a
            // PredmetyLoadException carrying the service's error as InnerException.
            PredmetyLoadException chyba = Assert.Throws<PredmetyLoadException>(() => Ui.Cekej(() => false));
            Assert.NotNull(chyba.InnerException);
        });

        [Fact]
        public void Zavreni_UlozeNastaveniADalsiStartJeNacte() => Ui.Spust(() =>
        {
            // A first start closed before the subjects load still writes its settings.
            Setup.VybranePredmety = null;
            // A Load and Save on a first start, with no subjects chosen yet, must still create
            // Setup.xml.
            Setup.Load();
            Setup.Save();
            Assert.True(File.Exists(Ui.Cesta("Setup.xml")));

            Predmet fyzika = Predmet("Fyzika", false);
            fyzika.Zkouska = false;
            Nastaveni(Predmet("Matematika", true), fyzika);
            Form1 form = Otevri();
            form.Location = new Point(200, 150);
            // A one-second margin below the current moment; the view times saved on close must be
            // no older than this.
            DateTime pred = DateTime.Now.AddSeconds(-1);

            // Close stores position, semester and view times; the statics are then blanked, so the
            // assertions pass only if Load reads those values back from the file.
            form.Close();
            Setup.VybranePredmety = null;
            Setup.MainFormLeft = 0;
            Setup.AktualniSemestr = null;
            Setup.Load();

            Assert.Equal(new[] { 200, 150 }, new[] { Setup.MainFormLeft, Setup.MainFormTop });
            Assert.Equal("TEST", Setup.AktualniSemestr);
            Assert.Equal(5, Setup.TimeAktualizace);
            Assert.False(Setup.FirstStart);
            Assert.True(Setup.PosledniZobrazeniMaterialu >= pred && Setup.PosledniZobrazeniSdeleni >= pred);
            Assert.Equal(new[] { "Matematika", "Fyzika" }, Setup.VybranePredmety.Select(p => p.Nazev));
            Assert.True(Setup.VybranePredmety[0].Ostatni);
            Assert.False(Setup.VybranePredmety[1].Zkouska || Setup.VybranePredmety[1].Ostatni);
            Assert.True(Setup.VybranePredmety[1].Cviceni);
        });

        [Fact]
        public void SpoustetSWindows_MenuNastaviAZrusiHodnotu() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            Form1 form = Otevri();
            ToolStripMenuItem polozka = Ui.Pole<ToolStripMenuItem>(form, "menuItemSpoustetSWindows");
            // Opened anew for each look: under Mono, closing a key makes other open keys of the
            // same name read nothing.
            Func<object> hodnota = () =>
            {
                // The Run key under HKEY_LOCAL_MACHINE: the first click must write the value
                // PrijemMaterialu holding the program's full path, and the second click must
                // remove it.
                using (RegistryKey run = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
                    return run.GetValue("PrijemMaterialu");
            };

            Menu(form, "menuItemSpoustetSWindows");
            Assert.True(polozka.Checked);
            Assert.Equal(Application.StartupPath + "\\PrijemMaterialu.exe", hodnota());

            Menu(form, "menuItemSpoustetSWindows");
            Assert.False(polozka.Checked);
            Assert.Null(hodnota());
        });

        [Fact]
        public void Aktualizace_CasovacAMenuNactouZnovu() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            Form1 form = Otevri();
            Timer casovac = Ui.Pole<Timer>(form, "timerAktualizace");
            Assert.True(casovac.Enabled);
            // TimeAktualizace counts minutes: a stored 5 gives 5 * 60000 = 300000 ms.
            Assert.Equal(5 * 60000, casovac.Interval);

            PanelSdeleni prvni = Sdeleni(form)[0];
            Menu(form, "menuItemAktualizovat");
            // A refresh builds new notice panels, so a first panel that is a different object
            // shows the reload has finished.
            Ui.Cekej(() => Sdeleni(form).Length > 0 && Sdeleni(form)[0] != prvni);
            Assert.Equal(2, Sdeleni(form).Length);
            Assert.Equal(4, Nazvy(form).Length);
        });

        [Fact]
        public void NeosetrenaChyba_HlaseniAZapisDoLogu() => Ui.Spust(() =>
        {
            Nastaveni(Predmet("Matematika", true), Predmet("Fyzika", true));
            // The earlier line must survive, so the log has to be appended to rather than
            // rewritten.
            File.WriteAllText(Ui.Cesta("Log.txt"), "předchozí záznam\n");
            // An event handler that throws inside the program's message loop.
            Timer chyba = new Timer { Interval = 500 };
            chyba.Tick += (s, e) => { chyba.Stop(); throw new Exception("vnější", new InvalidOperationException("vnitřní chyba")); };
            chyba.Start();
            var hlaseni = Ui.Odpovez("Neošetřená chyba", f => Ui.Klikni(f, "OK"));

            // Main is not public, so it is found and invoked by reflection with no arguments.
            typeof(Form1).Assembly.GetType("PrijemMaterialu.Program")
                .GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, null);

            Assert.Single(hlaseni);
            string log = File.ReadAllText(Ui.Cesta("Log.txt"));
            Assert.StartsWith("předchozí záznam", log);
            // The inner exception's message must reach the log.
            Assert.Contains("Popis vyjímky: vnitřní chyba", log);
        });
    }
}
