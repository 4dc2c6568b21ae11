/*
 * Generates the source text for one connector. The writer gets a header and using directives, then
 * the connector class is emitted, then a namespace header is written and the writer is reset.
 * SetConnector must run before InitializeWriter, because the file name, the interface choice and
 * every body fragment are read from the stored connector. WriteContent registers namespaces and
 * picks an interface from the connector's ScriptType. It then writes the connect method and
 * appends body code, first from a linked connector when both the secure flag and the serial lookup
 * hold, then from the connector itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoTec;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core2;
using DataAccess2;

namespace CodeGeneration
{
    class ConnectorScriptWriter : SheetCodeGenerator
    {
        public ConnectorScriptWriter() : base()
        {
        }

        /// <summary>
        /// Connector being rendered. It stays null until SetConnector is called, and
        /// InitializeWriter dereferences it straight away, so a missing call fails with a
        /// NullReferenceException.
        /// </summary>
        private SysSetConnector connector;

        internal SysSetConnector GetConnector()
        {
            return connector;
        }

        internal void SetConnector(SysSetConnector value)
        {
            connector = value;
        }

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // The output name is the connector's Name followed by a fixed suffix, and WriteContent
            // reuses it as the generated type name through FileBaseName().
            SetFileBaseName(string.Concat(GetConnector().Name, ResourceKeys.alik()));
            this.Writer().WriteWinPhpHeader();
            this.Writer().WriteLine();
            // WriteContent runs after WriteUsingDirectives and before WriteNamespaceHeader, so the
            // namespaces it registers are registered only after the using directives call has been
            // made.
            this.Writer().WriteUsingDirectives(this.GetRootSubNamespace());
            WriteContent();
            this.Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            this.Writer().WriteLine();
            // Reset is the last call, made after all text for this file has been written.
            this.Writer().Reset();
        }

        internal override ZmNameSpace GetRootSubNamespace()
        {
            return base.GetRootSubNamespace();
        }

        private void WriteContent()
        {
            // Fifteen fixed namespaces are registered here, some through CreateFormNamespace and
            // some through CreateAppNamespace. The bkrr key registered among them is also the base
            // type passed to WriteTypeHeader.
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.ajbb()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpn()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajbc()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bamy()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.auzn()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqhd()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqon()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqge()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkrr()));
            this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bamz()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpm()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkrs()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkrt()));
            this.Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkru()));
            // The file named by the connector's Address is written in ahead of the doc comment,
            // the attribute and the type header.
            WriteJoinedFile(GetConnector().Address);
            this.Writer().WriteLine();
            this.Writer().WriteDocComment(GetConnector().Alias + ResourceKeys.bkrv(), null, Array.Empty<string>());
            this.Writer().WriteLine();
            this.Writer().WriteSimpleAttribute(ResourceKeys.amfu(), Array.Empty<string>());
            // Only AddressBook and AiBigModel add an interface, and in each case the same key is
            // registered as an app namespace and added as the interface name. Any other ScriptType
            // leaves the list empty, so the type header gets an empty interface array.
            List<string> interfaces = new List<string>();
            if (GetConnector().ScriptType == SetConnectorType.AddressBook)
            {
                this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkrw()));
                interfaces.Add(ResourceKeys.bkrw());
            }
            else if (GetConnector().ScriptType == SetConnectorType.AiBigModel)
            {
                this.Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkrx()));
                interfaces.Add(ResourceKeys.bkrx());
            }
            this.Writer().WriteLine();
            this.Writer().WriteTypeHeader(FileBaseName(), ResourceKeys.bkrr(), interfaces.ToArray());
            this.Writer().WriteClosingToken();
            this.Writer().WriteLine();
            this.Writer().WriteLine();
            this.Writer().WriteLine();
            // The connect method is written directly after the type header and its closing token,
            // ahead of all body code.
            WriteConnectMethod(this.Writer());
            // This block runs only when GetIsSecure() is true and SysSetConnectorDic has an entry
            // for this connector's SerialNo; if either check fails, the whole block is skipped.
            // The linked connector is resolved by that SerialNo using the project's global
            // settings. Its Address file and its UserName, Title and Extension fragments are then
            // emitted before the connector's own.
            if (GetConnector().GetIsSecure() && SysInitData.SysSetConnectorDic.ContainsKey(GetConnector().SerialNo))
            {
                SysSetConnector linked = SysInitData.ResolveConnector(ProjectContext().GetGlobalSettings(), GetConnector().SerialNo);
                this.Writer().WriteLine();
                WriteJoinedFile(linked.Address);
                this.Writer().WriteLine();
                this.WriteBodyCode(this.Writer(), linked.UserName);
                this.Writer().WriteLine();
                this.WriteBodyCode(this.Writer(), linked.Title);
                this.Writer().WriteLine();
                this.WriteBodyCode(this.Writer(), linked.Extension);
            }
            this.Writer().WriteLine();
            // The connector's own UserName, Title and Extension are written as body code in that
            // order, each after a new line. The script body built from GetOptions() follows them.
            this.WriteBodyCode(this.Writer(), GetConnector().UserName);
            this.Writer().WriteLine();
            this.WriteBodyCode(this.Writer(), GetConnector().Title);
            this.Writer().WriteLine();
            this.WriteBodyCode(this.Writer(), GetConnector().Extension);
            WriteScriptBody(GetConnector().GetOptions());
            this.Writer().WriteLine();
            this.Writer().WriteEndToken();
        }

        /// <summary>
        /// Emits the connect method. It writes a signature, a typed declaration with a key-value
        /// entry, an optional retry section, and then a fixed string followed by the statement
        /// terminator.
        /// </summary>
        private void WriteConnectMethod(UiTransWriter writer)
        {
            string methodName = ResourceKeys.bkry();
            writer.WriteMethodEnd(methodName, null, ResourceKeys.aizl(), ResourceKeys.bkrz(), LanguageModifiers.None, false, null, null);
            writer.WriteLine();
            writer.WriteTypedDeclaration(ResourceKeys.ajxu(), ResourceKeys.aipx());
            writer.WriteTypeSeparator();
            writer.WriteKeyValue(ResourceKeys.ajca(), ResourceKeys.bahd());
            // The retry section appears only for a retry count above zero; a count of 0 or less
            // goes straight to the closing string. Inside it, a one-argument call is written, then
            // a string that places the connector's extra info between two fixed fragments, so
            // extra info "x" yields bksb + "x" + apjl.
            if (GetConnector().GetRetryCount() > 0)
            {
                writer.WriteLine();
                writer.WriteCommentLine();
                writer.WriteQualifiedCall(ResourceKeys.bksa(), new ParamInfo[] { new ParamInfo(ResourceKeys.ajxu()) }, ResourceKeys.auzn(), false);
                writer.WriteSemicolonBreak();
                writer.WriteLine();
                writer.WriteString(ResourceKeys.bksb() + GetConnector().GetExtraInfo() + ResourceKeys.apjl());
                writer.WriteLineStart();
            }
            writer.WriteLine();
            writer.WriteString(ResourceKeys.bksc());
            writer.WriteLine();
            writer.WriteStatementTerminator();
        }
    }
}
