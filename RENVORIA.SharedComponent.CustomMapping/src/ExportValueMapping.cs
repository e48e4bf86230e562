/*
 * Shows a two-column grid that maps target fields in column 0 (Tag holds a TargetField) to source
 * fields in column 1 (Tag holds a SourceField). FillUIWithSetting loads rows, and GetItemMappings
 * reads the mappings back from the column 1 tags. The user sets a mapping from ExportValuesMenu,
 * by typing a text constant, or clears it with the Delete key. m_bInitControl silences the
 * handlers while rows are loaded. m_bManualEdit marks a typed edit from CellBeginEdit to
 * CellEndEdit. ExportValueMappingChanged fires on each cell value change outside loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Parameterless handler type used by ExportValueMappingChanged.
    /// </summary>
    public delegate void ExportValueMappingChangedEventHandler();
    public partial class ExportValueMapping : UserControl
    {
        /// <summary>
        /// True only while FillUIWithSetting runs; edit, value-change and text handlers return
        /// early while it is set.
        /// </summary>
        bool m_bInitControl = false;
        /// <summary>
        /// Set when a typed edit starts on an empty or text-constant cell and cleared in
        /// CellEndEdit. While set, the Delete key does not clear the cell and leading prefix
        /// characters are stripped from typed text.
        /// </summary>
        bool m_bManualEdit = false;
        private ExportValuesMenu m_oContextMenu;

        public event ExportValueMappingChangedEventHandler ExportValueMappingChanged;
        /// <summary>
        /// Header text of column 0, the column that lists target fields.
        /// </summary>
        public string DisplaySoureField
        {
            get { return this.dgMapping.Columns[0].HeaderText; }
            set { this.dgMapping.Columns[0].HeaderText = value; }
        }
        public string DisplayTargetField
        {
            get { return this.dgMapping.Columns[1].HeaderText; }
            set { this.dgMapping.Columns[1].HeaderText = value; }
        }

        /// <summary>
        /// Adds one row per target name, using the name as both static and display name. A row
        /// takes the first mapping whose StaticName matches, so later duplicates are ignored and
        /// rows with no match stay empty.
        /// </summary>
        public void FillUIWithSetting(System.Collections.ObjectModel.Collection<string> targetFields, System.Collections.ObjectModel.Collection<MappingItem> itemMappings)
        {
            m_bInitControl = true;
            this.dgMapping.Rows.Clear();
            foreach (string field in targetFields)
            {
                int rowIdx = this.dgMapping.Rows.Add(new object[] { field });
                this.dgMapping.Rows[rowIdx].Cells[0].Tag = new TargetField(field, field);
                foreach (MappingItem item in itemMappings)
                {
                    if (item.TargetField.StaticName == field)
                    {
                        this.dgMapping.Rows[rowIdx].Cells[1].Value = item.SourceField.GetDisplayedText();
                        this.dgMapping.Rows[rowIdx].Cells[1].Tag = item.SourceField;
                        break;
                    }
                }
            }
            m_bInitControl = false;
        }

        /// <summary>
        /// Same as the string overload, but it shows DisplayName, keeps the given TargetField in
        /// Tag, and matches on StaticName.
        /// </summary>
        public void FillUIWithSetting(System.Collections.ObjectModel.Collection<TargetField> targetFields, System.Collections.ObjectModel.Collection<MappingItem> itemMappings)
        {
            m_bInitControl = true;
            this.dgMapping.Rows.Clear();
            foreach (TargetField field in targetFields)
            {
                int rowIdx = this.dgMapping.Rows.Add(new object[] { field.DisplayName });
                this.dgMapping.Rows[rowIdx].Cells[0].Tag = field;
                foreach (MappingItem item in itemMappings)
                {
                    if (item.TargetField.StaticName == field.StaticName)
                    {
                        this.dgMapping.Rows[rowIdx].Cells[1].Value = item.SourceField.GetDisplayedText();
                        this.dgMapping.Rows[rowIdx].Cells[1].Tag = item.SourceField;
                        break;
                    }
                }
            }
            m_bInitControl = false;
        }

        /// <summary>
        /// Only rows whose column 1 Tag is set are returned, in grid order, so unmapped targets are
        /// left out.
        /// </summary>
        public System.Collections.ObjectModel.Collection<MappingItem> GetItemMappings()
        {
            System.Collections.ObjectModel.Collection<MappingItem> itemMappings = new System.Collections.ObjectModel.Collection<MappingItem>();
            foreach (DataGridViewRow row in this.dgMapping.Rows)
            {                
                if (row.Cells[1].Tag != null)
                {
                    MappingItem item = new MappingItem();
                    item.TargetField = row.Cells[0].Tag as TargetField;
                    item.SourceField = row.Cells[1].Tag as SourceField;
                    itemMappings.Add(item);
                }
            }
            return itemMappings;
        }

        /// <summary>
        /// The setter unhooks the old menu before hooking the new one so one click is not handled
        /// twice, and it attaches the menu to column 1 only.
        /// </summary>
        public ExportValuesMenu CustomContextMenu
        {
            get
            {
                return m_oContextMenu;
            }
            set
            {
                if (this.m_oContextMenu != null)
                {
                    m_oContextMenu.CustomMenuItemClicked -= new ToolStripItemClickedEventHandler(m_oContextMenu_CustomMenuItemClicked);
                }
                m_oContextMenu = value;
                this.colXboundField.ContextMenuStrip = m_oContextMenu;
                if (this.m_oContextMenu != null)
                {
                    m_oContextMenu.CustomMenuItemClicked += new ToolStripItemClickedEventHandler(m_oContextMenu_CustomMenuItemClicked);
                }
            }
        }

        public ExportValueMapping()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A cell mapped to anything but a text constant cannot be typed into and changes only
        /// through the menu or Delete. An empty or text-constant cell may be edited and sets
        /// m_bManualEdit.
        /// </summary>
        private void dgMapping_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (m_bInitControl)
            {
                return;
            }
            DataGridViewCell cell = dgMapping.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.Tag != null)
            {                
                SourceField sourceField = cell.Tag as SourceField;
                if (sourceField.Type == SourceFieldType.TextConstant)
                {
                    m_bManualEdit = true;
                    return;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            m_bManualEdit = true;
        }

        private void dgMapping_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bInitControl)
            {
                return;
            }
            if (m_bManualEdit)
            {
                DataGridViewCell cell = dgMapping.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Typed text becomes a TextConstant with the text as both names; a cell left empty,
                // or cancelled while empty, is unmapped.
                if (cell.Value != null && cell.Value.ToString() != "")
                {
                    cell.Tag = new SourceField(cell.Value.ToString(), cell.Value.ToString(), SourceFieldType.TextConstant);
                }
                else
                {
                    cell.Tag = null;
                }
                m_bManualEdit = false;
            }
        }

        /// <summary>
        /// Also fires for changes made in code by the menu, the Delete key and ClearCurrentMapping,
        /// but not while rows are loaded.
        /// </summary>
        private void dgMapping_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bInitControl)
            {
                return;
            }
            if (this.ExportValueMappingChanged != null)
            {
                this.ExportValueMappingChanged();
            }            
        }

        /// <summary>
        /// Acts on the first selected cell; CellMouseDown selects the clicked cell, so a right
        /// click in column 1 makes it the target.
        /// </summary>
        void m_oContextMenu_CustomMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ExportValuesMenuItemInfo info = e.ClickedItem.Tag as ExportValuesMenuItemInfo;
            DataGridViewCell cell = this.dgMapping.SelectedCells[0];
            // Tag is set ahead of Value, so ExportValueMappingChanged handlers read the new mapping.
            if (info.MenuType == ExportValuesMenuType.Delete)
            {
                cell.Tag = null;
                cell.Value = "";
            }
            else if (info.MenuType == ExportValuesMenuType.TextConstant)
            {                
                SourceField source = cell.Tag as SourceField;
                if (source != null)
                {
                    if (source.Type != SourceFieldType.TextConstant)
                    {
                        cell.Tag = null;
                        cell.Value = "";
                    }
                }
                dgMapping.Focus();
                dgMapping.BeginEdit(false);
            }
            else
            {
                // Any other menu type maps the cell to the item's MappingField and shows its
                // displayed text.
                cell.Tag = info.MappingField;
                cell.Value = info.MappingField.GetDisplayedText();
            }
        }

        /// <summary>
        /// Delete clears a column 1 mapping, but not during a typed edit, where the key must edit
        /// the text instead.
        /// </summary>
        private void dgMapping_KeyUp(object sender, KeyEventArgs e)
        {
            if(m_bManualEdit)
                return;

            if (this.dgMapping.SelectedCells.Count > 0)
            {
                DataGridViewCell cell = this.dgMapping.SelectedCells[0];
                if (cell.ColumnIndex == 1 && e.KeyData == Keys.Delete)
                {                    
                    cell.Tag = null;
                    cell.Value = "";
                }
            }
        }

        /// <summary>
        /// Hooks only the edit box for column 1, the mapping column.
        /// </summary>
        private void dgMapping_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.dgMapping.CurrentCell.ColumnIndex == 1)
            {
                TextBox oTextBox = e.Control as TextBox;
                // The grid reuses one editing box, so the handler is removed before it is added.
                oTextBox.TextChanged -= new EventHandler(tb_TextChanged);
                oTextBox.TextChanged += new EventHandler(tb_TextChanged);
            }
        }

        /// <summary>
        /// During a typed edit, drops one leading character when the trimmed text starts with
        /// "&lt;", "{$" or "[". Setting Text raises TextChanged again, so "[[a" becomes "[a" and
        /// then "a". "{$x" becomes "$x" and stops there, because "$" matches no prefix.
        /// </summary>
        void tb_TextChanged(object sender, EventArgs e)
        {
            if (m_bInitControl)
            {
                return;
            }
            if (m_bManualEdit)
            {
                string value = ((TextBox)sender).Text.Trim();
                if (value.StartsWith("<") || value.StartsWith("<$") || value.StartsWith("{$") || value.StartsWith("["))
                {
                    ((TextBox)sender).Text = value.Remove(0, 1);
                }
            }
        }

        /// <summary>
        /// Selects the clicked cell for any mouse button so the context menu and Delete act on the
        /// cell under the pointer. Header clicks report index -1 and are ignored.
        /// </summary>
        private void dgMapping_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            this.dgMapping.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
        }

        /// <summary>
        /// Unmaps column 1 on every row; m_bInitControl is not set, so each cleared value raises
        /// ExportValueMappingChanged.
        /// </summary>
        public void ClearCurrentMapping()
        {
            for (int i = 0; i < this.dgMapping.Rows.Count; i++)
            {
                this.dgMapping.Rows[i].Cells[1].Tag = null;
                this.dgMapping.Rows[i].Cells[1].Value = "";
            }
        }
    }
}
