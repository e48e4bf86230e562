/*
 * Edits a CustomFoldersSetting as a chain in a tree view. The root node holds the root folder
 * name, and each folder level is the single child of the node before it, with its FolderSetting in
 * Tag. InitGUID builds that chain from a setting, and the CustomFoldersSetting property walks
 * first children down to rebuild one. The Add, Edit and Delete menu items open
 * CustomFolderSettingForm or confirm, reshape the chain, then raise CustomFoldersSettingChanged.
 * InitGUID must run before the property is read, since the getter reads Nodes[0].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENVORIA.SharedComponent.CustomMapping;

namespace RENVORIA.SharedComponent.CustomMapping
{
    public partial class CustomFoldersSettingCtrl : UserControl
    {
        /// <summary>
        /// Raised with null event args after an accepted add, edit or delete; InitGUID does not
        /// raise it.
        /// </summary>
        public event EventHandler CustomFoldersSettingChanged;

        private ExportValuesMenu m_oCustomContextMenu;
        /// <summary>
        /// Handed to each CustomFolderSettingForm opened by Add or Edit; this control does not
        /// subscribe to it.
        /// </summary>
        public ExportValuesMenu CustomContextMenu
        {
            get
            {
                return m_oCustomContextMenu;
            }
            set
            {
                m_oCustomContextMenu = value;
            }
        }

        public CustomFoldersSettingCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds a new setting on each read; the Folders entries are the node Tag objects
        /// themselves, not copies.
        /// </summary>
        public CustomFoldersSetting CustomFoldersSetting
        {
            get
            {
                CustomFoldersSetting setting = new CustomFoldersSetting();
                setting.RootFolder = this.m_oTreeView.Nodes[0].Text;
                if (this.m_oTreeView.Nodes[0].Nodes.Count > 0)
                {
                    GetNodeSetting(this.m_oTreeView.Nodes[0].Nodes[0], setting);
                }

                return setting;
            }
        }

        /// <summary>
        /// Follows only the first child at each level, so any extra children are ignored; a Tag
        /// that is not a FolderSetting adds null.
        /// </summary>
        private void GetNodeSetting(TreeNode node, CustomFoldersSetting setting)
        {           
            FolderSetting folderSetting = node.Tag as FolderSetting;
            setting.Folders.Add(folderSetting);
            if (node.Nodes.Count > 0)
            {
                GetNodeSetting(node.Nodes[0], setting);
            }
        }

        /// <summary>
        /// Clears the tree first. Folders [A, B] yields root &gt; A &gt; B, and the root node gets
        /// no Tag.
        /// </summary>
        public void InitGUID(CustomFoldersSetting setting)
        {
            m_oTreeView.Nodes.Clear();
            TreeNode root = new TreeNode(setting.RootFolder, 0, 0);
            root.ContextMenuStrip = this.contextMenuStrip1;
            m_oTreeView.Nodes.Add(root);
            foreach (FolderSetting settingFolder in setting.Folders)
            {
                TreeNode folder = new TreeNode(ExportValuesToString(settingFolder.ListExportValueSetting), 0, 0);
                folder.ContextMenuStrip = this.contextMenuStrip1;
                folder.Tag = settingFolder;
                root.Nodes.Add(folder);
                // Moving root to the new node makes the next folder nest under it, giving a chain
                // instead of siblings.
                root = folder;
            }
            m_oTreeView.ExpandAll();
        }

        private string ExportValuesToString(System.Collections.ObjectModel.Collection<SourceField> listExportValueSetting)
        {
            string strValues = string.Empty;

            if (listExportValueSetting != null)
            {
                foreach (SourceField item in listExportValueSetting)
                {
                    strValues += item.GetDisplayedText();
                }
            }
            return strValues;
        }

        /// <summary>
        /// Inserts a new level just below the selected node and pushes that node's existing child
        /// under it: with root &gt; A &gt; B, adding N on A gives root &gt; A &gt; N &gt; B.
        /// Nothing changes unless the dialog returns OK and reports SettingChanged.
        /// </summary>
        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_oTreeView.SelectedNode == null)
            {
                return;
            }

            CustomFolderSettingForm settingForm = new CustomFolderSettingForm();
            // Passing null opens the form for a new setting rather than an existing one.
            settingForm.InitGUID(null, CustomContextMenu);
            if (settingForm.ShowDialog(this) == DialogResult.OK)
            {
                if (settingForm.SettingChanged)
                {
                    TreeNode folder = new TreeNode(ExportValuesToString(settingForm.Setting.ListExportValueSetting), 0, 0);
                    folder.Tag = settingForm.Setting;
                    folder.ContextMenuStrip = this.contextMenuStrip1;
                    if (this.m_oTreeView.SelectedNode.Nodes.Count > 0)
                    {
                        // The child is cloned with its subtree before removal so the rest of the
                        // chain moves under the new node intact.
                        TreeNode subFolder = this.m_oTreeView.SelectedNode.Nodes[0].Clone() as TreeNode;
                        this.m_oTreeView.SelectedNode.Nodes[0].Remove();
                        folder.Nodes.Add(subFolder);
                    }
                    this.m_oTreeView.SelectedNode.Nodes.Add(folder);
                    this.m_oTreeView.SelectedNode = folder;
                    this.m_oTreeView.SelectedNode.ExpandAll();
                    if (CustomFoldersSettingChanged != null)
                    {
                        CustomFoldersSettingChanged(this, null);
                    }
                }
            }
            // The form is disposed whether or not the dialog was accepted.
            settingForm.Dispose();
        }

        /// <summary>
        /// Replaces the selected node's Tag with the form's Setting and refreshes its text; child
        /// nodes stay as they are.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_oTreeView.SelectedNode == null)
            {
                return;
            }

            CustomFolderSettingForm settingForm = new CustomFolderSettingForm();
            settingForm.InitGUID(m_oTreeView.SelectedNode.Tag as FolderSetting, this.CustomContextMenu);
            if (settingForm.ShowDialog(this) == DialogResult.OK)
            {
                if (settingForm.SettingChanged)
                {
                    m_oTreeView.SelectedNode.Tag = settingForm.Setting;
                    string value = ExportValuesToString(settingForm.Setting.ListExportValueSetting);
                    this.m_oTreeView.SelectedNode.Text = value;
                    if (CustomFoldersSettingChanged != null)
                    {
                        CustomFoldersSettingChanged(this, null);
                    }
                }
            }
            settingForm.Dispose();
        }

        /// <summary>
        /// Splices the selected node out of the chain: with root &gt; A &gt; B &gt; C, deleting B
        /// gives root &gt; A &gt; C. The root cannot be reached here through the menu, because
        /// MouseDown disables Delete at level 0.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_oTreeView.SelectedNode == null)
            {
                return;
            }
            if (MessageBox.Show(this, "Are you sure you want to delete the selected node?",
                "Confirm Delete Node", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TreeNode parentFolder = this.m_oTreeView.SelectedNode.Parent;
                if (m_oTreeView.SelectedNode.Nodes.Count > 0)
                {
                    // The child subtree is cloned and attached to the parent before the selected
                    // node is removed, since removing it also removes its children.
                    TreeNode subFolder = this.m_oTreeView.SelectedNode.Nodes[0].Clone() as TreeNode;
                    parentFolder.Nodes.Add(subFolder);
                }
                this.m_oTreeView.SelectedNode.Remove();
                parentFolder.ExpandAll();
                if (CustomFoldersSettingChanged != null)
                {
                    CustomFoldersSettingChanged(this, null);
                }
            }
        }

        private void m_oTreeView_DoubleClick(object sender, EventArgs e)
        {
            // Double-click behaves the same as the Edit menu item on the selected node, and like
            // that item it does nothing on the root.
            if (m_oTreeView.SelectedNode != null && m_oTreeView.SelectedNode.Level > 0)
            {
                editToolStripMenuItem_Click(sender,e);
            }
        }

        /// <summary>
        /// Selects the node under the pointer before the context menu opens, so menu actions apply
        /// to the clicked node. On the root (level 0) Edit and Delete are disabled and only Add
        /// stays active.
        /// </summary>
        private void m_oTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = this.m_oTreeView.GetNodeAt(e.X, e.Y);
            if (selectedNode != null)
            {
                this.m_oTreeView.SelectedNode = selectedNode;
                this.deleteToolStripMenuItem.Enabled =
                    this.editToolStripMenuItem.Enabled = (selectedNode.Level > 0);                
            }
        }
    }
}
