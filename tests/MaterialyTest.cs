/*
 * Covers what follows a material link click. Web pages go to the shell. Files go through
 * FileOpen.Open, which asks in the Stažení souboru dialog whether to open or save, downloads the
 * file, and for Otevřít keeps it under Temp and shows the FormOpenFile list. The list window sits
 * in FileOpen's private static field form, read by reflection; a null there is how these tests
 * check that no list was opened. Dialogs are answered in advance with Ui.Odpovez, before the call
 * that opens them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrijemMaterialu.Tests
{
    /// <summary>
    /// Materials' links, the download dialog and the downloaded-files window, against the files
    /// the brasanex stand-in serves.
    /// </summary>
    public class MaterialyTest
    {
        const string Adresa = "http://127.0.0.1:8741/materialy/uvod.pdf";
        /// <summary>
        /// The expected bytes come from the very file the local service serves, so each download is
        /// checked byte for byte.
        /// </summary>
        static readonly byte[] Obsah = File.ReadAllBytes(Ui.Koren("stubs/brasanex/materialy/uvod.pdf"));

        public MaterialyTest()
        {
            Ui.Spust(Ui.Uklid);
        }

        static FormOpenFile SeznamSouboru()
        {
            return (FormOpenFile)typeof(FileOpen).GetField("form", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Static).GetValue(null);
        }

        static void KlikniOdkaz(LinkLabel odkaz, int i)
        {
            // The event args name which link inside the label was clicked; in the file list's
            // rows, index 1 is the one that asks about deletion.
            Ui.Zavolej(odkaz, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(odkaz.Links[i]));
        }

        [Fact]
        public void OdkazMaterialu_StrankaSeOtevreSouborSeNabidne() => Ui.Spust(() =>
        {
            PanelMaterialu stranka = new PanelMaterialu("Web", "Fyzika", "Literatura", "", "", "index.html",
                "TEST", "http://www.example.com/fyzika/", false);
            // A web page goes to the shell, which Mono here refuses (host limit).
            Assert.Throws<Win32Exception>(() => KlikniOdkaz(Ui.Pole<LinkLabel>(stranka, "odkaz"), 0));

            PanelMaterialu soubor = new PanelMaterialu("Úvod", "Matematika", "Přednáška", "", "", "uvod.pdf",
                "TEST", Adresa, true);
            string nabidnuto = null;
            var dialog = Ui.Odpovez("Stažení souboru", f =>
            {
                // The dialog's last Label holds the offered file name.
                nabidnuto = Ui.VsechnyOvladace(f).OfType<Label>().Last().Text;
                Ui.Klikni(f, "Zrušit");
            });
            KlikniOdkaz(Ui.Pole<LinkLabel>(soubor, "odkaz"), 0);

            Assert.Single(dialog);
            Assert.Equal("uvod.pdf", nabidnuto);
            // After Zrušit nothing is downloaded into Temp and no list is opened.
            Assert.False(File.Exists(Ui.Cesta("Temp/uvod.pdf")));
            Assert.Null(SeznamSouboru());
        });

        [Fact]
        public void Otevrit_StahneDoTempPodVolnymJmenemAUkazeSeznam() => Ui.Spust(() =>
        {
            // The same file is downloaded twice: the second copy must not overwrite the first and
            // gets the free name uvod[1].pdf.
            for (int i = 0; i < 2; i++)
            {
                Ui.Odpovez("Stažení souboru", f => Ui.Klikni(f, "Otevřít"));
                // The downloaded file is handed to the shell last, which Mono here refuses.
                Assert.Throws<Win32Exception>(() => FileOpen.Open(Adresa));
            }

            Assert.Equal(Obsah, File.ReadAllBytes(Ui.Cesta("Temp/uvod.pdf")));
            Assert.Equal(Obsah, File.ReadAllBytes(Ui.Cesta("Temp/uvod[1].pdf")));
            Assert.True(SeznamSouboru().Visible);
            // Each download adds its own row to the list.
            Assert.Equal(2, Ui.Pole<Control>(SeznamSouboru(), "info").Controls.Count);
        });

        [Fact]
        public void Ulozit_DoZvolenehoAdresareKteryZustane() => Ui.Spust(() =>
        {
            string adresar = Path.Combine(Path.GetTempPath(), "prijem-ulozit", "vybrany");
            Directory.CreateDirectory(adresar);
            File.Delete(Path.Combine(adresar, "uvod.pdf"));
            // The save dialog starts in the parent folder, so the user has to open vybrany;
            // afterwards AktualniAdresar must point at the folder actually used.
            Setup.AktualniAdresar = Path.GetDirectoryName(adresar);
            FormSaveFile dialog = null;
            Ui.Odpovez("Stažení souboru", f =>
            {
                dialog = (FormSaveFile)f;
                // The user opens the folder "vybrany" and saves there.
                Ui.Odpovez("Save As", d =>
                {
                    ListView soubory = Ui.VsechnyOvladace(d).OfType<ListView>().First();
                    soubory.Items.Cast<ListViewItem>().First(i => i.Text == "vybrany").Selected = true;
                    Ui.Zavolej(soubory, "OnDoubleClick", EventArgs.Empty);
                    Ui.Klikni(d, "Save");
                });
                Ui.Klikni(f, "Uložit");
            });

            FileOpen.Open(Adresa);

            // Akce records which button closed the download dialog.
            Assert.Equal(AkceSoubor.ulozit, dialog.Akce);
            Assert.Equal(Obsah, File.ReadAllBytes(Path.Combine(adresar, "uvod.pdf")));
            Assert.Equal(adresar, Setup.AktualniAdresar);
            // A saved file bypasses Temp and the downloaded-files list.
            Assert.False(File.Exists(Ui.Cesta("Temp/uvod.pdf")));
            Assert.Null(SeznamSouboru());
        });

        [Fact]
        public void ChybaStahovani_OhlasiSeANicNeotevre() => Ui.Spust(() =>
        {
            // Both answers are queued first; the error box must appear exactly once, and the list
            // must stay unopened.
            var hlaseni = Ui.Odpovez("Chyba při stahování", f => Ui.Klikni(f, "OK"));
            Ui.Odpovez("Stažení souboru", f => Ui.Klikni(f, "Otevřít"));

            // neni.pdf is not served, so the download fails.
            FileOpen.Open("http://127.0.0.1:8741/materialy/neni.pdf");

            Assert.Single(hlaseni);
            Assert.Null(SeznamSouboru());
        });

        [Fact]
        public void IsHTML_StrankaNeboSoubor()
        {
            Assert.True(ImageLink.IsHTML("http://www.example.com/fyzika/"));
            // A bare host with no path counts as a page.
            Assert.True(ImageLink.IsHTML("http://www.example.com"));
            // The extension check ignores letter case and the query string.
            Assert.True(ImageLink.IsHTML("http://www.example.com/index.PHP?id=3"));
            Assert.True(ImageLink.IsHTML("http://www.example.com/a.htm"));
            Assert.False(ImageLink.IsHTML(Adresa));
            // Only the path decides: index.html inside the query does not make a CSV a page.
            Assert.False(ImageLink.IsHTML("http://www.example.com/data.csv?v=index.html"));
        }

        [Fact]
        public void StazeneSoubory_NejnovejsiPrvniSmazaniAMisto() => Ui.Spust(() =>
        {
            Directory.CreateDirectory(Ui.Cesta("Temp"));
            File.WriteAllText(Ui.Cesta("Temp/stary.txt"), "a");
            // A pause of over a second gives the two files distinct write times even on file
            // systems with one-second resolution, and the list sorts newest first.
            System.Threading.Thread.Sleep(1100);
            File.WriteAllText(Ui.Cesta("Temp/novy.pdf"), "b");
            // The window must open at the stored position.
            Setup.ListFilesLeft = 30;
            Setup.ListFilesTop = 40;

            FileOpen.OpenDialog();
            FormOpenFile okno = SeznamSouboru();
            Control info = Ui.Pole<Control>(okno, "info");
            Assert.Equal(new System.Drawing.Point(30, 40), okno.Location);
            Assert.Equal(new[] { "novy.pdf", "stary.txt" },
                info.Controls.Cast<Control>().Select(r => Path.GetFileName(Ui.Pole<string>(r, "fileName"))));

            // A click highlights one row only.
            Ui.Zavolej(info.Controls[0], "OnClick", EventArgs.Empty);
            Ui.Zavolej(info.Controls[1], "OnClick", EventArgs.Empty);
            // Clicking the second row clears the first row's highlight.
            Assert.Equal(new[] { false, true }, info.Controls.Cast<FileOpen.InfoOpenFile>().Select(r => r.IsActive));
            // A double click opens the file in the shell, which Mono here refuses (host limit).
            Assert.Throws<Win32Exception>(() => Ui.Zavolej(info.Controls[1], "OnDoubleClick", EventArgs.Empty));

            // Smazat on a row asks first; Aktualizovat reads the folder again.
            Ui.Odpovez("Mazání souboru", f => Ui.Klikni(f, "Yes"));
            KlikniOdkaz(Ui.Pole<LinkLabel>(info.Controls[0], "link"), 1);
            Assert.False(File.Exists(Ui.Cesta("Temp/novy.pdf")));
            Assert.Single(info.Controls);
            File.WriteAllText(Ui.Cesta("Temp/dalsi.txt"), "c");
            Ui.Klikni(okno, "Aktualizovat");
            // Aktualizovat reads Temp again, so the file written after the window opened appears.
            Assert.Equal(2, info.Controls.Count);

            // A row whose file can't be deleted (here a folder stands in its place) is reported.
            File.Delete(Ui.Cesta("Temp/dalsi.txt"));
            // File.Delete fails on a directory, so deleting this row's file is bound to fail.
            Directory.CreateDirectory(Ui.Cesta("Temp/dalsi.txt"));
            var chyba = Ui.Odpovez("Chyba mazání", f => Ui.Klikni(f, "OK"));
            Ui.Odpovez("Mazání souboru", f => Ui.Klikni(f, "Yes"));
            KlikniOdkaz(Ui.Pole<LinkLabel>(info.Controls[0], "link"), 1);
            Assert.Single(chyba);
            // The failure is reported once, and the row still leaves the list.
            Assert.Single(info.Controls);

            var hlaseni = Ui.Odpovez("Úspěšné odstranění", f => Ui.Klikni(f, "OK"));
            // Smazat soubory clears every row and every file in Temp, then reports success once.
            Ui.Klikni(okno, "Smazat soubory");
            Assert.Single(hlaseni);
            Assert.Empty(info.Controls);
            Assert.Empty(Directory.GetFiles(Ui.Cesta("Temp")));

            okno.Location = new System.Drawing.Point(50, 60);
            okno.Close();
            // Closing the window stores its position back into Setup.
            Assert.Equal(new[] { 50, 60 }, new[] { Setup.ListFilesLeft, Setup.ListFilesTop });
        });
    }
}
