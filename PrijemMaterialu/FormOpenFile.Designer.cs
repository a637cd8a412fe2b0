using System.Windows.Forms;

namespace PrijemMaterialu
{
    partial class FormOpenFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private FileOpen.InfoOpenFileCollection info;
        private Button buttonAktualizovat;
        private Button buttonSmazatSoubory;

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
            this.info = new FileOpen.InfoOpenFileCollection();
            this.buttonAktualizovat = new System.Windows.Forms.Button();
            this.buttonSmazatSoubory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // info
            // 
            this.info.AutoScroll = true;
            this.info.BackColor = System.Drawing.Color.White;
            this.info.Location = new System.Drawing.Point(10, 10);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(510, 300);
            this.info.TabIndex = 0;
            // 
            // buttonAktualizovat
            // 
            this.buttonAktualizovat.Location = new System.Drawing.Point(10, 317);
            this.buttonAktualizovat.Name = "buttonAktualizovat";
            this.buttonAktualizovat.Size = new System.Drawing.Size(75, 23);
            this.buttonAktualizovat.TabIndex = 1;
            this.buttonAktualizovat.Text = "Aktualizovat";
            this.buttonAktualizovat.UseVisualStyleBackColor = true;
            this.buttonAktualizovat.Click += new System.EventHandler(this.buttonAktualizovat_Click);
            // 
            // buttonSmazatSoubory
            // 
            this.buttonSmazatSoubory.Location = new System.Drawing.Point(91, 317);
            this.buttonSmazatSoubory.Name = "buttonSmazatSoubory";
            this.buttonSmazatSoubory.Size = new System.Drawing.Size(93, 23);
            this.buttonSmazatSoubory.TabIndex = 2;
            this.buttonSmazatSoubory.Text = "Smazat soubory";
            this.buttonSmazatSoubory.UseVisualStyleBackColor = true;
            this.buttonSmazatSoubory.Click += new System.EventHandler(this.buttonSmazatSoubory_Click);
            // 
            // FormOpenFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 348);
            this.Controls.Add(this.info);
            this.Controls.Add(this.buttonSmazatSoubory);
            this.Controls.Add(this.buttonAktualizovat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOpenFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Seznam otevřených souborů";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOpenFile_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
