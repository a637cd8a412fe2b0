using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace PrijemMaterialu
{
    /// <summary>
    /// Asks what to do with a material's file and downloads it: Otevřít into the free Temp name
    /// it was given (DialogResult.Yes, so the caller opens it), Uložit where the user says
    /// (DialogResult.OK, nothing is opened).
    /// </summary>
    public partial class FormSaveFile : Form
    {
        private String adresa;
        private String soubor;
        private AkceSoubor akce;
        private WebClient webClient;

        public FormSaveFile(String adresa, String soubor)
        {
            InitializeComponent();
            this.adresa = adresa;
            this.soubor = soubor;
            labelSoubor.Text = Path.GetFileName(soubor);
        }

        public AkceSoubor Akce
        {
            get { return akce; }
        }

        private void buttonOtevrit_Click(object sender, EventArgs e)
        {
            akce = AkceSoubor.otevrit;
            Stahni(soubor);
        }

        private void buttonUlozit_Click(object sender, EventArgs e)
        {
            saveFileDialog.InitialDirectory = Setup.AktualniAdresar;
            saveFileDialog.FileName = Path.GetFileName(soubor);
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                akce = AkceSoubor.ulozit;
                // The folder is kept, so the next save starts there.
                Setup.AktualniAdresar = Path.GetDirectoryName(saveFileDialog.FileName);
                Stahni(saveFileDialog.FileName);
            }
        }

        private void Stahni(String cil)
        {
            buttonOtevrit.Enabled = false;
            buttonUlozit.Enabled = false;
            webClient = new WebClient();
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            webClient.DownloadFileAsync(new Uri(adresa), cil);
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download belongs to a dialog that Zrušit has already closed.
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Chyba při stahování",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                return;
            }
            progressBar.Value = progressBar.Maximum;
            if (akce == AkceSoubor.otevrit) DialogResult = DialogResult.Yes;
            else DialogResult = DialogResult.OK;
        }

        private void FormSaveFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Zrušit, or closing the window, stops a download under way.
            if (webClient != null && webClient.IsBusy) webClient.CancelAsync();
        }
    }
}
