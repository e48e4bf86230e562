/*
 * Edits one folder level's value pattern in a modal dialog. InitGUID must run before the dialog is
 * shown. It keeps the given setting, clears SettingChanged and fills customFileNameInput1 from the
 * setting's ListExportValueSetting, with the caller's menu attached. Each FileNameFormatChanged
 * from the input marks the setting as changed. OK then copies the input's fields into a new
 * FolderSetting, while Cancel leaves Setting as InitGUID stored it. Closing the form detaches the
 * menu from the input.
 */
using System;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Dialog that edits the value pattern of one folder level with a CustomFileNameInput bound to
    /// the caller's ExportValuesMenu.
    /// </summary>
    public class CustomFolderSettingForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private CustomFileNameInput customFileNameInput1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public CustomFolderSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The edited setting; on OK it is a new FolderSetting holding the entered values.
        /// </summary>
        public FolderSetting Setting
        {
            get;
            private set;
        }

        /// <summary>
        /// True once the values were changed in the dialog.
        /// </summary>
        public bool SettingChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// A null setting starts an empty folder level.
        /// </summary>
        public void InitGUID(FolderSetting setting, ExportValuesMenu oContextMenu)
        {
            this.Setting = setting ?? new FolderSetting();
            // Reset here so that a dialog shown again reports only the edits made after this call.
            this.SettingChanged = false;
            this.customFileNameInput1.CustomContextMenu = oContextMenu;
            this.customFileNameInput1.FillUIWithSetting(this.Setting.ListExportValueSetting);
        }

        private void customFileNameInput1_FileNameFormatChanged()
        {
            this.SettingChanged = true;
        }

        /// <summary>
        /// SettingChanged is not touched here, so OK without any edit still replaces Setting with a
        /// new object but leaves SettingChanged false.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A fresh object is filled instead of the one given to InitGUID, so this method does
            // not change that object.
            FolderSetting setting = new FolderSetting();
            foreach (SourceField field in this.customFileNameInput1.ListExportValueSetting)
            {
                setting.ListExportValueSetting.Add(field);
            }
            this.Setting = setting;
            // Setting the result closes the modal dialog; Enter also reaches this handler, since
            // btnOK is the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Lets go of the menu, so that its clicks no longer reach this closed dialog.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.customFileNameInput1.CustomContextMenu = null;
            base.OnFormClosed(e);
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
            this.customFileNameInput1 = new RENVORIA.SharedComponent.CustomMapping.CustomFileNameInput();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder name:";
            // 
            // customFileNameInput1
            // 
            this.customFileNameInput1.Location = new System.Drawing.Point(12, 32);
            this.customFileNameInput1.Name = "customFileNameInput1";
            this.customFileNameInput1.Size = new System.Drawing.Size(452, 24);
            this.customFileNameInput1.TabIndex = 1;
            this.customFileNameInput1.FileNameFormatChanged += new RENVORIA.SharedComponent.CustomMapping.FileNameFormatChangedEventHandler(this.customFileNameInput1_FileNameFormatChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(308, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(389, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CustomFolderSettingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(476, 103);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.customFileNameInput1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFolderSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Folder Setting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
