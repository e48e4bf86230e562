/*
 * Names an export destination field by display name and static name. Both constructors set its
 * type to String, the only TargetFieldType, and the parameterless one starts both names empty.
 */
using System;

namespace RENVORIA.SharedComponent.CustomMapping
{
    public class TargetField
    {
        public string DisplayName { get; set; }
        public string StaticName { get; set; }
        public TargetFieldType Type { get; set; }

        public TargetField()
        {
            this.DisplayName = "";
            this.StaticName = "";
            this.Type = TargetFieldType.String;
        }

        public TargetField(string displayName, string staticName)
        {
            this.DisplayName = displayName;
            this.StaticName = staticName;
            this.Type = TargetFieldType.String;
        }

    }
}
