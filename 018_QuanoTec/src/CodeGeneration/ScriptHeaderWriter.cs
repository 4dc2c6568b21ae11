namespace CodeGeneration
{
    using System.Text;
    using Core2;
    using QuanoTec.Tools.SoftInit;

    /// <summary>
    /// 生成脚本文件头：the import lines a generated script for one model starts with, the same lines
    /// ControllerGenerator and FreePageBuilder put into their controllers' header scripts.
    /// </summary>
    internal static class ScriptHeaderWriter
    {
        /// <summary>
        /// Appends the header lines to output. The model's own package line comes last and is
        /// written only when withPackage is set. sortOrder and log are not read.
        /// </summary>
        internal static void WriteFileHeader(InitConfig config, GenerateModel model, StringBuilder output, string sortOrder, bool withPackage, StringBuilder log)
        {
            output.AppendLine(ResourceKeys.aufj() + config.BuildLogKey() + ResourceKeys.bmba());
            output.AppendLine(ResourceKeys.aufj() + config.BuildLogKey() + ResourceKeys.bmbb());
            output.AppendLine(ResourceKeys.aufj() + config.BuildLogKey() + ResourceKeys.bmbc());
            output.AppendLine(ResourceKeys.aufj() + config.BuildLogKey() + ResourceKeys.blnc());
            output.AppendLine(ResourceKeys.aufj() + config.BuildCacheKey() + ResourceKeys.bmdh());
            output.AppendLine(ResourceKeys.aufj() + config.BuildTempKey() + ResourceKeys.bmbg());
            if (withPackage)
            {
                output.AppendLine(ResourceKeys.aufj() + config.BuildFullKey() + ResourceKeys.aige() + model.FullNamespaceWithPackage + ResourceKeys.bmbh());
            }
        }
    }
}
