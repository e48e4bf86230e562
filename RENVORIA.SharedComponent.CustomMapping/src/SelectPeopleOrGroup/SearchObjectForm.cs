/*
 * Lets the user pick objects from a full list and adds their values to autoCompleteTextBox1. The
 * caller configures that box (DisplayMember, ValueMember, MultiSelect, Sources) through the public
 * field and reads it back on OK. InitControl fills lstObjects with the shown texts in the same
 * order as m_lstObjects, so a list index finds its object. The Add button and a double-click on
 * the list both run btnAdd_Click, which writes through the box's Value property. OK and Cancel
 * only set the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping.SelectPeopleOrGroup
{
    /// <summary>
    /// Dialog that lists the objects to search; picking them from the list adds them to
    /// autoCompleteTextBox1, which the caller reads on OK.
    /// </summary>
    public class SearchObjectForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        public RENVORIA.SharedComponent.CustomMapping.AutoCompleteTextBox autoCompleteTextBox1;
        private System.Windows.Forms.ListBox lstObjects;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Kept index-aligned with lstObjects.Items; replaced on each InitControl call.
        /// </summary>
        private List<object> m_lstObjects = new List<object>();

        public SearchObjectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the objects by the shown text of autoCompleteTextBox1, so its DisplayMember must
        /// be set first.
        /// </summary>
        public void InitControl(List<object> lstObjects)
        {
            m_lstObjects = lstObjects ?? new List<object>();
            this.lstObjects.Items.Clear();
            foreach (object item in m_lstObjects)
            {
                this.lstObjects.Items.Add(this.autoCompleteTextBox1.GetDisplayText(item));
            }
        }

        /// <summary>
        /// Adds the picked objects after the box's entries, or puts the first in its place when the
        /// box holds a single entry.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            foreach (int index in this.lstObjects.SelectedIndices)
            {
                string strValue = this.autoCompleteTextBox1.GetValue(m_lstObjects[index]);
                // Value turns the box's entries back into values, so the new value is joined to
                // them. For example, with Ann shown for value a1 and Bob picked with value b2,
                // Value becomes a1;b2 and the box then shows "Ann; Bob; ". The box shows an
                // object's text only when its Sources hold that object; otherwise the value itself
                // is shown.
                if (this.autoCompleteTextBox1.MultiSelect && this.autoCompleteTextBox1.Value != "")
                {
                    strValue = this.autoCompleteTextBox1.Value + ";" + strValue;
                }
                this.autoCompleteTextBox1.Value = strValue;
                if (!this.autoCompleteTextBox1.MultiSelect)
                {
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.autoCompleteTextBox1 = new RENVORIA.SharedComponent.CustomMapping.AutoCompleteTextBox();
            this.lstObjects = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstObjects
            // 
            this.lstObjects.Location = new System.Drawing.Point(12, 12);
            this.lstObjects.Name = "lstObjects";
            this.lstObjects.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstObjects.Size = new System.Drawing.Size(396, 160);
            this.lstObjects.TabIndex = 0;
            this.lstObjects.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 180);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // autoCompleteTextBox1
            // 
            this.autoCompleteTextBox1.Location = new System.Drawing.Point(93, 182);
            this.autoCompleteTextBox1.MainControl = this;
            this.autoCompleteTextBox1.Name = "autoCompleteTextBox1";
            this.autoCompleteTextBox1.Size = new System.Drawing.Size(315, 20);
            this.autoCompleteTextBox1.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(252, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(333, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SearchObjectForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 249);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.autoCompleteTextBox1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchObjectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
