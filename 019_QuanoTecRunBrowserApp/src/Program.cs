/*
 * Entry point: passes the command-line arguments and true to ZmCefApp.StartApp.
 */
using System;
using com.jalvanix.ixritec.appcom.winapp.browser;

namespace QuanoTec.RunBrowserApp
{
    class Program
    {
        /// <summary>
        /// Makes the main thread a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ZmCefApp.StartApp(args, true);
        }
    }
}
