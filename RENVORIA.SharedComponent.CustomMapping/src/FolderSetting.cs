/*
 * Holds one folder level of a custom folder path as a list of source fields, which starts out
 * empty.
 */
using RENVORIA.SharedComponent.CustomMapping;
using System.Collections.ObjectModel;

namespace RENVORIA.SharedComponent.CustomMapping
{
    public class FolderSetting
    {
        public Collection<SourceField> ListExportValueSetting
        {
            get;
            set;
        }

        public FolderSetting()
        {
            this.ListExportValueSetting = new Collection<SourceField>();
        }
    }
}
