using System.Windows.Forms;

namespace PrijemMaterialu
{
    partial class FormSaveFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label labelPopis;
        private Label labelSoubor;
        private ProgressBar progressBar;
        private Button buttonOtevrit;
        private Button buttonUlozit;
        private Button buttonZrusit;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be 
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPopis = new System.Windows.Forms.Label();
            this.labelSoubor = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonOtevrit = new System.Windows.Forms.Button();
            this.buttonUlozit = new System.Windows.Forms.Button();
            this.buttonZrusit = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // labelPopis
            // 
            this.labelPopis.AutoSize = true;
            this.labelPopis.Location = new System.Drawing.Point(12, 12);
            this.labelPopis.Name = "labelPopis";
            this.labelPopis.Size = new System.Drawing.Size(180, 13);
            this.labelPopis.TabIndex = 0;
            this.labelPopis.Text = "Co chcete udělat se souborem?";
            // 
            // labelSoubor
            // 
            this.labelSoubor.AutoSize = true;
            this.labelSoubor.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.labelSoubor.Location = new System.Drawing.Point(12, 32);
            this.labelSoubor.Name = "labelSoubor";
            this.labelSoubor.Size = new System.Drawing.Size(0, 13);
            this.labelSoubor.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 55);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(336, 18);
            this.progressBar.TabIndex = 2;
            // 
            // buttonOtevrit
            // 
            this.buttonOtevrit.Location = new System.Drawing.Point(111, 83);
            this.buttonOtevrit.Name = "buttonOtevrit";
            this.buttonOtevrit.Size = new System.Drawing.Size(75, 23);
            this.buttonOtevrit.TabIndex = 3;
            this.buttonOtevrit.Text = "Otevřít";
            this.buttonOtevrit.UseVisualStyleBackColor = true;
            this.buttonOtevrit.Click += new System.EventHandler(this.buttonOtevrit_Click);
            // 
            // buttonUlozit
            // 
            this.buttonUlozit.Location = new System.Drawing.Point(192, 83);
            this.buttonUlozit.Name = "buttonUlozit";
            this.buttonUlozit.Size = new System.Drawing.Size(75, 23);
            this.buttonUlozit.TabIndex = 4;
            this.buttonUlozit.Text = "Uložit";
            this.buttonUlozit.UseVisualStyleBackColor = true;
            this.buttonUlozit.Click += new System.EventHandler(this.buttonUlozit_Click);
            // 
            // buttonZrusit
            // 
            this.buttonZrusit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonZrusit.Location = new System.Drawing.Point(273, 83);
            this.buttonZrusit.Name = "buttonZrusit";
            this.buttonZrusit.Size = new System.Drawing.Size(75, 23);
            this.buttonZrusit.TabIndex = 5;
            this.buttonZrusit.Text = "Zrušit";
            this.buttonZrusit.UseVisualStyleBackColor = true;
            // 
            // FormSaveFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonZrusit;
            this.ClientSize = new System.Drawing.Size(360, 116);
            this.Controls.Add(this.labelPopis);
            this.Controls.Add(this.labelSoubor);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonOtevrit);
            this.Controls.Add(this.buttonUlozit);
            this.Controls.Add(this.buttonZrusit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaveFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stažení souboru";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSaveFile_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
