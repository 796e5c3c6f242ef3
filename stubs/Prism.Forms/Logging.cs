// Stand-in for Prism.Forms (logging): only the Category and Priority enums MinuteApp's own ILogger takes.
namespace Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }
}
