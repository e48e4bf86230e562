/*
 * Builds the right-click menu used to pick where a mapped value comes from, and turns each click
 * into one CustomMenuItemClicked event whose clicked item carries an ExportValuesMenuItemInfo in
 * its Tag. InitializeComponent lays out Delete, a separator, Parent Document (with Steps History
 * under it), Document (with Index Fields under it), System and Text Constant. Callers fill the
 * submenus through the Build and Add methods. Each submenu's DropDownItemClicked handler is hooked
 * in the constructor and unhooked in Dispose; it tags any untagged item from its text and forwards
 * the click. Top-level Delete and Text Constant clicks are tagged and forwarded by
 * ExportValuesMenu_ItemClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using RENVORIA.SharedComponent.CustomMapping;


namespace RENVORIA.SharedComponent.CustomMapping
{
    public class ExportValuesMenu : ContextMenuStrip
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The item fields are public and assigned only in InitializeComponent, so they stay null
        /// until the constructor has run it.
        /// </summary>
        public ToolStripMenuItem deleteMenuToolStripMenuItem;
        public ToolStripSeparator toolStripSeparator1;
        public ToolStripMenuItem docValuesToolStripMenuItem;
        public ToolStripMenuItem batchValuesToolStripMenuItem;
        public ToolStripMenuItem textConstantToolStripMenuItem;
        public ToolStripMenuItem systemValuesToolStripMenuItem;
        /// <summary>
        /// Nested under docValuesToolStripMenuItem, so clicking it raises that item's
        /// DropDownItemClicked with the text "Index Fields"; clicks on its own children raise its
        /// DropDownItemClicked instead.
        /// </summary>
        public ToolStripMenuItem docIndexFieldsToolStripMenuItem;
        /// <summary>
        /// Nested under batchValuesToolStripMenuItem; its children come only from
        /// BuildStepsHistoryMenu and report through BatchHistoryItemMenu, not through a
        /// DropDownItemClicked handler of this class.
        /// </summary>
        public ToolStripMenuItem stepsHistoryToolStripMenuItem;


        /// <summary>
        /// Single outlet for forwarded clicks; sender is the menu or parent item that raised the
        /// click. Steps-history items get their Tag from BatchHistoryItemMenu; every other
        /// forwarded click carries an ExportValuesMenuItemInfo set by this class.
        /// </summary>
        public event ToolStripItemClickedEventHandler CustomMenuItemClicked = null;

        /// <summary>
        /// container.Add registers the menu for disposal with its owner; a null container throws
        /// here, before any item exists.
        /// </summary>
        public ExportValuesMenu( IContainer container )
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            
            container.Add( this );
            // Must run before AddExportValuesMenuEventHandlers, which subscribes to the items
            // created here; in the other order those fields would still be null.
            InitializeComponent();
            

            // Make the menu item event handlers
            // reside in this class 
            AddExportValuesMenuEventHandlers();
        }

        /// <summary>
        /// Replaces rather than appends the Steps History children, adding one BatchHistoryItemMenu
        /// per step in list order and routing each one's click to CustomMenuItemClicked. An empty
        /// collection leaves the submenu empty; a null one throws in the foreach, after the clear.
        /// </summary>
        public void BuildStepsHistoryMenu(Collection<string> lstProcessStep)
        {
            this.SuspendLayout();
            stepsHistoryToolStripMenuItem.DropDownItems.Clear();

            foreach (string step in lstProcessStep)
            {                
                BatchHistoryItemMenu BatchHistoryItem = new BatchHistoryItemMenu(step);
                stepsHistoryToolStripMenuItem.DropDownItems.Add(BatchHistoryItem.MenuItem);
                BatchHistoryItem.BatchHistoryMenuItemClicked += new ToolStripItemClickedEventHandler(menuItem_BatchHistoryMenuItemClicked);
            }
            
            // ResumeLayout() with no argument performs the pending layout at once, unlike the
            // ResumeLayout(false) calls in the index-field builders.
            this.ResumeLayout(); 
        }

        /// <summary>
        /// Relays a steps-history click unchanged, so sender and e are whatever
        /// BatchHistoryItemMenu passes.
        /// </summary>
        void menuItem_BatchHistoryMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (CustomMenuItemClicked != null)
            {
                CustomMenuItemClicked(sender, e);
            }
        }

        /// <summary>
        /// Rebuilds Index Fields from plain names, using each name as both static and display name.
        /// For example, "InvoiceNo" yields an item labelled InvoiceNo, tagged with
        /// SourceField("InvoiceNo", "InvoiceNo", DocIndexField). Duplicate names give duplicate
        /// items.
        /// </summary>
        public void BuildDocIndexFieldsMenu(Collection<string> lstFieldStaticName)
        {
            this.SuspendLayout();

            docIndexFieldsToolStripMenuItem.DropDownItems.Clear();

            foreach (string strFieldName in lstFieldStaticName)
            {
                // DropDownItems.Add(text, image) creates and returns the new item, so its Tag can
                // be set right away.
                ToolStripItem docIndexFieldItem = docIndexFieldsToolStripMenuItem.DropDownItems.Add(strFieldName, null);
                SourceField mappingField = new SourceField(strFieldName, strFieldName, SourceFieldType.DocIndexField);
                docIndexFieldItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.DocIndexField,                     
                    MappingField = mappingField
                };
            }

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Labels items by DisplayName but tags each with a new SourceField that copies StaticName
        /// and DisplayName and forces DocIndexField, whatever Type the input item has.
        /// </summary>
        public void BuildDocIndexFieldsMenu(Collection<SourceField> lstItems)
        {
            this.SuspendLayout();

            docIndexFieldsToolStripMenuItem.DropDownItems.Clear();

            foreach (SourceField item in lstItems)
            {
                ToolStripItem docIndexFieldItem = docIndexFieldsToolStripMenuItem.DropDownItems.Add(item.DisplayName, null);
                SourceField mappingField = new SourceField(item.StaticName, item.DisplayName, SourceFieldType.DocIndexField);                
                docIndexFieldItem.Tag = new ExportValuesMenuItemInfo
                {
                    MenuType = ExportValuesMenuType.DocIndexField,
                    MappingField = mappingField
                };
            }

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Appends without clearing, so repeated calls add repeated items. This overload tags with
        /// the caller's own SourceField object and keeps its Type, while MenuType is always
        /// BatchValue.
        /// </summary>
        public void AddBatchValueDropDownItems(SourceField item)
        {
            batchValuesToolStripMenuItem.DropDownItems.Add(item.DisplayName, null).Tag = new ExportValuesMenuItemInfo 
            { 
                MenuType = ExportValuesMenuType.BatchValue,
                MappingField = item
            };    
        }

        /// <summary>
        /// Builds the SourceField here, fixing its Type to BatchValue to match the submenu.
        /// </summary>
        public void AddBatchValueDropDownItems(string staticName, string strDisplayName)
        {
            ToolStripItem oBatchValueItem = batchValuesToolStripMenuItem.DropDownItems.Add(strDisplayName, null);
            SourceField mappingField = new SourceField(staticName, strDisplayName, SourceFieldType.BatchValue);
            oBatchValueItem.Tag = new ExportValuesMenuItemInfo 
            { 
                MenuType = ExportValuesMenuType.BatchValue,
                MappingField = mappingField
            };
        }        

        /// <summary>
        /// Same pattern as the Parent Document submenu; the string overload below maps to
        /// SourceFieldType.System, with MenuType SystemValue.
        /// </summary>
        public void AddSystemValueDropDownItems(SourceField item)
        {
            systemValuesToolStripMenuItem.DropDownItems.Add(item.DisplayName, null).Tag = new ExportValuesMenuItemInfo
            {
                MenuType = ExportValuesMenuType.SystemValue,
                MappingField = item
            };    
        }

        public void AddSystemValueDropDownItems(string staticName, string strDisplayName)
        {
            ToolStripItem oSystemValueItem = systemValuesToolStripMenuItem.DropDownItems.Add(strDisplayName, null);
            SourceField mappingField = new SourceField(staticName, strDisplayName, SourceFieldType.System);
            oSystemValueItem.Tag = new ExportValuesMenuItemInfo 
            { 
                MenuType = ExportValuesMenuType.SystemValue,
                MappingField = mappingField
            };
        }

        public void AddDocValueDropDownItems(SourceField item)
        {
            docValuesToolStripMenuItem.DropDownItems.Add(item.DisplayName, null).Tag = new ExportValuesMenuItemInfo 
            { 
                MenuType = ExportValuesMenuType.DocValue,
                MappingField = item
            };
        }
        /// <summary>
        /// Uses SourceFieldType.DocVariable, so GetDisplayedText renders these items as "{$name}".
        /// </summary>
        public void AddDocValueDropDownItems(string staticName, string strDisplayName)
        {
            ToolStripItem oDocValueItem = docValuesToolStripMenuItem.DropDownItems.Add(strDisplayName, null);
            SourceField mappingField = new SourceField(staticName, strDisplayName, SourceFieldType.DocVariable);
            oDocValueItem.Tag = new ExportValuesMenuItemInfo 
            { 
                MenuType = ExportValuesMenuType.DocValue,
                MappingField = mappingField
            };
        }
        
        /// <summary>
        /// Only the four submenus are hooked here; Delete and Text Constant go through the
        /// ItemClicked handler wired in InitializeComponent, and Steps History children through
        /// BuildStepsHistoryMenu.
        /// </summary>
        private void AddExportValuesMenuEventHandlers()
        {
            docValuesToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(docValuesToolStripMenuItem_DropDownItemClicked);
            batchValuesToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(batchValuesToolStripMenuItem_DropDownItemClicked);
            systemValuesToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(systemValuesToolStripMenuItem_DropDownItemClicked);
            docIndexFieldsToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(docIndexFieldsToolStripMenuItem_DropDownItemClicked);            
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void RemoveExportValuesMenuEventHandlers()
        {
            docValuesToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(docValuesToolStripMenuItem_DropDownItemClicked);
            batchValuesToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(batchValuesToolStripMenuItem_DropDownItemClicked);
            systemValuesToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(systemValuesToolStripMenuItem_DropDownItemClicked);
            docIndexFieldsToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(docIndexFieldsToolStripMenuItem_DropDownItemClicked);
        }

        private void docValuesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Index Fields is itself a child of Document and only holds a submenu, so a click on
            // it is not forwarded.
            if (e.ClickedItem.Text == "Index Fields")
            {
                return;
            }
            // A Tag set by AddDocValueDropDownItems is kept. Only untagged items get one built from
            // their text.
            if (e.ClickedItem.Tag == null)
            {
                // Fallback uses the item text as both names, so an item added straight to
                // DropDownItems still yields a DocVariable mapping.
                SourceField oMappingField = new SourceField(e.ClickedItem.Text, e.ClickedItem.Text, SourceFieldType.DocVariable);
                e.ClickedItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.DocValue,                
                    MappingField = oMappingField 
                };
            }
            if (CustomMenuItemClicked != null)
            {
                    CustomMenuItemClicked(sender, e);
            }
        }

        private void systemValuesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Same fallback as the Document handler, with no text guard because System has no
            // nested submenu.
            if (e.ClickedItem.Tag == null)
            {                
                SourceField mappingField = new SourceField(e.ClickedItem.Text, e.ClickedItem.Text, SourceFieldType.System);
                e.ClickedItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.SystemValue,                    
                    MappingField = mappingField 
                };
            }

            if (CustomMenuItemClicked != null)
            {
                CustomMenuItemClicked(sender, e);
            }
        }

        private void batchValuesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Steps History only holds a submenu; its step children report through
            // BuildStepsHistoryMenu's handler.
            if (e.ClickedItem.Text == "Steps History")
            {
                return;
            }

            if (e.ClickedItem.Tag == null)
            {                
                SourceField mappingField = new SourceField(e.ClickedItem.Text, e.ClickedItem.Text, SourceFieldType.BatchValue);
                e.ClickedItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.BatchValue, 
                    MappingField = mappingField 
                };
            }

            if (CustomMenuItemClicked != null)
            {             
                CustomMenuItemClicked(sender, e);
            }
        }

        /// <summary>
        /// Forwards as is: items from BuildDocIndexFieldsMenu already carry a DocIndexField Tag,
        /// and no fallback Tag is made here.
        /// </summary>
        void docIndexFieldsToolStripMenuItem_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (CustomMenuItemClicked != null)
            {
                CustomMenuItemClicked(sender, e);
            }
        }

        private void ExportValuesMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Matches on the shown text including the & mnemonic, so renaming these items in
            // InitializeComponent stops the match; clicks on other top-level items are ignored.
            if (e.ClickedItem.Text == "&Text Constant")
            {
                // The Tag is rebuilt on every click, and no MappingField is set on it.
                e.ClickedItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.TextConstant
                };
                if (CustomMenuItemClicked != null)
                {
                    CustomMenuItemClicked(sender, e);
                }               
            }
            else if (e.ClickedItem.Text == "&Delete")
            {
                e.ClickedItem.Tag = new ExportValuesMenuItemInfo 
                { 
                    MenuType = ExportValuesMenuType.Delete
                };
                if (CustomMenuItemClicked != null)
                {
                    CustomMenuItemClicked(sender, e);
                }
            }
        }

       
        /// <summary>
        /// Handlers are unhooked on both the disposing and the finalizer paths, before the base
        /// class releases the items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            /// <summary>            
            /// Clean up any resources being used.            
            /// </summary>

            RemoveExportValuesMenuEventHandlers();
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.deleteMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.docValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docIndexFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stepsHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textConstantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // deleteMenuToolStripMenuItem
            // 
            this.deleteMenuToolStripMenuItem.Name = "deleteMenuToolStripMenuItem";
            this.deleteMenuToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.deleteMenuToolStripMenuItem.Text = "&Delete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(186, 6);
            // 
            // docValuesToolStripMenuItem
            // 
            this.docValuesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.docIndexFieldsToolStripMenuItem});
            this.docValuesToolStripMenuItem.Name = "docValuesToolStripMenuItem";
            this.docValuesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.docValuesToolStripMenuItem.Text = "&Document";
            // 
            // docIndexFieldsToolStripMenuItem
            // 
            this.docIndexFieldsToolStripMenuItem.Name = "docIndexFieldsToolStripMenuItem";
            this.docIndexFieldsToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.docIndexFieldsToolStripMenuItem.Text = "Index Fields";
            // 
            // batchValuesToolStripMenuItem
            // 
            this.batchValuesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stepsHistoryToolStripMenuItem});
            this.batchValuesToolStripMenuItem.Name = "batchValuesToolStripMenuItem";
            this.batchValuesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.batchValuesToolStripMenuItem.Text = "&Parent Document";
            // 
            // stepsHistoryToolStripMenuItem
            // 
            this.stepsHistoryToolStripMenuItem.Name = "stepsHistoryToolStripMenuItem";
            this.stepsHistoryToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.stepsHistoryToolStripMenuItem.Text = "Steps History";
            // 
            // textConstantToolStripMenuItem
            // 
            this.textConstantToolStripMenuItem.Name = "textConstantToolStripMenuItem";
            this.textConstantToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.textConstantToolStripMenuItem.Text = "&Text Constant";
            // 
            // systemValuesToolStripMenuItem
            // 
            this.systemValuesToolStripMenuItem.Name = "systemValuesToolStripMenuItem";
            this.systemValuesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.systemValuesToolStripMenuItem.Text = "&System";
            // 
            // ExportValuesMenu
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenuToolStripMenuItem,
            this.toolStripSeparator1,
            this.batchValuesToolStripMenuItem,
            this.docValuesToolStripMenuItem,
            this.systemValuesToolStripMenuItem,
            this.textConstantToolStripMenuItem});
            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ShowCheckMargin = true;
            this.Size = new System.Drawing.Size(190, 120);
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ExportValuesMenu_ItemClicked);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
