// Stand-in for Prism.Forms (logging): only the Category and Priority enums MinuteApp's own ILogger takes; the app names none of their values.
namespace Prism.Logging
{
    public enum Category
    {
    }

    public enum Priority
    {
    }
}
