// Stand-in for Mono.Android's Java bindings: only the members MinuteApp.Droid calls.
using System;

namespace Java.Lang
{
    /// <summary>
    /// The base of objects handed to Android, such as the ones a WebView exposes to its page.
    /// </summary>
    public class Object
    {
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}

namespace Java.Interop
{
    /// <summary>
    /// Exports a method to Java under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
