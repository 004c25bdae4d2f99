/*
 * Loads an HTML layout by name from the Layouts folder, whose path the static constructor resolves
 * once. E.g. "mail" reads mail.html there.
 */
using System.IO;

namespace DRADANOR.LibDomain.Extensions
{
    public static class LayoutExtensions
    {
        private static string _folder;

        static LayoutExtensions()
        {
            _folder = Utils.PathUtil.GetPath(null, "Layouts");
        }

        public static string GetLayout(this string name)
        {
            string path = Path.Combine(_folder, name + ".html");
            return path.LoadFile();
        }
    }
}
