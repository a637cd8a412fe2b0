/*
 * Shows one VyberPredmetu control per entry of Setup.VybranePredmety, stacked vertically. On OK it
 * copies each control's eight flags back onto the entry at the same position, so the controls must
 * stay in list order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrijemMaterialu
{
    public partial class FormVyberPredmetu : Form
    {
        public FormVyberPredmetu()
        {
            InitializeComponent();

            Int32 top = 13;
            for (Int32 i = 0; i < Setup.VybranePredmety.Count; i++)
            {
                VyberPredmetu vp = new VyberPredmetu(Setup.VybranePredmety[i]);
                vp.Location = new Point(13, top);
                // Each control takes 76 pixels; with three subjects top ends at 13 + 3·76 = 241
                // and the form height becomes 281.
                top += 76;
                this.Controls.Add(vp);
            }
            this.Height = top + 40;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Int32 pom = 0;
            for (Int32 i = 0; i < this.Controls.Count; i++)
            {
                // The two buttons are also in Controls; the cast skips them, and pom counts only
                // subject controls so it can index the list.
                VyberPredmetu v = this.Controls[i] as VyberPredmetu;
                if (v != null)
                {
                    Setup.VybranePredmety[pom].Cviceni = v.Cviceni;
                    Setup.VybranePredmety[pom].Prednasky = v.Prednasky;
                    Setup.VybranePredmety[pom].Zapocet = v.Zapocet;
                    Setup.VybranePredmety[pom].Zkouska = v.Zkouska;
                    Setup.VybranePredmety[pom].SemPrace = v.SemPrace;
                    Setup.VybranePredmety[pom].LabMereni = v.LabMereni;
                    Setup.VybranePredmety[pom].Literatura = v.Literatura;
                    Setup.VybranePredmety[pom].Ostatni = v.Ostatni;
                    pom++;
                }
            }
        }
    }
}
