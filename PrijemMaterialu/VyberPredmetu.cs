/*
 * Shows one Predmet as a GroupBox: a header checkbox with the subject's name, and eight checkboxes
 * for kinds of material, each started from the matching Predmet flag. Clicking the header copies
 * its state to seven of those boxes, and Ostatni is left alone. The header starts checked only
 * when those seven are all checked, and it is set only once, in the constructor. The public bool
 * properties read and write the live checkbox states, so a caller reads the user's choices from
 * them after editing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrijemMaterialu.brasanex;

namespace PrijemMaterialu
{
    /// <summary>
    /// Misto pro vyber jednoch predmetu
    /// </summary>
    class VyberPredmetu : GroupBox
    {
        /// <summary>
        /// The field named predmet is the header checkbox, and it shares its name with the
        /// constructor parameter.
        /// </summary>
        private CheckBox predmet, cviceni, prednasky, zkouska, zapocet, semPrace, labMereni, literatura, ostatni;

        /// <summary>
        /// The eight material boxes sit in two rows (y 19 and 43) across four columns (x 6, 89,
        /// 163, 290), and the tab order runs down each column.
        /// </summary>
        public VyberPredmetu(Predmet predmet) 
        {
            Height = 71;
            Width = 370;

            // Inside the constructor, this.predmet is the header checkbox, while plain predmet is
            // the Predmet parameter that supplies the name and flags.
            this.predmet=new CheckBox();
            this.predmet.Text=predmet.Nazev;
            this.predmet.AutoSize = true;
            this.predmet.TabIndex = 0;
            // A y of -1 places the header checkbox on the GroupBox's top border, so it stands
            // where a caption would be.
            this.predmet.Location = new Point(18, -1);
            this.predmet.Size = new Size(80, 17);
            this.predmet.Padding = new Padding(5, 0, 0, 0);
            this.predmet.ForeColor = Color.Blue;
            // The handler is on Click rather than CheckedChanged, so setting Checked in code, as
            // at the end of the constructor, does not overwrite the material boxes.
            this.predmet.Click += new EventHandler(predmet_Click);
            this.Controls.Add(this.predmet);


            prednasky = new CheckBox();
            prednasky.Text = "Přednášky";
            prednasky.AutoSize = true;
            prednasky.Checked = predmet.Prednasky;
            prednasky.TabIndex = 1;
            prednasky.Location = new Point(6, 19);
            prednasky.Size = new Size(77, 17);
            Controls.Add(prednasky);

            cviceni = new CheckBox();
            cviceni.Text = "Cvičení";
            cviceni.AutoSize = true;
            cviceni.Checked = predmet.Cviceni;
            cviceni.TabIndex = 2;
            cviceni.Location = new Point(6, 43);
            cviceni.Size = new Size(63, 17);
            Controls.Add(cviceni);

            zkouska = new CheckBox();
            zkouska.Text = "Zkoušky";
            zkouska.AutoSize = true;
            zkouska.Checked = predmet.Zkouska;
            zkouska.TabIndex = 3;
            zkouska.Location = new Point(89, 19);
            zkouska.Size = new Size(68, 17);
            Controls.Add(zkouska);

            zapocet = new CheckBox();
            zapocet.Text = "Zápočet";
            zapocet.AutoSize = true;
            zapocet.Checked = predmet.Zapocet;
            zapocet.TabIndex = 4;
            zapocet.Location = new Point(89, 43);
            zapocet.Size = new Size(66, 17);
            Controls.Add(zapocet);

            semPrace = new CheckBox();
            semPrace.Text = "Semestrální práce";
            semPrace.AutoSize = true;
            semPrace.Checked = predmet.SemPrace;
            semPrace.TabIndex = 5;
            semPrace.Location = new Point(163, 19);
            semPrace.Size = new Size(112, 17);
            Controls.Add(semPrace);

            labMereni = new CheckBox();
            labMereni.Text = "Laboratorní měření";
            labMereni.AutoSize = true;
            labMereni.Checked = predmet.LabMereni;
            labMereni.TabIndex = 6;
            labMereni.Location = new Point(163, 43);
            labMereni.Size = new Size(118, 17);
            Controls.Add(labMereni);

            literatura = new CheckBox();
            literatura.Text = "Literatura";
            literatura.AutoSize = true;
            literatura.Checked = predmet.Literatura;
            literatura.TabIndex = 7;
            literatura.Location = new Point(290, 19);
            literatura.Size = new Size(100, 17);
            Controls.Add(literatura);

            ostatni = new CheckBox();
            ostatni.Text = "Ostatní";
            ostatni.AutoSize = true;
            ostatni.Checked = predmet.Ostatni;
            ostatni.TabIndex = 8;
            ostatni.Location = new Point(290, 43);
            ostatni.Size = new Size(100, 17);
            Controls.Add(ostatni);

            // The properties return the checkbox states that were just set from the Predmet. For
            // example, if all seven flags are true and Ostatni is false, the header starts
            // checked. If any one of the seven is false, it starts unchecked.
            if ((Cviceni)&&(Prednasky)&&(Zapocet)&&(Zkouska)&&(SemPrace)&&(LabMereni)&&(Literatura))
            {
                this.predmet.Checked = true;
            }
            else
            {
                this.predmet.Checked = false;
            }

        }
       

        /// <summary>
        /// Click is raised after the checkbox has toggled itself, so predmet.Checked already holds
        /// the new state that gets copied down.
        /// </summary>
        private void predmet_Click(object sender, EventArgs e)
        {
            cviceni.Checked = predmet.Checked;
            prednasky.Checked = predmet.Checked;
            zkouska.Checked = predmet.Checked;
            zapocet.Checked = predmet.Checked;
            semPrace.Checked = predmet.Checked;
            labMereni.Checked = predmet.Checked;
            literatura.Checked = predmet.Checked;
        }

        /// <summary>
        /// Each property reads or sets the checkbox directly. Setting one in code does not change
        /// the header checkbox.
        /// </summary>
        public bool Cviceni 
        {
            get { return cviceni.Checked; }
            set { cviceni.Checked = value; }
        }
        
        public bool Prednasky
        {
            get { return prednasky.Checked; }
            set { prednasky.Checked = value; }
        }

        public bool Zapocet
        {
            get { return zapocet.Checked; }
            set { zapocet.Checked = value; }
        }

        public bool Zkouska
        {
            get { return zkouska.Checked; }
            set { zkouska.Checked = value; }
        }

        public bool SemPrace
        {
            get { return semPrace.Checked; }
            set { semPrace.Checked = value; }
        }

        public bool LabMereni
        {
            get { return labMereni.Checked; }
            set { labMereni.Checked = value; }
        }

        public bool Literatura
        {
            get { return literatura.Checked; }
            set { literatura.Checked = value; }
        }

        /// <summary>
        /// Ostatni is neither changed by a header click nor counted when the header's starting
        /// state is decided.
        /// </summary>
        public bool Ostatni
        {
            get { return ostatni.Checked; }
            set { ostatni.Checked = value; }
        }
      }
}
