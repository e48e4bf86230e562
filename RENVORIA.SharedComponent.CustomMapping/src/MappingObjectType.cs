namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// The kind of object a SelecPeopleOrGroup picks.
    /// </summary>
    public enum MappingObjectType
    {
        User,
        Group
    }
}
