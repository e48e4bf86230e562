/*
 * Describes a folder path as a root folder name followed by an ordered list of folder levels, each
 * built from a list of source fields. BuildStringDisplay joins the root and each level's field
 * text with slashes. Clone returns a shallow copy.
 */
using System.Collections.Generic;
using RENVORIA.SharedComponent.CustomMapping;

namespace RENVORIA.SharedComponent.CustomMapping
{
    public class CustomFoldersSetting
    {
        public string RootFolder
        {
            get;
            set;
        }

        public List<FolderSetting> Folders
        {
            get;
            set;
        }

        public CustomFoldersSetting()
        {
            RootFolder = "";            
            Folders = new List<FolderSetting>();
        }

        /// <summary>
        /// Example: root "Out" with two levels whose fields show "A","B" and "C" gives "Out/AB/C".
        /// No separator is put between fields of one level, and a level with a null list adds just
        /// "/".
        /// </summary>
        public string BuildStringDisplay()
        {
            string display = this.RootFolder;
            foreach (FolderSetting setting in this.Folders)
            {
                display += "/" + ExportValuesToString(setting.ListExportValueSetting);
            }

            return display;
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
        
        public CustomFoldersSetting Clone()
        {
            // MemberwiseClone copies references, so the clone and the original share the same
            // Folders list and FolderSetting objects.
            return this.MemberwiseClone() as CustomFoldersSetting;
        }
    }
}
