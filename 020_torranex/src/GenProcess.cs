/*
 * Runs code generation for the "gen" verb. It saves language settings for the current project,
 * then asks LoadGenData to regenerate content for the chosen type and function key. Progress and
 * collected errors are echoed to the console.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Global;

namespace torranex
{
    class GenProcess
    {
        /// <summary>
        /// gen Form -f XT2235
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal int Process(GenOptions o)
        {
            System.Console.WriteLine("生成代码类型:" + o.GenType.ToString() + " 功能代码:" + (string.IsNullOrEmpty(o.Funkey) ? "" : o.Funkey));
            //先处理语种设置
            List<GenCodeLanguageSet> listLanguageSet = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> listUILanguageSet = new List<GenCodeUILanguageSet>();
            //保存语种设置
            SysProject sysProject = AppEnvironment.CurProject;
            LanguagePathType type = ProjectConfig.ReadLanguagePathType(sysProject);
            // Both lists are still empty at this point, and these same instances are then handed
            // to LoadData below.
            LoadGenData.SaveCodeLanguageSet(listLanguageSet, listUILanguageSet, type, sysProject);


            //重新生成所有内容
            LoadGenData genData = new LoadGenData();
            StringBuilder sbErrors = new StringBuilder();

            // Progress callback that prints each message with its percent, e.g. "msg 40%"; the log
            // type is ignored.
            DelLogWriter writer = (LogType logType, string Msg, int percent) =>
            {
                System.Console.WriteLine(Msg + " " + percent.ToString() + "%");
            };

            genData.LoadData(o.GenType, listLanguageSet, listUILanguageSet, o.Funkey, writer, ref sbErrors);
            System.Console.WriteLine("完成"+sbErrors.ToString());
            // Returns 1 whatever sbErrors holds; errors are only printed on the line above.
            return 1;
        }
    }
}
