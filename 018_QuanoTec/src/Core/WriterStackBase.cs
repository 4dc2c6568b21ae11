/*
 * Keeps a stack of UiTransWriter objects so that generated text goes to whichever writer is on
 * top, plus a map from output names to descriptor strings. The constructor pushes one writer with
 * NameSpace scope, so CurrentWriter works straight away. Callers push nested writers and pop them
 * in reverse order. Outputs is filled only through TryAddOutput, which keeps the first entry for a
 * key and drops later ones.
 */
using System.Collections.Generic;
using Core2;
using QuanoTec.Sys.GenCode;

namespace Core;

/// <summary>
/// Base for generators that write through a stack of writers and record which output files they
/// produced.
/// </summary>
internal class WriterStackBase{

    /// <summary>
    /// 写入流对象
    /// </summary>
    internal Stack<QuanoTec.Sys.GenCode.UiTransWriter> WriterStack;

    /// <summary>
    ///中间类的语言类型
    /// </summary>
    internal DallaRen.LanguageType Language;

    /// <summary>
    /// 唯一
    /// </summary>
    internal Dictionary<string, string> Outputs = new Dictionary<string, string>();

    /// <summary>
    /// 构造函数
    /// </summary>
    internal WriterStackBase()
    {
        // The stack must exist before InitWriter runs, because InitWriter pushes onto it.
        WriterStack = new Stack<QuanoTec.Sys.GenCode.UiTransWriter>();
        InitWriter();
    }

    /// <summary>
    /// 获取表达式输出对象
    /// </summary>
    /// <returns></returns>
    internal QuanoTec.Sys.GenCode.UiTransWriter CurrentWriter()
    {
        // Stack.Peek throws InvalidOperationException on an empty stack, which happens once every
        // pushed writer, including the initial NameSpace writer, has been popped.
        return WriterStack.Peek();
    }

    /// <summary>
    /// 创建表达式输出对象
    /// </summary>
    /// <returns></returns>
    private QuanoTec.Sys.GenCode.UiTransWriter CreateWriter(DallaRen.OutScopeType os)
    {
        QuanoTec.Sys.GenCode.UiTransWriter ss = new QuanoTec.Sys.GenCode.UiTransWriter(os);
        return ss;
    }

    /// <summary>
    /// Seeds the stack with the outermost writer, so CurrentWriter and PopWriter always have a
    /// bottom entry until it is popped.
    /// </summary>
    private void InitWriter()
    {
        QuanoTec.Sys.GenCode.UiTransWriter ss = CreateWriter(DallaRen.OutScopeType.NameSpace);
        PushWriter(ss);
    }


    /// <summary>
    ///  移除并获取表达式输出对象
    /// </summary>
    /// <returns></returns>
    internal QuanoTec.Sys.GenCode.UiTransWriter PopWriter()
    {
        // Pops whatever is on top, including the initial NameSpace writer if nothing else remains.
        return WriterStack.Pop();
    }


    /// <param name="ss"></param>
    /// <returns></returns>
    protected QuanoTec.Sys.GenCode.UiTransWriter PushWriter(QuanoTec.Sys.GenCode.UiTransWriter ss)
    {
        // Returns its argument, so a caller can push a writer and keep the reference in one
        // expression.
        WriterStack.Push(ss);
        return ss;
    }

    /// <summary>
    /// 关联csrc的文件名
    /// </summary>
    /// <param name="cn"></param>
    /// <param name="fname"></param>
    /// <param name="elementname"></param>
    internal void RecordOutput(string cn, string fname, string elementname, string filepath)
    {
        // The key is filepath. The value joins cncsrc, cn, fname, elementname and filepath, with
        // cnprefix between each pair.
        TryAddOutput(filepath, ResourceKeys.cncsrc()+cn+ResourceKeys.cnprefix()+fname +ResourceKeys.cnprefix() + elementname
              + ResourceKeys.cnprefix() + filepath);
    }

    /// <summary>
    /// 关联qrc的文件名
    /// </summary>
    /// <param name="fname"></param>
    /// <param name="elementname"></param>
    internal void AddTextOutput(string fname, string elementname)
    {
        // Keyed by fname, so this can collide with RecordOutput entries only if a filepath equals
        // an fname. If that happens, the first one recorded wins.
        TryAddOutput(fname, ResourceKeys.cncsrc() + elementname);
    }

    /// <summary>
    /// 关联资源文件名
    /// </summary>
    /// <param name="tmpdesname"></param>
    /// <param name="tmpname"></param>
    internal void TryAddOutput(string tmpdesname, string tmpname)
    {
        // Duplicate keys are ignored rather than overwritten or rejected. A null key still makes
        // Dictionary throw ArgumentNullException.
        if (!Outputs.ContainsKey(tmpdesname))
        {
            Outputs.Add(tmpdesname, tmpname);
        }
    }

}
