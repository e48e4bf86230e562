using System;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// One entry of the "Steps History" submenu. Its item carries the step as a StepHistory
    /// SourceField, and a click on it raises BatchHistoryMenuItemClicked.
    /// </summary>
    public class BatchHistoryItemMenu
    {
        public event ToolStripItemClickedEventHandler BatchHistoryMenuItemClicked;

        private ToolStripMenuItem m_oMenuItem;

        public BatchHistoryItemMenu(string strStep)
        {
            m_oMenuItem = new ToolStripMenuItem(strStep);
            m_oMenuItem.Tag = new ExportValuesMenuItemInfo
            {
                MenuType = ExportValuesMenuType.BatchValue,
                MappingField = new SourceField(strStep, strStep, SourceFieldType.StepHistory)
            };
            m_oMenuItem.Click += new EventHandler(m_oMenuItem_Click);
        }

        /// <summary>
        /// The item to put under "Steps History".
        /// </summary>
        public ToolStripMenuItem MenuItem
        {
            get { return m_oMenuItem; }
        }

        private void m_oMenuItem_Click(object sender, EventArgs e)
        {
            if (BatchHistoryMenuItemClicked != null)
            {
                BatchHistoryMenuItemClicked(sender, new ToolStripItemClickedEventArgs(m_oMenuItem));
            }
        }
    }
}
