/*
 * Shows the files in the Temp folder under the application's startup directory and lets the user
 * refresh that list or delete those files. The refresh button and the delete handler both rebuild
 * the list through the info control's CreateFileList with the same path. The delete handler
 * rebuilds it after its attempt, so the list shows what is left. On close, the window's position
 * is stored in Setup's ListFilesLeft and ListFilesTop.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace PrijemMaterialu
{
    public partial class FormOpenFile : Form
    {
        public FormOpenFile()
        {
            InitializeComponent();            
        }

        private void buttonAktualizovat_Click(object sender, EventArgs e)
        {
            CreateListFiles();
        }

        /// <summary>
        /// Public, so the list can be filled without a click; the path is the same Temp folder the
        /// delete handler clears.
        /// </summary>
        public void CreateListFiles()
        {
            info.CreateFileList(Application.StartupPath + "\\Temp");
        }

        private void FormOpenFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            Setup.ListFilesLeft = Left;
            Setup.ListFilesTop = Top;
        }

        private void buttonSmazatSoubory_Click(object sender, EventArgs e)
        {
            // Collects the names of files that could not be deleted; it stays empty when every
            // deletion succeeds, so its length decides which message is shown.
            StringBuilder sb = new StringBuilder();
            // When the folder is missing, nothing is deleted, no message appears and the list is
            // not refreshed.
            if (Directory.Exists(Application.StartupPath + "\\Temp"))
            {
                DirectoryInfo di = new DirectoryInfo(Application.StartupPath +
                    "\\Temp");
                // Only files directly in Temp are taken; subfolders and their contents are not
                // touched.
                FileInfo[] files = di.GetFiles();

                foreach (FileInfo fi in files)
                {
                    // Each failure is caught per file, so one failed file does not stop the rest
                    // from being deleted.
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception)
                    {
                        // The heading is added only before the first failed name, so it appears
                        // once.
                        if (sb.Length == 0) sb.Append("Nepodařilo se odstranit ty soubory:");
                        sb.Append("\n\t- ");
                        sb.Append(fi.Name);
                    }
                }

                if (sb.Length == 0) MessageBox.Show("Všechny soubory byly odstraněny!",
                    "Úspěšné odstranění", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show(sb.ToString(),
                    "Chyba při odstraňování", MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);

                // Rebuilt after deleting, so any files that could not be removed are still listed.
                info.CreateFileList(Application.StartupPath + "\\Temp");
            }
        }
    }
}
