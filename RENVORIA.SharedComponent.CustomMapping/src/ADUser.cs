namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// A directory user as the people picker shows it: Title is the shown name.
    /// </summary>
    public class ADUser
    {
        public string ID { get; set; }
        public string LoginName { get; set; }
        public string Title { get; set; }
    }
}
