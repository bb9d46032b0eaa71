// Stand-in for the folder service's COM type library: a working replacement over this
// computer's own file system, whatever the host name.
using System.IO;
using System.Linq;

namespace SLMessageQueue2Lib
{
    public class LocalFolderManager : ISLFolderManager
    {
        public void GetFoldersList(string host, string folder, out string folders)
        {
            string[] names = string.IsNullOrEmpty(folder)
                ? Directory.GetLogicalDrives()
                : Directory.GetDirectories(folder).Select(Path.GetFileName).ToArray();
            folders = string.Join("|", names);
        }

        public void CreateFolder(string host, string folder)
        {
            Directory.CreateDirectory(folder);
        }
    }
}
