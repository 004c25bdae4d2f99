using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    public static class FileJsonExtensions
    {
        public static string GetFilePath(this string fileName)
        {
            var result = PathUtil.GetPath(null, "Configs", fileName);
            return result;
        }

        public static string GetFileJson(this string fileName)
        {
            var result = (fileName + ".json").GetFilePath();
            return result;
        }

        public static List<TEntity> LoadFileJson<TEntity>(this object _, string fileName)
        {
            var objLoaded = fileName.GetFileJson().LoadFile();
            var result = objLoaded.GetObjectFromJson<List<TEntity>>();
            return result;
        }

        /// <summary>
        /// The serialized text is handed back through json so the caller can reuse it without
        /// serializing again.
        /// </summary>
        public static void SaveFileJson(this object content, string fileName, ref string json)
        {
            json = content.GetJson();
            fileName.GetFileJson().SaveFile(json);
        }

        public static string GetFileHash(this string fileName)
        {
            var result = (fileName + ".hash").GetFilePath();
            return result;
        }

        public static string LoadFileHash<TEntity>(this object _, string fileName)
        {
            var objLoaded = fileName.GetFileHash().LoadFile();
            return objLoaded;
        }

        public static void SaveFileHash(this object content, string fileName, ref string hash)
        {
            hash = content.GetHash();
            fileName.GetFileHash().SaveFile(hash);
        }
    }
}
