/*
 * Carries the shared state for one installation run: the project, logging targets, global
 * settings, two database settings and a readiness flag. Installers read Database, LogBuilder and
 * Global from it.
 */
namespace App.Export
{
    using System.Text;
    using QuanoTec.Sys.Model;
    using QuanoTec.Util.Com;

    /// <summary>
    /// Every setter except Project is internal, so only code in this assembly can fill in the rest.
    /// </summary>
    internal class InstallContext
    {
        public SysProject Project { get; set; }

        public DelLogWriter LogWriter { get; internal set; }

        public StringBuilder LogBuilder { get; internal set; }

        public SysGlobal Global { get; internal set; }

        public SysSetDatabase Database { get; internal set; }

        public SysSetDatabase ThemeDatabase { get; internal set; }

        public string ConnectionName { get; internal set; }

        public bool IsReady { get; internal set; }
    }
}
