/*
 * Modal dialog that asks what to do with a name that matched nothing: correct it and search again,
 * or remove it from the selection. InitForm puts the name into the label, the remove option and
 * the edit box. The radio and text handlers disable OK while the correction option is chosen and
 * its text is blank. OK copies the choice into RemoveObject and ObjectToSearch and closes with
 * DialogResult.OK, while Cancel closes with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Dialog shown when a typed name cannot be found.
    /// </summary>
    public class NameNotFoundForm : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdCorrectToResearch;
        private System.Windows.Forms.RadioButton rdRemove;
        private System.Windows.Forms.TextBox txtResearchItem;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;


        public NameNotFoundForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }




        /// <summary>
        /// Call this once, before the dialog is shown. The label and rdRemove texts hold a {0}
        /// placeholder from InitializeComponent, and the first call replaces it, so a second call
        /// leaves them unchanged. For "abc", the remove option reads Remove "abc" from selection.
        /// Setting the edit box text raises TextChanged, but no radio is checked yet, so OK stays
        /// enabled.
        /// </summary>
        public void InitForm(string search)
        {
            this.ObjectToSearch = search;
            this.txtResearchItem.Text = search;
            this.label1.Text = String.Format(label1.Text, search);
            this.rdRemove.Text = string.Format(rdRemove.Text, search);
        }




        #region public function

        public string ObjectToSearch
        {
            get;
            set;
        }





        public bool RemoveObject
        {
            get;
            set;
        }


        #endregion public function




        #region private function

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and the value
            // becomes what ShowDialog returns.
            this.DialogResult = DialogResult.Cancel;
        }



        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Neither radio button starts checked, so pressing OK before choosing one gives
            // RemoveObject false and uses the edit box text as the new search.
            this.RemoveObject = this.rdRemove.Checked;
            this.ObjectToSearch = this.txtResearchItem.Text;
            this.DialogResult = DialogResult.OK;
        }




        private void txtResearchItem_TextChanged(object sender, System.EventArgs e)
        {
            // Only the correction option ties OK to the text. While Remove is chosen, the box is
            // disabled and OK stays enabled.
            if (this.rdCorrectToResearch.Checked)
            {
                btnOK.Enabled = this.txtResearchItem.Text.Trim() != "";
            }
        }

        private void rdRemove_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdRemove.Checked)
            {
                txtResearchItem.Enabled = false;
                btnOK.Enabled = true;
            }
        }

        private void rdCorrectToResearch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdCorrectToResearch.Checked)
            {
                txtResearchItem.Enabled = true;
                // The text is checked again here because choosing Remove forced OK on; for
                // example, a blank box disables OK again.
                btnOK.Enabled = this.txtResearchItem.Text.Trim() != "";
            }
        }
        #endregion private function

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rdCorrectToResearch = new System.Windows.Forms.RadioButton();
            this.rdRemove = new System.Windows.Forms.RadioButton();
            this.txtResearchItem = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(341, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "An object named \"{0}\" cannot be found. "
                + "Ensure that you typed the object name "
                + "correctly, or remove this object from the selection.";
            // 
            // rdCorrectToResearch
            // 
            this.rdCorrectToResearch.AutoSize = true;
            this.rdCorrectToResearch.Location = new System.Drawing.Point(17, 60);
            this.rdCorrectToResearch.Name = "rdCorrectToResearch";
            this.rdCorrectToResearch.Size = new System.Drawing.Size(249, 17);
            this.rdCorrectToResearch.TabIndex = 1;
            this.rdCorrectToResearch.TabStop = true;
            this.rdCorrectToResearch.Text = "Correct this object information and search again";
            this.rdCorrectToResearch.UseVisualStyleBackColor = true;
            this.rdCorrectToResearch.CheckedChanged += new System.EventHandler(this.rdCorrectToResearch_CheckedChanged);
            // 
            // rdRemove
            // 
            this.rdRemove.AutoSize = true;
            this.rdRemove.Location = new System.Drawing.Point(17, 117);
            this.rdRemove.Name = "rdRemove";
            this.rdRemove.Size = new System.Drawing.Size(160, 17);
            this.rdRemove.TabIndex = 2;
            this.rdRemove.TabStop = true;
            this.rdRemove.Text = "Remove \"{0}\" from selection";
            this.rdRemove.UseVisualStyleBackColor = true;
            this.rdRemove.CheckedChanged += new System.EventHandler(this.rdRemove_CheckedChanged);
            // 
            // txtResearchItem
            // 
            this.txtResearchItem.Location = new System.Drawing.Point(37, 84);
            this.txtResearchItem.Name = "txtResearchItem";
            this.txtResearchItem.Size = new System.Drawing.Size(289, 20);
            this.txtResearchItem.TabIndex = 3;
            this.txtResearchItem.TextChanged += new System.EventHandler(this.txtResearchItem_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(332, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(251, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // NameNotFoundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 181);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtResearchItem);
            this.Controls.Add(this.rdRemove);
            this.Controls.Add(this.rdCorrectToResearch);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameNotFoundForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Name Not Found";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
