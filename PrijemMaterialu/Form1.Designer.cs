using System.Windows.Forms;

namespace PrijemMaterialu
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItemNabidka;
        private ToolStripMenuItem menuItemPredmety;
        private ToolStripMenuItem menuItemVybratVse;
        private ToolStripMenuItem menuItemStazeneSoubory;
        private ToolStripMenuItem menuItemSpoustetSWindows;
        private ToolStripMenuItem menuItemAktualizovat;
        private ToolStripMenuItem menuItemKonec;
        private TabControl tabControl;
        private TabPage tabPageMaterialy;
        private TabPage tabPageSdeleni;
        private PanelMaterialuColection panelMaterialu;
        private PanelSdeleniColection panelSdeleni;
        private Timer timerAktualizace;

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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemNabidka = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPredmety = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemVybratVse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStazeneSoubory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpoustetSWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAktualizovat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemKonec = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMaterialy = new System.Windows.Forms.TabPage();
            this.tabPageSdeleni = new System.Windows.Forms.TabPage();
            this.panelMaterialu = new PrijemMaterialu.PanelMaterialuColection();
            this.panelSdeleni = new PrijemMaterialu.PanelSdeleniColection();
            this.timerAktualizace = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageMaterialy.SuspendLayout();
            this.tabPageSdeleni.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNabidka});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(680, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuItemNabidka
            // 
            this.menuItemNabidka.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPredmety,
            this.menuItemVybratVse,
            this.menuItemStazeneSoubory,
            this.menuItemSpoustetSWindows,
            this.menuItemAktualizovat,
            this.menuItemKonec});
            this.menuItemNabidka.Name = "menuItemNabidka";
            this.menuItemNabidka.Text = "Nabídka";
            // 
            // menuItemPredmety
            // 
            this.menuItemPredmety.Name = "menuItemPredmety";
            this.menuItemPredmety.Text = "Předměty";
            this.menuItemPredmety.Click += new System.EventHandler(this.menuItemPredmety_Click);
            // 
            // menuItemVybratVse
            // 
            this.menuItemVybratVse.Name = "menuItemVybratVse";
            this.menuItemVybratVse.Text = "Vybrat vše";
            this.menuItemVybratVse.Click += new System.EventHandler(this.menuItemVybratVse_Click);
            // 
            // menuItemStazeneSoubory
            // 
            this.menuItemStazeneSoubory.Name = "menuItemStazeneSoubory";
            this.menuItemStazeneSoubory.Text = "Stažené soubory";
            this.menuItemStazeneSoubory.Click += new System.EventHandler(this.menuItemStazeneSoubory_Click);
            // 
            // menuItemSpoustetSWindows
            // 
            this.menuItemSpoustetSWindows.Name = "menuItemSpoustetSWindows";
            this.menuItemSpoustetSWindows.Text = "Spouštět s Windows";
            this.menuItemSpoustetSWindows.Click += new System.EventHandler(this.menuItemSpoustetSWindows_Click);
            // 
            // menuItemAktualizovat
            // 
            this.menuItemAktualizovat.Name = "menuItemAktualizovat";
            this.menuItemAktualizovat.Text = "Aktualizovat";
            this.menuItemAktualizovat.Click += new System.EventHandler(this.menuItemAktualizovat_Click);
            // 
            // menuItemKonec
            // 
            this.menuItemKonec.Name = "menuItemKonec";
            this.menuItemKonec.Text = "Konec";
            this.menuItemKonec.Click += new System.EventHandler(this.menuItemKonec_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageMaterialy);
            this.tabControl.Controls.Add(this.tabPageSdeleni);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(680, 536);
            this.tabControl.TabIndex = 1;
            // 
            // tabPageMaterialy
            // 
            this.tabPageMaterialy.AutoScroll = true;
            this.tabPageMaterialy.BackColor = System.Drawing.Color.White;
            this.tabPageMaterialy.Controls.Add(this.panelMaterialu);
            this.tabPageMaterialy.Location = new System.Drawing.Point(4, 22);
            this.tabPageMaterialy.Name = "tabPageMaterialy";
            this.tabPageMaterialy.Size = new System.Drawing.Size(672, 510);
            this.tabPageMaterialy.TabIndex = 0;
            this.tabPageMaterialy.Text = "Materiály";
            // 
            // tabPageSdeleni
            // 
            this.tabPageSdeleni.Controls.Add(this.panelSdeleni);
            this.tabPageSdeleni.Location = new System.Drawing.Point(4, 22);
            this.tabPageSdeleni.Name = "tabPageSdeleni";
            this.tabPageSdeleni.Size = new System.Drawing.Size(672, 510);
            this.tabPageSdeleni.TabIndex = 1;
            this.tabPageSdeleni.Text = "Sdělení";
            // 
            // panelMaterialu
            // 
            this.panelMaterialu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMaterialu.Location = new System.Drawing.Point(0, 0);
            this.panelMaterialu.Name = "panelMaterialu";
            this.panelMaterialu.Size = new System.Drawing.Size(652, 10);
            this.panelMaterialu.TabIndex = 0;
            // 
            // panelSdeleni
            // 
            this.panelSdeleni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSdeleni.Location = new System.Drawing.Point(0, 0);
            this.panelSdeleni.Name = "panelSdeleni";
            this.panelSdeleni.Size = new System.Drawing.Size(672, 510);
            this.panelSdeleni.TabIndex = 0;
            // 
            // timerAktualizace
            // 
            this.timerAktualizace.Tick += new System.EventHandler(this.timerAktualizace_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 560);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Příjem materiálů";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageMaterialy.ResumeLayout(false);
            this.tabPageSdeleni.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
