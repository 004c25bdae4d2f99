/*
 * Maps a bare name to Configs/<name>.json or Configs/<name>.hash through PathUtil, and loads or
 * saves JSON lists and hash strings there using FileExtensions' load and save.
 */
using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    public static class FileJsonExtensions
    {
        public static string GetFilePath(this string fileName)
        {
            return PathUtil.GetPath(null, "Configs", fileName);
        }

        public static string GetFileJson(this string fileName)
        {
            return (fileName + ".json").GetFilePath();
        }

        /// <summary>
        /// The receiver is not used; the list comes only from the named file.
        /// </summary>
        public static List<TEntity> LoadFileJson<TEntity>(this object _, string fileName)
        {
            var objLoaded = fileName.GetFileJson().LoadFile();
            return objLoaded.GetObjectFromJson<List<TEntity>>();
        }

        /// <summary>
        /// json is passed by ref, so the caller also gets the serialised text that was written to
        /// the file.
        /// </summary>
        public static void SaveFileJson(this object content, string fileName, ref string json)
        {
            json = content.GetJson();
            fileName.GetFileJson().SaveFile(json);
        }

        public static string GetFileHash(this string fileName)
        {
            return (fileName + ".hash").GetFilePath();
        }

        /// <summary>
        /// TEntity plays no part in the body; the stored hash text is returned as is.
        /// </summary>
        public static string LoadFileHash<TEntity>(this object _, string fileName)
        {
            return fileName.GetFileHash().LoadFile();
        }

        public static void SaveFileHash(this object content, string fileName, ref string hash)
        {
            // Like SaveFileJson, the computed hash is handed back through the ref parameter as
            // well as written.
            hash = content.GetHash();
            fileName.GetFileHash().SaveFile(hash);
        }
    }
}
