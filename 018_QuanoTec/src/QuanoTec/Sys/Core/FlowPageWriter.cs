using System.Collections.Generic;
using DataAccess2;
using QuanoTec.Sys.Model;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 流程页面生成器：为一个流程定义写一个类，类名取流程编码，类体按表单、自由页、控制器、表格的顺序
    /// 逐行写出流程用到的对象名，再写主表、明细表和附加表的表名。
    /// </summary>
    internal class FlowPageWriter : SheetCodeGenerator
    {
        private SysSetting setting;
        private SysFlowDefine flowDefine;
        private Dictionary<string, SysSetForm> forms = new Dictionary<string, SysSetForm>();
        private Dictionary<string, SysFreePage> freePages = new Dictionary<string, SysFreePage>();
        private Dictionary<string, SysFreeController> freeControllers = new Dictionary<string, SysFreeController>();
        private Dictionary<string, SysSetTable> tables = new Dictionary<string, SysSetTable>();
        private SysSetTable mainTable;
        private SysSetTable detailTable;
        private SysSetTable extraTable;

        internal void SetSetting(SysSetting value) { setting = value; }
        internal void SetFlowDefine(SysFlowDefine value) { flowDefine = value; }
        internal void SetForms(Dictionary<string, SysSetForm> value) { forms = value; }
        internal void SetForms(Dictionary<string, SysFreePage> value) { freePages = value; }
        internal void SetForms(Dictionary<string, SysFreeController> value) { freeControllers = value; }
        internal void SetForms(Dictionary<string, SysSetTable> value) { tables = value; }
        internal void SetMainTable(SysSetTable value) { mainTable = value; }
        internal void SetDetailTable(SysSetTable value) { detailTable = value; }
        internal void SetExtraTable(SysSetTable value) { extraTable = value; }

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(flowDefine.FlowCode);
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().WriteDocComment(flowDefine.FlowName, null, System.Array.Empty<string>());
            Writer().WriteTypeHeader(FileBaseName(), null, System.Array.Empty<string>());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteNames(forms.Keys);
            WriteNames(freePages.Keys);
            WriteNames(freeControllers.Keys);
            WriteNames(tables.Keys);
            WriteTable(mainTable);
            WriteTable(detailTable);
            WriteTable(extraTable);
            Writer().WriteEndToken();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }

        private void WriteNames(IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                Writer().WriteStringLine(name);
            }
        }

        private void WriteTable(SysSetTable table)
        {
            if (table != null)
            {
                Writer().WriteStringLine(table.Name);
            }
        }
    }
}
