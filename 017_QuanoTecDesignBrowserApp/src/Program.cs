/*
 * Entry point that hands the command-line arguments, with false, to ZmCefApp.StartApp.
 */
using System;
using com.jalvanix.ixritec.appcom.winapp.browser;

namespace QuanoTec.DesignBrowserApp
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ZmCefApp.StartApp(args, false);
        }
    }
}
