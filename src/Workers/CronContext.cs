using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// Default store of the cron processes: the JSON file Configs/cron.json in the app folder.
    /// </summary>
    public class CronContext : ICronContext
    {
        public const string FileName = "cron";

        /// <summary>
        /// Hash of the file's text, so any edit of the file gives another hash; null when there is
        /// no file.
        /// </summary>
        public Task<ICronHash> LoaderHash()
        {
            var content = FileName.GetFileJson().LoadFile();

            ICronHash result = new CronHash() { Hash = content?.GetHash() };

            return Task.FromResult(result);
        }

        /// <summary>
        /// A missing or unreadable file gives an empty list.
        /// </summary>
        public Task<ICronProcess[]> LoaderList()
        {
            var list = this.LoadFileJson<CronProcess>(FileName);

            var result = list?.ToArray<ICronProcess>() ?? new ICronProcess[0];

            return Task.FromResult(result);
        }

        public Task SaveList(IEnumerable<ICronProcess> processes)
        {
            // The Configs folder may not exist yet on the first save.
            PathUtil.GetPath(null, "Configs", null, true);

            var json = string.Empty;
            processes.ToArray().SaveFileJson(FileName, ref json);

            return Task.CompletedTask;
        }
    }
}
