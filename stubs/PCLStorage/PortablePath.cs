// Stand-in for the PCLStorage package's PortablePath: the platform's directory separator.
namespace PCLStorage
{
    public static class PortablePath
    {
        public static char DirectorySeparatorChar => System.IO.Path.DirectorySeparatorChar;
    }
}
