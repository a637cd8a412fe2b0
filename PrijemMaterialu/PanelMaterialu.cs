using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrijemMaterialu
{
    /// <summary>
    /// One material: a header line with subject, kind and semester, a line with its name and
    /// author, the details, and a link with the file's name that opens or downloads it.
    /// </summary>
    class PanelMaterialu : Panel
    {
        private string nazev;
        private string predmet;
        private string kategorie;
        private string podrobnosti;
        private string autor;
        private string semestr;
        private string extCesta;
        private bool isNew;
        private bool isActive;
        private int vyskaPodrobnosti;
        private LinkLabel odkaz;

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                // The same colours as a notice: active, new, or the plain window colour.
                if (isActive != value)
                {
                    isActive = value;
                    if (isActive) BackColor = Color.FromArgb(83, 169, 255);
                    else if (isNew) BackColor = Color.FromArgb(255, 215, 215);
                    else BackColor = SystemColors.Window;
                }
            }
        }

        public PanelMaterialu(string nazev, string predmet, string kategorie,
            string podrobnosti, string autor, string soubor, string semestr,
            string extCesta, bool isNew)
        {
            BackColor = Color.White;
            this.nazev = nazev;
            this.predmet = predmet;
            this.kategorie = kategorie;
            this.podrobnosti = podrobnosti;
            this.autor = autor;
            this.semestr = semestr;
            this.extCesta = extCesta;
            this.isNew = isNew;
            if (isNew) BackColor = Color.FromArgb(255, 215, 215);

            // Two header lines, the details wrapped at 600 pixels, then the link line.
            vyskaPodrobnosti = GetVyskaPodrobnosti();
            Height = 40 + vyskaPodrobnosti + 24;

            odkaz = new LinkLabel();
            odkaz.Text = soubor;
            odkaz.AutoSize = true;
            odkaz.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
            odkaz.LinkBehavior = LinkBehavior.HoverUnderline;
            odkaz.Location = new Point(4, Height - 20);
            odkaz.LinkClicked += new LinkLabelLinkClickedEventHandler(odkaz_LinkClicked);
            Controls.Add(odkaz);
        }

        private void odkaz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileOpen.Open(extCesta);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            IsActive = true;
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsActive = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font font = new Font("Tahoma", 8, GraphicsUnit.Point);
            Font fontHeading = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);

            Single x = 4;
            x = NakresliPolozku(g, "Předmět: ", predmet + ", ", x, 4, font, fontHeading);
            x = NakresliPolozku(g, "Kategorie: ", kategorie + ", ", x, 4, font, fontHeading);
            NakresliPolozku(g, "Semestr: ", semestr, x, 4, font, fontHeading);
            x = NakresliPolozku(g, "Název: ", nazev + ", ", 4, 22, font, fontHeading);
            NakresliPolozku(g, "Autor: ", autor, x, 22, font, fontHeading);
            g.DrawString(podrobnosti, font, Brushes.Black, new RectangleF(4, 40, 600, vyskaPodrobnosti));
        }

        /// <summary>
        /// Draws a bold label and its value on one line and returns where the next one starts.
        /// </summary>
        private Single NakresliPolozku(Graphics g, string popis, string hodnota, Single x, Single y,
            Font font, Font fontHeading)
        {
            // The space after a label counts, as it does when measuring the value.
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            g.DrawString(popis, fontHeading, Brushes.Black, x, y);
            x += g.MeasureString(popis, fontHeading, PointF.Empty, format).Width;
            g.DrawString(hodnota, font, Brushes.Black, x, y);
            return x + g.MeasureString(hodnota, font, PointF.Empty, format).Width;
        }

        private int GetVyskaPodrobnosti()
        {
            using (Graphics g = CreateGraphics())
            {
                Font font = new Font("Tahoma", 8, GraphicsUnit.Point);
                return (int)g.MeasureString(podrobnosti, font, 600).Height + 1;
            }
        }
    }
}
