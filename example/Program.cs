/*
 * Shows a folder-picking dialog over this computer's own file system under the host name
 * "localhost", starting at the first argument if any, and prints the chosen folder on
 * confirmation.
 */
using System;
using SLMessageQueue2Lib;
using SLRemoteFolderDialog;

namespace Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            ISLFolderManager manager = new LocalFolderManager();
            string folder = args.Length > 0 ? args[0] : "";
            RemoteFolderDialog dlg = new RemoteFolderDialog(manager, "localhost", folder);
            if (true == dlg.ShowDialog())
            {
                Console.WriteLine(dlg.Folder);
            }
        }
    }
}
