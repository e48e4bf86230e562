/*
 * Wraps an AutoCompleteTextBox and a button that opens a SearchObjectForm for picking values.
 * InitControl supplies two source lists: one for the inline box, and one kept in _SourcesSearching
 * that only the search dialog receives. On each click the dialog's box gets a copy of the inline
 * box's settings and current value, and its value is copied back only when the dialog closes with
 * OK. ControlValuedChange is raised, with this control as sender, whenever the inner box's text
 * changes, and the control's height follows the inner box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace RENVORIA.SharedComponent.CustomMapping
{
    public class SelectItemControl : UserControl
    {
        #region events
        public event EventHandler ControlValuedChange;
        #endregion


        #region properties
        /// <summary>
        /// Hidden from the designer's property grid; reads and writes go straight to the inner box.
        /// </summary>
        [Browsable(false)]
        public string Value
        {
            get
            {
                return this.autoCompleteTextBox1.Value;
            }
            set
            {
                this.autoCompleteTextBox1.Value = value;
            }
        }
        #endregion


        /// <summary>
        /// Starts empty and is replaced by InitControl; only the search dialog reads it.
        /// </summary>
        private List<object> _SourcesSearching = new System.Collections.Generic.List<object>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectItemControl()
        {
            InitializeComponent();
        }

        #region UI events
        private void btnCheck_Click(object sender, EventArgs e)
        {
            #region btnCheck_Click
            // A new dialog is created for each click and disposed once it has closed.
            RENVORIA.SharedComponent.CustomMapping.SelectPeopleOrGroup.SearchObjectForm frm = new RENVORIA.SharedComponent.CustomMapping.SelectPeopleOrGroup.SearchObjectForm();
            frm.autoCompleteTextBox1.Sources = this.autoCompleteTextBox1.Sources;
            frm.autoCompleteTextBox1.ObjectAsUser = this.autoCompleteTextBox1.ObjectAsUser;
            frm.autoCompleteTextBox1.Multiline = this.autoCompleteTextBox1.Multiline;
            frm.autoCompleteTextBox1.MultiSelect = this.autoCompleteTextBox1.MultiSelect;
            frm.autoCompleteTextBox1.DisplayMember = this.autoCompleteTextBox1.DisplayMember;
            frm.autoCompleteTextBox1.ValueMember = this.autoCompleteTextBox1.ValueMember;
            frm.autoCompleteTextBox1.Value = this.autoCompleteTextBox1.Value;
            frm.InitControl(_SourcesSearching);
            // Cancel or any other result leaves the inner box's value unchanged.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.autoCompleteTextBox1.Value = frm.autoCompleteTextBox1.Value;
            }
            frm.Dispose();
           #endregion
        }
        #endregion

        #region Procedures

        /// <summary>
        /// Always turns on ObjectAsUser, Multiline and MultiSelect, whatever the designer set.
        /// displayValue goes to ValueMember, and value is shown as the starting Value.
        /// </summary>
        public void InitControl(System.Windows.Forms.Control mainControl, List<object> lstSources, List<object> lstSourcesSearching, string displayMember, string displayValue, string value)
        {
            #region Init control
            this._SourcesSearching = lstSourcesSearching;
            this.autoCompleteTextBox1.MainControl = mainControl;
            this.autoCompleteTextBox1.Sources = lstSources;
            this.autoCompleteTextBox1.ObjectAsUser = true;
            this.autoCompleteTextBox1.Multiline = true;
            this.autoCompleteTextBox1.MultiSelect = true;
            this.autoCompleteTextBox1.DisplayMember = displayMember;
            this.autoCompleteTextBox1.ValueMember = displayValue;
            this.autoCompleteTextBox1.Value = value;
            #endregion
        }
        #endregion

        #region events
        private void autoCompleteTextBox1_TextChanged(object sender, EventArgs e)
        {
            #region textbox1_TextChanged
            if (this.ControlValuedChange != null)
            {
                // The sender is this control, not the inner box, and the original EventArgs are
                // passed on.
                this.ControlValuedChange(this, e);
            }
            #endregion
        }

        private void autoCompleteTextBox1_SizeChanged(object sender, EventArgs e)
        {
            
                // Keeps the control exactly as tall as the inner box whenever that box is resized.
                this.Height = (sender as Control).Height;
            
        }
        #endregion

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ErrorProvider m_oErrorProvider;
        private System.Windows.Forms.Button btnCheck;
        private RENVORIA.SharedComponent.CustomMapping.AutoCompleteTextBox autoCompleteTextBox1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMapping.SelectItemControl));
            this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCheck = new System.Windows.Forms.Button();
            this.autoCompleteTextBox1 = new RENVORIA.SharedComponent.CustomMapping.AutoCompleteTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oErrorProvider
            // 
            this.m_oErrorProvider.ContainerControl = this;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnCheck.Image")));
            this.btnCheck.Location = new System.Drawing.Point(480, -1);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(22, 22);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // autoCompleteTextBox1
            // 
            this.autoCompleteTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.autoCompleteTextBox1.DisplayMember = null;
            this.autoCompleteTextBox1.Location = new System.Drawing.Point(0, 0);
            this.autoCompleteTextBox1.MainControl = null;
            this.autoCompleteTextBox1.Multiline = true;
            this.autoCompleteTextBox1.MultiSelect = true;
            this.autoCompleteTextBox1.Name = "autoCompleteTextBox1";
            this.autoCompleteTextBox1.ObjectAsUser = false;
            this.autoCompleteTextBox1.Size = new System.Drawing.Size(480, 20);
            this.autoCompleteTextBox1.Sources = ((System.Collections.Generic.List<object>)(resources.GetObject("autoCompleteTextBox1.Sources")));
            this.autoCompleteTextBox1.TabIndex = 0;
            this.autoCompleteTextBox1.Value = "";
            this.autoCompleteTextBox1.ValueMember = null;
            this.autoCompleteTextBox1.SizeChanged += new System.EventHandler(this.autoCompleteTextBox1_SizeChanged);
            this.autoCompleteTextBox1.TextChanged += new System.EventHandler(this.autoCompleteTextBox1_TextChanged);
            // 
            // SelectItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.autoCompleteTextBox1);
            this.Controls.Add(this.btnCheck);
            this.Name = "SelectItemControl";
            this.Size = new System.Drawing.Size(501, 20);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
