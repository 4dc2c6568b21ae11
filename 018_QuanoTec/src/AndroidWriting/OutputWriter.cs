/*
 * Value block of kind "ModuleExecute" that writes an indexed read of a module-execution parameter,
 * using the rendered child in quotes as the index.
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting;

internal class OutputWriter : NamedValueNode2
{
    internal override string DefaultName()
    {
        return "default";
    }

    internal override string Kind
    {
    get
    {
        return "ModuleExecute";
    }
    }

    internal override void EmitNamed(
        string s, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        // When the name equals the fallback "default", a null or empty child or the value "结果" is
        // replaced by "Default" as the index. For example, s = "" writes
        // TransferParameter["Default"] in JavaScript.
        if (type == DefaultName())
        {
            var mv = s;
            if (string.IsNullOrEmpty(s) || s == "结果")
            {
                mv = "Default";
            }

            if (js.Language == DallaRen.LanguageType.JavaScript)
            {
                js.WriteString("new ModuleExecuteParameter(1).TransferParameter[\"" + mv + "\"]");
            }
            else
            {
                // Non-JavaScript output registers the tertiary "执行模块" namespace before writing the
                // parameter read.
                js.RegisterNameSpace(st.CreateTertiaryNameSpace("执行模块"));
                js.WriteString("执行模块参数.传递参数[\"" + mv + "\"]");
            }

            return;
        }

        // Any other name writes the child text as the index unchanged, even when it is empty.
        if (js.Language == DallaRen.LanguageType.JavaScript)
        {
            js.WriteString("new ModuleExecuteParameter(1).TransferParameter[\"" + s + "\"]");
        }
        else
        {
            js.RegisterNameSpace(st.CreateTertiaryNameSpace("执行模块"));
            js.WriteString("执行模块参数.传递参数[\"" + s + "\"]");
        }
    }
}
