// Stand-in for the CPF UI framework's resource loader (CPF.Styling.ResourceManager): reads "res://Assembly/path"
// from the named assembly's embedded resources, and other paths from files. Nothing is decoded or drawn.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CPF.Drawing;

namespace CPF.Styling
{
    public static class ResourceManager
    {
        static Stream Open(string url)
        {
            if (url == null) return null;
            if (!url.StartsWith("res://", StringComparison.OrdinalIgnoreCase))
                return File.Exists(url) ? File.OpenRead(url) : null;
            var rest = url.Substring(6);
            var slash = rest.IndexOf('/');
            if (slash < 0) return null;
            var asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == rest.Substring(0, slash));
            if (asm == null) return null;
            var tail = "." + rest.Substring(slash + 1).Replace('/', '.');
            var name = asm.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(tail, StringComparison.OrdinalIgnoreCase));
            return name == null ? null : asm.GetManifestResourceStream(name);
        }

        public static void GetText(string url, Action<string> callback)
        {
            using var stream = Open(url);
            callback?.Invoke(stream == null ? null : new StreamReader(stream).ReadToEnd());
        }

        public static Task<Image> GetImage(string url)
        {
            using var stream = Open(url);
            if (stream == null) return Task.FromResult<Image>(null);
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return Task.FromResult(Image.FromBuffer(buffer.ToArray()));
        }
    }
}
