// Stand-in of the Java interop types of Mono.Android that the app uses.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child))
        {
        }

        public string AbsolutePath => System.IO.Path.GetFullPath(path);

        public bool Exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);

        /// <summary>
        /// Returns true even when the folder already existed, where Java's mkdirs then returns
        /// false.
        /// </summary>
        public bool Mkdirs()
        {
            System.IO.Directory.CreateDirectory(path);
            return true;
        }

        public override string ToString() => path;
    }
}
