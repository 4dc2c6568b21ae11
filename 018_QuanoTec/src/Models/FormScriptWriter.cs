/*
 * Generates a form script class. InitializeWriter names the file after the qualified type name,
 * writes the header and using directives, runs WriteController to emit the class, then writes the
 * namespace header and resets the writer. WriteController writes, in this order, the type header,
 * a constructor, a factory method, the ExtraLines text, the base class's controller output, a
 * set-data method and a get-data method. The set and get methods share one shape and differ only
 * in the method name key, one signature key and the first argument of their middle call.
 * ExtraLines must be filled before InitializeWriter, because that is when it is read.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using Core2;
using DataAccess2;
using App.Codegen;

namespace Models
{
    class FormScriptWriter : FormCodeWriter
    {
        #region 属性变量
        /// <summary>
        /// Raw lines that WriteExtraLines copies verbatim into the class body, in list order. An
        /// empty list adds nothing beyond the blank lines that WriteController writes around that
        /// call.
        /// </summary>
        internal List<string> ExtraLines = new List<string>();

        public FormScriptWriter()
        {
        }

        /// <summary>
        /// Delegates to the writer's ToString, giving whatever text the writer holds at the time of
        /// the call.
        /// </summary>
        public override string ToString()
        {
            return this.Writer().ToString();
        }
        #endregion
        #region 域操作
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // Unlike the connector writer, the file name here is the qualified type name itself,
            // with no suffix. The same name is used for the type header and the constructor
            // signature.
            SetFileBaseName(GetQualifiedTypeName());
            this.Writer().WriteWinPhpHeader();
            this.Writer().WriteLine();
            this.Writer().WriteUsingDirectives(this.GetRootSubNamespace());
            WriteController();
            this.Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            // Reset comes last, right after the namespace header, with no blank line in between.
            this.Writer().Reset();
        }
        #endregion
        #region 成员方法
        protected override void WriteController()
        {
            // The bksy key used for this app namespace is also the second argument of the
            // constructor signature. The bbii key is both the registered sub namespace and the
            // base type passed to WriteTypeHeader.
            ZmNameSpace appSource = CreateAppNamespace(ResourceKeys.bksy());
            ZmNameSpace subSource = CreateSubNamespace(ResourceKeys.bbii());
            this.Writer().RegisterNameSpace(subSource);
            this.Writer().WriteLine();
            this.Writer().RegisterNameSpace(appSource);
            // In the four-interface case the command namespace is registered and the type
            // implements a single interface named by GetPrefixedFileName(). Otherwise the header
            // gets an empty interface array.
            if (UsesFourInterfaceArchitecture())
            {
                this.Writer().RegisterNameSpace(GetCommandNamespace());
                this.Writer().WriteTypeHeader(GetQualifiedTypeName(), ResourceKeys.bbii(), new string[] { GetPrefixedFileName() });
            }
            else
            {
                this.Writer().WriteTypeHeader(GetQualifiedTypeName(), ResourceKeys.bbii(), Array.Empty<string>());
            }
            this.Writer().WriteClosingToken();
            this.Writer().WriteLine();
            WriteConstructor();
            this.Writer().WriteLine();
            WriteFactoryMethod();
            this.Writer().WriteLine();
            WriteExtraLines();
            this.Writer().WriteLine();
            // The inherited controller output is placed after the extra lines and before the set
            // and get methods, so moving this call changes where inherited members appear in the
            // generated class.
            base.WriteController();
            WriteSetDataMethod();
            this.Writer().WriteLine();
            WriteGetDataMethod();
            this.Writer().WriteLine();
            this.Writer().WriteEndToken();
        }

        /// <summary>
        /// Takes a page parameter typed by GetPageTypeName() and a second parameter typed by the
        /// aqon key, and registers that same key as an app namespace. The body declares a data
        /// variable of type ajbc and calls bktz on the page with it. It then calls bkqq on the
        /// writer's empty value with a fixed key and the data, and finally calls bkub on the page
        /// with the data.
        /// </summary>
        private void WriteGetDataMethod()
        {
            this.Writer().WriteMethodEnd(ResourceKeys.asnz(), new FunctionDef[] { new FunctionDef(ResourceKeys.ajua(), GetPageTypeName()), new FunctionDef(ResourceKeys.anik(), ResourceKeys.aqon()) }, ResourceKeys.ahxr(), ResourceKeys.amkn(), LanguageModifiers.None, false, null, null);
            string page = this.Writer().GetVariable(ResourceKeys.ajua());
            this.Writer().GetVariable(ResourceKeys.anik());
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqon()));
            this.Writer().WriteLine();
            string data = this.Writer().GetVariable(ResourceKeys.ajay());
            this.Writer().WriteTypedStatement(data, ResourceKeys.ajbc(), null, null);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bktz(), new ParamInfo[] { new ParamInfo(data) }, page, true);
            this.Writer().WriteLine();
            // The first argument here is ahvp, the same key the factory method passes to bkqe; the
            // set method passes ahxn instead.
            this.Writer().WriteQualifiedCall(ResourceKeys.bkqq(), new ParamInfo[] { new ParamInfo(ResourceKeys.ahvp()), new ParamInfo(data) }, this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bkub(), new ParamInfo[] { new ParamInfo(data) }, page, true);
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Follows the same sequence as WriteGetDataMethod, but with bktj as the method name, alwn
        /// as the fourth signature argument and ahxn as the first argument of the bkqq call.
        /// </summary>
        private void WriteSetDataMethod()
        {
            this.Writer().WriteMethodEnd(ResourceKeys.bktj(), new FunctionDef[] { new FunctionDef(ResourceKeys.ajua(), GetPageTypeName()), new FunctionDef(ResourceKeys.anik(), ResourceKeys.aqon()) }, ResourceKeys.ahxr(), ResourceKeys.alwn(), LanguageModifiers.None, false, null, null);
            string page = this.Writer().GetVariable(ResourceKeys.ajua());
            this.Writer().GetVariable(ResourceKeys.anik());
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqon()));
            this.Writer().WriteLine();
            string data = this.Writer().GetVariable(ResourceKeys.ajay());
            this.Writer().WriteTypedStatement(data, ResourceKeys.ajbc(), null, null);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bktz(), new ParamInfo[] { new ParamInfo(data) }, page, true);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bkqq(), new ParamInfo[] { new ParamInfo(ResourceKeys.ahxn()), new ParamInfo(data) }, this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bkub(), new ParamInfo[] { new ParamInfo(data) }, page, true);
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Each entry has a WriteLine before and after it, so two consecutive entries are separated
        /// by two WriteLine calls.
        /// </summary>
        private void WriteExtraLines()
        {
            foreach (string line in ExtraLines)
            {
                this.Writer().WriteLine();
                this.Writer().WriteString(line);
                this.Writer().WriteLine();
            }
        }

        /// <summary>
        /// Writes a method that takes one text parameter, spelled as the writer's VARCHAR type, and
        /// returns the page type. It assigns to a data variable the result of calling bkqe on the
        /// ahxj variable with a fixed key and the text parameter. It then creates a page, hands the
        /// data to it through bkub, and ends with a string that places the page variable name
        /// between two fixed fragments.
        /// </summary>
        private void WriteFactoryMethod()
        {
            this.Writer().WriteMethodEnd(ResourceKeys.azmp(), new FunctionDef[] { new FunctionDef(ResourceKeys.akms(), this.Writer().GetDbTypeSpelling(DbCommonDataType.VARCHAR, false)) }, GetPageTypeName(), ResourceKeys.bkrf(), LanguageModifiers.None, false, null, null);
            this.Writer().WriteLine();
            string data = this.Writer().GetVariable(ResourceKeys.ajay());
            this.Writer().QualifyName(ResourceKeys.bpqa());
            string text = this.Writer().GetVariable(ResourceKeys.akms());
            this.Writer().WriteTypedDeclaration(data, ResourceKeys.ajbc());
            string owner = this.Writer().GetVariable(ResourceKeys.ahxj());
            this.Writer().GetNamespaceSeparator();
            this.Writer().WriteAssignmentOperator();
            string page = this.Writer().GetVariable(ResourceKeys.ajua());
            this.Writer().WriteQualifiedCall(ResourceKeys.bkqe(), new ParamInfo[] { new ParamInfo(ResourceKeys.ahvp()), new ParamInfo(text) }, owner, true);
            this.Writer().WriteLine();
            ZmNameSpace exportSource = GetExportNamespace();
            // The empty ParamInfo array gives the page creation no arguments, and
            // GetExportNamespace() is passed as its namespace argument.
            this.Writer().WriteTypedStatement(page, GetPageTypeName(), new ParamInfo[0], exportSource);
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(ResourceKeys.bkub(), new ParamInfo[] { new ParamInfo(data) }, page, true);
            this.Writer().WriteLine();
            this.Writer().WriteString(ResourceKeys.bkmn() + page + ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Both ParamInfo arrays are empty, and only a blank line separates the signature from the
        /// end token.
        /// </summary>
        private void WriteConstructor()
        {
            this.Writer().WriteMethodSignature(GetQualifiedTypeName(), ResourceKeys.bksy(), new ParamInfo[0], new ParamInfo[0]);
            this.Writer().WriteLine();
            this.Writer().WriteEndToken();
        }
        #endregion
    }
}
