using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using robotManager.Helpful;
using robotManager.Products;

using wManager.Wow.ObjectManager;


using wManager.Wow.Helpers;

using wManager.Wow.Enums;

using System.Collections.Generic;





namespace Tracker
{

    /// <summary>
    /// Window for choosing creature and object tracking categories and unit names. Closing it stops
    /// the product.
    /// </summary>
    public class FormTracker : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private ListBox listBoxCreatureFlags;
        private ListBox listBoxObjectFlags;
        private TextBox textBoxAdd;
        private ListBox listBoxCreatureChosen;
        private ListBox listBoxObjectChosen;
        private ListBox listBoxTracked;
        private Button buttonAddTracked;
        private Button buttonDelTracked;
        private Button buttonAddObject;
        private Button buttonDelObject;
        private Button buttonAddCreature;
        private Button buttonDelCreature;
        private System.Windows.Forms.Timer timer1;
        // Whether the last tick marked units by name, so that emptying the list clears them once.
        private bool _namesTracked;

        /// <summary>

        /// Required designer variable.

        /// </summary>

        private Container components = null;



        public FormTracker()
        {
            // Required designer code

            InitializeComponent();

            Control_languages();

            Control_Boxes();
            // Both chosen lists are still empty here, so opening the window sends empty category
            // lists.
            Control_Effects();

        }

        private void Control_languages()
        {
            label3.Text = Translate.Get("Track Creatures") + " : ";
            label2.Text = Translate.Get("Track Objects") + " : ";
            label1.Text = Translate.Get("Listed") + " : ";
            this.Text = Translate.Get("Tracker - Creatures/Objects");

        }

        private void Control_Boxes()
        {

            //Creature
            foreach (string flag in Enum.GetNames(typeof(TrackCreatureFlags)))
            {

                // Control_Effects passes these names on unchanged, so each entry must stay an enum
                // name.
                listBoxCreatureFlags.Items.Add(flag);

            }

            foreach (string flag in Enum.GetNames(typeof(TrackObjectFlags)))
            {

                listBoxObjectFlags.Items.Add(flag);

            }

        }

        /// <summary>
        /// Removes the selected names from the tracked list.
        /// </summary>
        private void buttonDelTracked_Click(object sender, EventArgs e)
        {
            if (listBoxTracked.SelectedItems.Count > 0)
            {
                // Indices are walked from the highest down so that each removal leaves the lower
                // indices valid.
                for (int i = listBoxTracked.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    listBoxTracked.Items.RemoveAt(listBoxTracked.SelectedIndices[i]);
                }
            }

        }


        private void buttonAddTracked_Click(object sender, EventArgs e)
        {

            // Text made only of spaces is rejected. The duplicate check compares exact text, so
            // "Wolf" and "Wolf " are both accepted.
            if (textBoxAdd.Text.Replace(" ", "").Length > 0 && !listBoxTracked.Items.Contains(textBoxAdd.Text))
            {

                listBoxTracked.Items.Add(textBoxAdd.Text);

                textBoxAdd.Text = "";

            }

        }

        private void buttonAddObject_Click(object sender, EventArgs e)
        {

            if (listBoxObjectFlags.SelectedItems.Count > 0)
            {

                for (int i = listBoxObjectFlags.SelectedIndices.Count - 1; i >= 0; i--)
                {

                    // Categories already chosen are skipped, so repeated clicks add no duplicates.
                    if (!listBoxObjectChosen.Items.Contains(listBoxObjectFlags.Items[listBoxObjectFlags.SelectedIndices[i]]))
                    {

                        listBoxObjectChosen.Items.Add(listBoxObjectFlags.Items[listBoxObjectFlags.SelectedIndices[i]]);

                    }
                }

                // The whole chosen list is sent each time, not just the change.
                Control_Effects();

            }

        }

