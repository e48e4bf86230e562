namespace RENVORIA.SharedComponent.CustomMapping
{
    partial class ExportValueMapping
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgMapping = new System.Windows.Forms.DataGridView();
            this.collSourceField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colXboundField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgMapping)).BeginInit();
            this.SuspendLayout();
            // 
            // dgMapping
            // 
            this.dgMapping.AllowUserToAddRows = false;
            this.dgMapping.AllowUserToDeleteRows = false;
            this.dgMapping.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.collSourceField,
            this.colXboundField});
            this.dgMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMapping.Location = new System.Drawing.Point(0, 0);
            this.dgMapping.MultiSelect = false;
            this.dgMapping.Name = "dgMapping";
            this.dgMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgMapping.Size = new System.Drawing.Size(432, 178);
            this.dgMapping.TabIndex = 21;
            this.dgMapping.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgMapping_CellBeginEdit);
            this.dgMapping.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgMapping_CellEndEdit);
            this.dgMapping.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgMapping_CellMouseDown);
            this.dgMapping.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgMapping_CellValueChanged);
            this.dgMapping.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgMapping_EditingControlShowing);
            this.dgMapping.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgMapping_KeyUp);
            // 
            // collSourceField
            // 
            this.collSourceField.FillWeight = 109.8412F;
            this.collSourceField.HeaderText = "Source Field";
            this.collSourceField.Name = "collSourceField";
            this.collSourceField.ReadOnly = true;
            // 
            // colXboundField
            // 
            this.colXboundField.FillWeight = 122.1434F;
            this.colXboundField.HeaderText = "xBound Field";
            this.colXboundField.Name = "colXboundField";
            // 
            // ExportValueMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgMapping);
            this.Name = "ExportValueMapping";
            this.Size = new System.Drawing.Size(432, 178);
            ((System.ComponentModel.ISupportInitialize)(this.dgMapping)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgMapping;
        private System.Windows.Forms.DataGridViewTextBoxColumn collSourceField;
        private System.Windows.Forms.DataGridViewTextBoxColumn colXboundField;
    }
}
