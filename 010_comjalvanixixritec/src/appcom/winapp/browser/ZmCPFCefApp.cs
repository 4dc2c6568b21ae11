/*
 * Adjusts the embedded Chromium browser's startup switches: the base handling runs first, then
 * media streams, print preview, GPU use and gesture-free autoplay are switched on.
 */
using CPF.Cef;

namespace com.jalvanix.ixritec.appcom.winapp.browser
{
    public class ZmCPFCefApp : CpfCefApp
    {
        protected override void OnBeforeCommandLineProcessing(string processType, CefCommandLine commandLine)
        {
            base.OnBeforeCommandLineProcessing(processType, commandLine);

            commandLine.AppendSwitch("enable-media-stream");

            commandLine.AppendSwitch("enable-print-preview");

            commandLine.AppendSwitch("enable-gpu");

            // Lets media start playing without a prior click or key press.
            commandLine.AppendSwitch("autoplay-policy", "no-user-gesture-required");
        }
    }
}
