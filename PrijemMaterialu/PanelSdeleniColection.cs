/*
 * A scrolling white panel that stacks PanelSdeleni messages vertically, each new one placed below
 * all existing controls with a 10-pixel gap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrijemMaterialu
{
    class PanelSdeleniColection : Panel
    {
        public PanelSdeleniColection()
        {
            AutoScroll = true;
            BackColor = Color.White;
        }
        public void AddSdeleni(string sdeleni, string predmet, DateTime casUkonceni, bool isNew)
        {
            PanelSdeleni panel = new PanelSdeleni(sdeleni, predmet,
            casUkonceni, isNew);
            // Top is 1 plus every existing control's height plus 10, minus the scroll offset to
            // give a client position when scrolled.
            int i = 1;
            for (int j = 0; j < Controls.Count; j++)
            {
                i += Controls[j].Height + 10;
            }
            panel.Location = new Point(1, i - VerticalScroll.Value);
            panel.Width = this.Width - 20;
            this.Controls.Add(panel);
        }
    }
}
