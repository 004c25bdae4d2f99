/*
 * Wraps System.IO file operations as extensions on a path string. Reads and writes run inside
 * LoopUtil.Execute with a label naming the operation and the file. Reads return null when the file
 * does not exist, and move or copy replace an existing target.
 */
using System.IO;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;
using System.Text;

namespace DRADANOR.LibDomain.Extensions
{
    public static class FileExtensions
    {
        public static bool ExistFile(this string fileName)
        {
            return File.Exists(fileName);
        }

        /// <summary>
        /// Null means the file was absent at the check; otherwise the result is whatever the action
        /// assigned, starting from an empty string.
        /// </summary>
        public static string LoadFile(this string fileName)
        {
            if (!File.Exists(fileName)) return null;

            var content = string.Empty;
            // The read sits inside the lambda so LoopUtil.Execute controls when and how often it
            // runs; content is captured and returned after Execute returns.
            LoopUtil.Execute(() =>
            {
                content = File.ReadAllText(fileName);
            }, 0, "LoadFile / " + fileName);

            return content;
        }

        public static byte[] LoadFileBytes(this string fileName)
        {
            if (!File.Exists(fileName)) return null;

            // Starts as null, so null is also returned if the action never assigns it.
            byte[] content = null;
            LoopUtil.Execute(() =>
            {
                content = File.ReadAllBytes(fileName);
            }, 0, "LoadFile / " + fileName);

            return content;
        }

        public static string[] LoadFileLines(this string fileName)
        {
            if (!File.Exists(fileName)) return null;

            string[] content = null;
            LoopUtil.Execute(() =>
            {
                content = File.ReadAllLines(fileName);
            }, 0, "LoadFile / " + fileName);

            return content;
        }

        /// <summary>
        /// Unlike the other readers this one has no existence check and no LoopUtil wrapper, so a
        /// missing file raises FileNotFoundException; Latin-1 is the default encoding.
        /// </summary>
        public static string LoadFileIso(this string file, Encoding encodingPar = null)
        {
            if (encodingPar == null) encodingPar = Encoding.GetEncoding("ISO-8859-1");

            return File.ReadAllText(file, encodingPar);
        }

        /// <summary>
        /// Overwrites any existing file; all three writers use the same "SaveFile / " label.
        /// </summary>
        public static void SaveFile(this string fileName, string content)
        {
            LoopUtil.Execute(() =>
            {
                File.WriteAllText(fileName, content);
            }, 0, "SaveFile / " + fileName);
        }

        public static void SaveFileBytes(this string fileName, byte[] content)
        {
            LoopUtil.Execute(() =>
            {
                File.WriteAllBytes(fileName, content);
            }, 0, "SaveFile / " + fileName);
        }

        public static void SaveFileLines(this string fileName, string[] content)
        {
            LoopUtil.Execute(() =>
            {
                File.WriteAllLines(fileName, content);
            }, 0, "SaveFile / " + fileName);
        }

        public static void DeleteFile(this string fileName)
        {
            // A missing file is a silent no-op.
            if (!File.Exists(fileName)) return;
            File.Delete(fileName);
        }

        public static void MoveFile(this string fileOrig, string fileDest)
        {
            if (!File.Exists(fileOrig)) return;
            // File.Move without an overwrite flag throws when the destination exists, so the
            // target is deleted first; a missing source is a no-op.
            if (File.Exists(fileDest)) File.Delete(fileDest);
            File.Move(fileOrig, fileDest);
        }

        public static void CopyFile(this string fileOrig, string fileDest)
        {
            if (!File.Exists(fileOrig)) return;
            // Same order as MoveFile: File.Copy also throws on an existing destination.
            if (File.Exists(fileDest)) File.Delete(fileDest);
            File.Copy(fileOrig, fileDest);
        }
    }
}
