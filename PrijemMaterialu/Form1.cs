using System;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PrijemMaterialu.brasanex;

namespace PrijemMaterialu
{
    /// <summary>
    /// Main window: loads the semester, its subjects, materials and notices from brasanex one
    /// after another and shows the materials the chosen subjects and kinds let through.
    /// </summary>
    public partial class Form1 : Form
    {
        private Service service;
        /// <summary>
        /// The last loaded materials, kept so that a new choice of subjects filters them again.
        /// </summary>
        private DataTable materialy;

        public Form1()
        {
            InitializeComponent();

            Setup.Load();
            Left = Setup.MainFormLeft;
            Top = Setup.MainFormTop;

            service = new Service();
            service.GetCurentSemestrCompleted += new GetCurentSemestrCompletedEventHandler(service_GetCurentSemestrCompleted);
            service.GetPredmetyCompleted += new GetPredmetyCompletedEventHandler(service_GetPredmetyCompleted);
            service.GetMaterialyCompleted += new GetMaterialyCompletedEventHandler(service_GetMaterialyCompleted);
            service.GetSdeleniCompleted += new GetSdeleniCompletedEventHandler(service_GetSdeleniCompleted);

            menuItemSpoustetSWindows.Checked = Setup.GetStartWithWindows();
            timerAktualizace.Interval = Setup.TimeAktualizace * 60000;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Nacti();
            timerAktualizace.Start();
        }

        private void Nacti()
        {
            service.GetCurentSemestrAsync();
        }

        private void service_GetCurentSemestrCompleted(object sender, GetCurentSemestrCompletedEventArgs e)
        {
            try
            {
                // Reading Result throws when the call failed, and Program.Main reports the cause.
                Setup.AktualniSemestr = e.Result;
                service.GetPredmetyAsync(Setup.AktualniSemestr);
            }
            catch (Exception chyba) { Ohlas(chyba); }
        }

        private void service_GetPredmetyCompleted(object sender, GetPredmetyCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                    throw new PredmetyLoadException("Nepodařilo se načíst předměty.", e.Error);

                Boolean novySeznam;
                // A first start that has no subjects yet takes the service's as a new list.
                if (Setup.FirstStart && Setup.VybranePredmety.Count == 0)
                {
                    Setup.VybranePredmety.NovePredmety(e.Result);
                    novySeznam = true;
                }
                else novySeznam = !Setup.OverPredmety(e.Result);

                if (novySeznam || Setup.FirstStart)
                {
                    VyberPredmetu();
                    Setup.FirstStart = false;
                }
                service.GetMaterialyAsync(Setup.AktualniSemestr);
            }
            catch (Exception chyba) { Ohlas(chyba); }
        }

        private void service_GetMaterialyCompleted(object sender, GetMaterialyCompletedEventArgs e)
        {
            try
            {
                materialy = e.Result;
                ZobrazMaterialy();
                // The notices are asked for once the materials are in, so only one call is under
                // way.
                service.GetSdeleniAsync();
            }
            catch (Exception chyba) { Ohlas(chyba); }
        }

        private void service_GetSdeleniCompleted(object sender, GetSdeleniCompletedEventArgs e)
        {
            try
            {
                DataTable sdeleni = e.Result;
                panelSdeleni.Controls.Clear();
                foreach (DataRow row in sdeleni.Rows)
                {
                    panelSdeleni.AddSdeleni(row["Sdeleni"].ToString(), row["Predmet"].ToString(),
                        (DateTime)row["CasUkonceni"], (DateTime)row["Datum"] > Setup.PosledniZobrazeniSdeleni);
                }
            }
            catch (Exception chyba) { Ohlas(chyba); }
        }

        /// <summary>
        /// A completed call's handler runs from a posted callback, whose exceptions Mono keeps to
        /// itself. The exception is thrown again from a timer tick inside the message loop, so
        /// that it leaves Application.Run and Program.Main reports it.
        /// </summary>
        private void Ohlas(Exception chyba)
        {
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += delegate
            {
                timer.Dispose();
                ExceptionDispatchInfo.Capture(chyba).Throw();
            };
            timer.Start();
        }

        private void ZobrazMaterialy()
        {
            panelMaterialu.Controls.Clear();
            DataView view = new DataView(materialy);
            view.RowFilter = Setup.VybranePredmety.GetFilter();
            foreach (DataRowView row in view)
            {
                panelMaterialu.AddMaterial(row["Nazev"].ToString(), row["Predmet"].ToString(),
                    row["Kategorie"].ToString(), row["Podrobnosti"].ToString(), row["Autor"].ToString(),
                    row["Soubor"].ToString(), row["Semestr"].ToString(), row["ExtCesta"].ToString(),
                    (DateTime)row["Datum"] > Setup.ShowTime);
            }
            // The list does not scroll by itself: it grows to hold every panel and the tab page
            // scrolls.
            Int32 vyska = 1;
            foreach (Control panel in panelMaterialu.Controls) vyska += panel.Height + 10;
            panelMaterialu.Height = vyska;
        }

        private void VyberPredmetu()
        {
            using (FormVyberPredmetu form = new FormVyberPredmetu())
            {
                if (form.ShowDialog(this) == DialogResult.OK && materialy != null) ZobrazMaterialy();
            }
        }

        private void menuItemPredmety_Click(object sender, EventArgs e)
        {
            VyberPredmetu();
        }

        private void menuItemVybratVse_Click(object sender, EventArgs e)
        {
            Setup.ResetPredmetu();
            if (materialy != null) ZobrazMaterialy();
        }

        private void menuItemStazeneSoubory_Click(object sender, EventArgs e)
        {
            FileOpen.OpenDialog();
        }

        private void menuItemSpoustetSWindows_Click(object sender, EventArgs e)
        {
            Setup.SetStartWithWindows(!menuItemSpoustetSWindows.Checked);
            menuItemSpoustetSWindows.Checked = Setup.GetStartWithWindows();
        }

        private void menuItemAktualizovat_Click(object sender, EventArgs e)
        {
            Nacti();
        }

        private void menuItemKonec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void timerAktualizace_Tick(object sender, EventArgs e)
        {
            Nacti();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Setup.MainFormTop = Top;
            Setup.MainFormLeft = Left;
            Setup.PosledniZobrazeniMaterialu = DateTime.Now;
            Setup.PosledniZobrazeniSdeleni = DateTime.Now;
            Setup.Save();
        }
    }
}