        private void buttonDelObject_Click(object sender, EventArgs e)
        {

            if (listBoxObjectChosen.SelectedItems.Count > 0)
            {

                for (int i = listBoxObjectChosen.SelectedIndices.Count - 1; i >= 0; i--)
                {

                    listBoxObjectChosen.Items.RemoveAt(listBoxObjectChosen.SelectedIndices[i]);

                }

                Control_Effects();

            }

        }

        private void buttonAddCreature_Click(object sender, EventArgs e)
        {

            if (listBoxCreatureFlags.SelectedItems.Count > 0)
            {

                for (int i = listBoxCreatureFlags.SelectedIndices.Count - 1; i >= 0; i--)
                {

                    if (!listBoxCreatureChosen.Items.Contains(listBoxCreatureFlags.Items[listBoxCreatureFlags.SelectedIndices[i]]))
                    {

                        listBoxCreatureChosen.Items.Add(listBoxCreatureFlags.Items[listBoxCreatureFlags.SelectedIndices[i]]);

                    }
                }

                Control_Effects();

            }

        }

        private void buttonDelCreature_Click(object sender, EventArgs e)
        {

            if (listBoxCreatureChosen.SelectedItems.Count > 0)
            {

                for (int i = listBoxCreatureChosen.SelectedIndices.Count - 1; i >= 0; i--)
                {

                    listBoxCreatureChosen.Items.RemoveAt(listBoxCreatureChosen.SelectedIndices[i]);

                }

                Control_Effects();

            }

        }

        /// <summary>
        /// Collects the chosen creature and object category names and passes each complete list to
        /// the tracker.
        /// </summary>
        private void Control_Effects()
        {

            List<string> creatureFlags = new List<string>();

            for (int i = 0; i <= listBoxCreatureChosen.Items.Count - 1; i++)
            {

                creatureFlags.Add(listBoxCreatureChosen.Items[i].ToString());

            }



            wManager.Wow.Helpers.Tracker.TrackCreatureFlags(creatureFlags);



            List<string> objectFlags = new List<string>();

            for (int i = 0; i <= listBoxObjectChosen.Items.Count - 1; i++)
            {

                objectFlags.Add(listBoxObjectChosen.Items[i].ToString());

            }



            wManager.Wow.Helpers.Tracker.TrackObjectFlags(objectFlags);



        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Any exception is swallowed so a failed tick does not leave the handler, and the next
            // tick tries again.
            try
            {
                // Stopping from the product side reaches this check on the next tick, which closes
                // the window.
                if (!robotManager.Products.Products.IsStarted)
                {
                    Close();
                }
                // With an empty list units are left alone, except for one pass after the list is
                // emptied, which clears the marks set before.
                if (listBoxTracked.Items.Count > 0 || _namesTracked)
                {
                    //name
                    List<string> names = new List<string>();

                    for (int i = 0; i <= listBoxTracked.Items.Count - 1; i++)
                    {

                        names.Add(listBoxTracked.Items[i].ToString());

                        Others.DoEvents();

                    }

                    List<WoWUnit> units = new List<WoWUnit>();

                    units.AddRange(ObjectManager.GetObjectWoWUnit());

                    for (int i = 0; i <= units.Count - 1; i++)
                    {

                        // Units whose name is not listed are cleared. The match is exact and
                        // case-sensitive.
                        units[i].IsTracked = names.Contains(units[i].Name);

                        Others.DoEvents();

                    }

                    _namesTracked = names.Count > 0;

                }

            }

            catch
            {


            }

        }

        private void FormTracker_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The timer is disabled first so no tick runs while the product is being stopped.
            timer1.Enabled = false;

