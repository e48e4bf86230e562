/*
 * Lets the user resolve an ambiguous name by picking among the matching users or groups. InitForm
 * fills the prompt and lists each match as a row of its Title and LoginName, keeping the ADUser in
 * the row's Tag. OK is enabled only while a row is selected, and it collects the tags of the
 * selected rows into SelectedUsers. Cancel leaves the empty collection that InitForm made.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Dialog shown when a typed name matches several users or groups; one or more are picked.
    /// </summary>
    public class MultiNamesFoundForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvMatches;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colLoginName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public MultiNamesFoundForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The matches picked when OK was pressed.
        /// </summary>
        public Collection<ADUser> SelectedUsers
        {
            get;
            private set;
        }

        public void InitForm(string searchName, Collection<ADUser> users, MappingObjectType eType)
        {
            string strKind = eType == MappingObjectType.Group ? "group" : "user";
            // The designer text of label1 is the template: {0} gets the searched name and {1} the
            // kind, so a group search on "smith" reads More than one group matches "smith". Once
            // formatted, the placeholders are gone, and a later call leaves the text unchanged.
            this.label1.Text = String.Format(label1.Text, searchName, strKind);
            // Created here so that a caller reading SelectedUsers after Cancel gets an empty
            // collection rather than null.
            this.SelectedUsers = new Collection<ADUser>();
            this.lvMatches.Items.Clear();
            foreach (ADUser user in users)
            {
                ListViewItem item = new ListViewItem(new string[] { user.Title, user.LoginName });
                // The Tag keeps the ADUser itself, so OK can return the object and not just the
                // shown strings.
                item.Tag = user;
                this.lvMatches.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Built anew from the rows that are selected at the moment OK is pressed.
            this.SelectedUsers = new Collection<ADUser>();
            foreach (ListViewItem item in this.lvMatches.SelectedItems)
            {
                this.SelectedUsers.Add((ADUser)item.Tag);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OK needs at least one picked match.
        /// </summary>
        private void lvMatches_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.lvMatches.SelectedItems.Count > 0;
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
            this.label1 = new System.Windows.Forms.Label();
            this.lvMatches = new System.Windows.Forms.ListView();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colLoginName = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(396, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "More than one {1} matches \"{0}\". Select the ones to add to the selection.";
            // 
            // lvMatches
            // 
            this.lvMatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTitle,
            this.colLoginName});
            this.lvMatches.FullRowSelect = true;
            this.lvMatches.HideSelection = false;
            this.lvMatches.Location = new System.Drawing.Point(15, 42);
            this.lvMatches.Name = "lvMatches";
            this.lvMatches.Size = new System.Drawing.Size(393, 150);
            this.lvMatches.TabIndex = 1;
            this.lvMatches.UseCompatibleStateImageBehavior = false;
            this.lvMatches.View = System.Windows.Forms.View.Details;
            this.lvMatches.SelectedIndexChanged += new System.EventHandler(this.lvMatches_SelectedIndexChanged);
            // 
            // colTitle
            // 
            this.colTitle.Text = "Name";
            this.colTitle.Width = 200;
            // 
            // colLoginName
            // 
            this.colLoginName.Text = "Login Name";
            this.colLoginName.Width = 180;
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(252, 204);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(333, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MultiNamesFoundForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 239);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvMatches);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiNamesFoundForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Names Found";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
