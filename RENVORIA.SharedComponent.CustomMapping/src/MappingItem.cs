/*
 * Pairs one export TargetField with the SourceField that supplies its value; a new item starts
 * with empty defaults for both.
 */
using System;

namespace RENVORIA.SharedComponent.CustomMapping
{
    [Serializable]
    public class MappingItem
    {
        public TargetField TargetField { get; set; }
        public SourceField SourceField { get; set; }

        public MappingItem()
        {
            this.TargetField = new TargetField();
            this.SourceField = new SourceField();
        }     
    }
}