            robotManager.Products.Products.ProductStop();

        }

        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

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

            this.components = new Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTracker));

            this.listBoxCreatureFlags = new ListBox();

            this.listBoxObjectFlags = new ListBox();

            this.textBoxAdd = new TextBox();

            this.listBoxCreatureChosen = new ListBox();

            this.listBoxObjectChosen = new ListBox();

            this.listBoxTracked = new ListBox();

            this.buttonAddTracked = new Button();

            this.buttonDelTracked = new Button();

            this.buttonAddObject = new Button();

            this.buttonDelObject = new Button();

            this.buttonAddCreature = new Button();

            this.buttonDelCreature = new Button();

            this.label1 = new Label();

            this.label2 = new Label();

            this.label3 = new Label();

            this.timer1 = new System.Windows.Forms.Timer(this.components);

            this.SuspendLayout();

            // 

            // listBoxCreatureFlags

            // 

            this.listBoxCreatureFlags.FormattingEnabled = true;

            this.listBoxCreatureFlags.Location = new Point(12, 35);

            this.listBoxCreatureFlags.Name = "listBoxCreatureFlags";

            this.listBoxCreatureFlags.Size = new Size(133, 95);

            this.listBoxCreatureFlags.TabIndex = 0;

            // 

            // listBoxObjectFlags

            // 

            this.listBoxObjectFlags.FormattingEnabled = true;

            this.listBoxObjectFlags.Location = new Point(12, 161);

            this.listBoxObjectFlags.Name = "listBoxObjectFlags";

            this.listBoxObjectFlags.Size = new Size(133, 95);

            this.listBoxObjectFlags.TabIndex = 1;

            // 

            // textBoxAdd

            // 

            this.textBoxAdd.Location = new Point(12, 295);

            this.textBoxAdd.Name = "textBoxAdd";

            this.textBoxAdd.Size = new Size(133, 22);

            this.textBoxAdd.TabIndex = 2;

            // 

            // listBoxCreatureChosen

            // 

            this.listBoxCreatureChosen.FormattingEnabled = true;

            this.listBoxCreatureChosen.Location = new Point(194, 35);

            this.listBoxCreatureChosen.Name = "listBoxCreatureChosen";

            this.listBoxCreatureChosen.Size = new Size(133, 95);

            this.listBoxCreatureChosen.TabIndex = 3;

            // 

            // listBoxObjectChosen

            // 

            this.listBoxObjectChosen.FormattingEnabled = true;

            this.listBoxObjectChosen.Location = new Point(194, 161);

            this.listBoxObjectChosen.Name = "listBoxObjectChosen";

            this.listBoxObjectChosen.Size = new Size(133, 95);

            this.listBoxObjectChosen.TabIndex = 4;

            // 

            // listBoxTracked

            // 

            this.listBoxTracked.FormattingEnabled = true;

            this.listBoxTracked.Location = new Point(194, 275);

            this.listBoxTracked.Name = "listBoxTracked";

            this.listBoxTracked.Size = new Size(133, 69);

            this.listBoxTracked.TabIndex = 5;

            // 

            // buttonAddTracked

            // 

            this.buttonAddTracked.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonAddTracked.Location = new Point(151, 284);

            this.buttonAddTracked.Name = "buttonAddTracked";

            this.buttonAddTracked.Size = new Size(37, 22);

            this.buttonAddTracked.TabIndex = 6;

            this.buttonAddTracked.Text = ">";

            this.buttonAddTracked.Click += new System.EventHandler(this.buttonAddTracked_Click);

            // 

            // buttonDelTracked

            // 

            this.buttonDelTracked.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonDelTracked.Location = new Point(151, 312);

            this.buttonDelTracked.Name = "buttonDelTracked";

            this.buttonDelTracked.Size = new Size(37, 22);

            this.buttonDelTracked.TabIndex = 7;

            this.buttonDelTracked.Text = "<";

            this.buttonDelTracked.Click += new System.EventHandler(this.buttonDelTracked_Click);

            // 

            // buttonAddObject

            // 

            this.buttonAddObject.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonAddObject.Location = new Point(151, 179);

            this.buttonAddObject.Name = "buttonAddObject";

            this.buttonAddObject.Size = new Size(37, 22);

            this.buttonAddObject.TabIndex = 8;

            this.buttonAddObject.Text = ">";

            this.buttonAddObject.Click += new System.EventHandler(this.buttonAddObject_Click);

            // 

            // buttonDelObject

            // 

            this.buttonDelObject.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonDelObject.Location = new Point(151, 207);

            this.buttonDelObject.Name = "buttonDelObject";

            this.buttonDelObject.Size = new Size(37, 22);

            this.buttonDelObject.TabIndex = 9;

            this.buttonDelObject.Text = "<";

            this.buttonDelObject.Click += new System.EventHandler(this.buttonDelObject_Click);

            // 

            // buttonAddCreature

            // 

            this.buttonAddCreature.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonAddCreature.Location = new Point(151, 57);

            this.buttonAddCreature.Name = "buttonAddCreature";

            this.buttonAddCreature.Size = new Size(37, 22);

            this.buttonAddCreature.TabIndex = 10;

            this.buttonAddCreature.Text = ">";

            this.buttonAddCreature.Click += new System.EventHandler(this.buttonAddCreature_Click);

            // 

            // buttonDelCreature

            // 

            this.buttonDelCreature.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            this.buttonDelCreature.Location = new Point(151, 85);

            this.buttonDelCreature.Name = "buttonDelCreature";

            this.buttonDelCreature.Size = new Size(37, 22);

            this.buttonDelCreature.TabIndex = 11;

            this.buttonDelCreature.Text = "<";

            this.buttonDelCreature.Click += new System.EventHandler(this.buttonDelCreature_Click);

            // 

            // label1

            // 

            this.label1.Location = new Point(12, 266);

            this.label1.Name = "label1";

            this.label1.Size = new Size(75, 23);

            this.label1.TabIndex = 12;

            this.label1.Text = "Add tracked";

            // 

            // label2

            // 

            this.label2.Location = new Point(12, 136);

            this.label2.Name = "label2";

            this.label2.Size = new Size(75, 23);

            this.label2.TabIndex = 13;

            this.label2.Text = "Track Objects";

            // 

            // label3

            // 

            this.label3.Location = new Point(12, 12);

            this.label3.Name = "label3";

            this.label3.Size = new Size(75, 23);

            this.label3.TabIndex = 14;

            this.label3.Text = "Track Creatures";

            // 

            // timer1

            // 

            this.timer1.Enabled = true;

            this.timer1.Interval = 1000;

            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            // 

            // FormTracker

            // 

            this.AutoScaleMode = AutoScaleMode.None;

            this.ClientSize = new Size(339, 353);

            this.Controls.Add(this.label3);

            this.Controls.Add(this.label2);

            this.Controls.Add(this.label1);

            this.Controls.Add(this.buttonDelCreature);

            this.Controls.Add(this.buttonAddCreature);

            this.Controls.Add(this.buttonDelObject);

            this.Controls.Add(this.buttonAddObject);

            this.Controls.Add(this.buttonDelTracked);

            this.Controls.Add(this.buttonAddTracked);

            this.Controls.Add(this.listBoxTracked);

            this.Controls.Add(this.listBoxObjectChosen);

            this.Controls.Add(this.listBoxCreatureChosen);

            this.Controls.Add(this.textBoxAdd);

            this.Controls.Add(this.listBoxObjectFlags);

            this.Controls.Add(this.listBoxCreatureFlags);

            this.DoubleBuffered = true;

            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));

            this.MaximizeBox = false;

            this.MaximumSize = new Size(355, 392);

            this.MinimumSize = new Size(355, 392);

            this.Name = "FormTracker";

            this.Text = "Tracker - Creatures/Objects";

            this.FormClosing += new FormClosingEventHandler(this.FormTracker_FormClosing);

            this.ResumeLayout(false);

            this.PerformLayout();

        }



        #endregion

    }
}
