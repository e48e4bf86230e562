/*
 * Declares fixed string labels for a user field and for a begin time and an end time.
 */
namespace RENVORIA.SharedComponent.CustomMapping
{
    public class Constant
    {
        public const string User = "User";
        public const string BeginTime = "Begin Time";
        public const string EndTime = "End Time";
    }
}
