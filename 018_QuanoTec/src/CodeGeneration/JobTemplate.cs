using System;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using DataAccess2;

namespace CodeGeneration
{
    /// <summary>
    /// Writes the script file of one scheduled job (LoadGenData.GenerateJobCode). The file is named
    /// after the job and holds its main script, then its init, error and cleanup scripts, each
    /// written only when it is not empty. SetJob must be called before InitializeWriter.
    /// </summary>
    internal class JobTemplate : SheetCodeGenerator
    {
        private SysSetting setting;

        private SysSetJob job;

        internal SysSetting GetSetting()
        {
            return setting;
        }

        internal void SetSetting(SysSetting value)
        {
            setting = value;
        }

        internal SysSetJob GetJob()
        {
            return job;
        }

        internal void SetJob(SysSetJob value)
        {
            job = value;
        }

        /// <summary>
        /// Same order as the connector writer: header and using directives first, then the body,
        /// and the namespace header last, after the body has registered its namespaces.
        /// </summary>
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(GetJob().Name);
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteDocComment(GetJob().Alias, null, Array.Empty<string>());
            WriteBodyCode(Writer(), GetJob().MainScript);
            WriteBodyCode(Writer(), GetJob().GetInitScript());
            WriteBodyCode(Writer(), GetJob().GetErrorScript());
            WriteBodyCode(Writer(), GetJob().GetCleanupScript());
            Writer().WriteLine();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().Reset();
        }
    }
}
