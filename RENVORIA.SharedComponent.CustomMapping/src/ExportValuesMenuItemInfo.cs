/*
 * Holds a menu entry's kind and the SourceField it inserts; MappingField starts as a new
 * SourceField, not null.
 */
namespace RENVORIA.SharedComponent.CustomMapping
{
    public class ExportValuesMenuItemInfo
    {
        public ExportValuesMenuType MenuType { get; set; }
        public SourceField MappingField { get; set; }

       
        public ExportValuesMenuItemInfo()
        {
            this.MappingField = new SourceField();
        }


    }
}
