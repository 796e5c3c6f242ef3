// Stand-in for the PCLStorage package's enums: only the values MinuteApp uses or gets back.
namespace PCLStorage
{
    public enum FileAccess
    {
        Read,
        ReadAndWrite
    }

    public enum CreationCollisionOption
    {
        ReplaceExisting,
        OpenIfExists
    }

    public enum NameCollisionOption
    {
        ReplaceExisting
    }

    public enum ExistenceCheckResult
    {
        NotFound,
        FileExists
    }
}
