// Stand-in for the folder service's COM type library: only the members that the dialogs call.
namespace SLMessageQueue2Lib
{
    public interface ISLFolderManager
    {
        /// <summary>
        /// Answers the folder's direct subfolders, or the roots where folder is "", joined by '|'.
        /// </summary>
        void GetFoldersList(string host, string folder, out string folders);

        void CreateFolder(string host, string folder);
    }
}
