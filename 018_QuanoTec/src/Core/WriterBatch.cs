/*
 * Groups the content writers, script writers and resource names of one batch in three lists, each
 * created empty.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Sys.GenCode;

namespace Core
{
    internal class WriterBatch
    {
        internal List<UiTransWriter> ContentWriters = new List<UiTransWriter>();
        internal List<UiTransWriter> ScriptWriters = new List<UiTransWriter>();
        internal List<string> ResourceNames = new List<string>();
    }
}
