using System.Windows.Forms;
using System.Xml.Serialization;  


namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Where a mapped value comes from; SourceField.GetDisplayedText brackets each kind its own way.
    /// </summary>
    public enum SourceFieldType
    {
        TextConstant,
        BatchValue,
        DocVariable,
        DocIndexField,
        System,
        StepHistory,
        SubDocIndexField
    }

    /// <summary>
    /// Data type of an export field.
    /// </summary>
    public enum TargetFieldType
    {
        String
    }

    /// <summary>
    /// What an ExportValuesMenu item stands for, carried in ExportValuesMenuItemInfo.MenuType.
    /// </summary>
    public enum ExportValuesMenuType
    {
        TextConstant,
        DocIndexField,
        DocValue,
        BatchValue,
        SystemValue,
        BlockExportValues,
        Delete
    }

    /// <summary>
    /// Raised when the file-name pattern of a CustomFileNameInput changes.
    /// </summary>
    public delegate void FileNameFormatChangedEventHandler();
}
