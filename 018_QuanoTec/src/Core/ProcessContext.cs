/*
 * Holds the model, page data, process, process group and key for one generation step, each behind
 * a public getter and internal setter method pair. It also gates group-level code output. The
 * group helpers do nothing unless a group is set and its allGen flag is true. Only then are the
 * caller's delegates run; their text is passed through PageBuilder.ToJavaScriptCode and written to
 * the UiTransWriter when non-empty.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    internal class ProcessContext
    {
        private BasicModelBase _model;
        private PageDataAttr _pageData;
        private dataProcessAttr _process;
        private dataProcessGroupAttr _processGroup;
        private string _key;


        public BasicModelBase Model() { return this._model; }
        internal void Model(BasicModelBase value) { this._model = value; }

        public PageDataAttr PageData() { return this._pageData; }
        internal void PageData(PageDataAttr value) { this._pageData = value; }

        public dataProcessAttr Process() { return this._process; }
        internal void Process(dataProcessAttr value) { this._process = value; }

        public dataProcessGroupAttr ProcessGroup() { return this._processGroup; }
        internal void ProcessGroup(dataProcessGroupAttr value) { this._processGroup = value; }

        public string Key() { return this._key; }
        internal void Key(string value) { this._key = value; }

        public string GroupName()
        {
            // Returns an empty string rather than null when no group is attached.
            if (ProcessGroup() == null) return string.Empty;
            return ProcessGroup().name;
        }

        /// <summary>
        /// Requires Process() to be set. For example, pathValue p and key k give 'p','k' followed
        /// by the two resource strings, all comma-joined.
        /// </summary>
        public string BuildKeyList()
        {
            List<string> props = new List<string>();
            props.Add('\'' + Process().pathValue + '\'');
            props.Add('\'' + Key() + '\'');
            props.Add(ResourceKeys.akni());
            props.Add(ResourceKeys.awqz());
            return string.Join<string>(',', props);
        }

        internal bool ShouldGenerate(Func<dataProcessGroupAttr, bool> func)
        {
            if (ProcessGroup() == null) return false;
            if (!ProcessGroup().allGen) return false;
            // The predicate runs only after both guards pass.
            return func(ProcessGroup());
        }

        internal void WriteGroup(UiTransWriter interfaceTransport, Func<dataProcessGroupAttr, string> func)
        {
            if (ProcessGroup() == null) return;
            if (!ProcessGroup().allGen) return;
            string sourceCode = PageBuilder.ToJavaScriptCode(func(ProcessGroup()));
            if (!string.IsNullOrEmpty(sourceCode)) interfaceTransport.WriteStringLine(sourceCode);
        }

        internal void WriteGroupIf(UiTransWriter interfaceTransport, Func<dataProcessGroupAttr, bool> checkfunc, Func<dataProcessGroupAttr, string> func)
        {
            if (ProcessGroup() == null) return;
            if (!ProcessGroup().allGen) return;

            // func is invoked only when checkfunc accepts the group.
            if (checkfunc(ProcessGroup()))
            {
                string sourceCode = PageBuilder.ToJavaScriptCode(func(ProcessGroup()));
                if (!string.IsNullOrEmpty(sourceCode)) interfaceTransport.WriteStringLine(sourceCode);
            }
        }

    }
}
