/*
 * Builds a script-engine class. Its constructor object makes host-backed instances, and its shared
 * prototype holds two kinds of functions: host handlers and functions compiled from stored setting
 * scripts. Construction stores an optional SysSetting and SysGlobal and installs the prototype.
 * DoConfig then joins the global's template script with the setting's scope script, parses the
 * result and adds each top-level method to that prototype. Initialize binds every C# handler below
 * to a key, most of them on the prototype and many with a MemberNote that describes types,
 * parameters and return values. At call time each handler treats its receiver as a
 * HostObjectProxy, unpacks positional script arguments, forwards them to the proxy and returns
 * either a wrapped result or this constructor.
 */
using System;
using System.Collections.Generic;
using App.Caching;
using App.Literals;
using App.Wrappers;
using Binding;
using Bindings;
using Constructors;
using Containers;
using Core2;
using DataAccess2;
using Utilities;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Annotations
{
    /// <summary>
    /// Acts both as the script-visible class object and as the factory for its instances. Handlers
    /// bound to its prototype receive, as jso, the instance a script called them on.
    /// </summary>
    internal class SysSettingSnippet : SnippetClassConstructor
    {
        /// <summary>
        /// GetClassNote, the constructor's SetFunctionName and FromGlobal all read this one value,
        /// so the registered name, the note and the lookup stay in step only while it is unchanged.
        /// </summary>
        internal static string SnippetClassName = ResourceKeys.bbii();

        /// <summary>
        /// Source of the Scope script and Memo text read during construction. It may be null;
        /// BuildSettingsNote and BuildSettingsDetails then return their fallback value without
        /// reading either object.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetting SysSetting { get; set; }
        /// <summary>
        /// Supplies TemplateName, ServicePath and NamePackageDot to the two Build methods. It is
        /// optional in the same way as SysSetting.
        /// </summary>
        internal QuanoTec.Sys.Model.SysGlobal SysGlobal { get; set; }

        /// <summary>
        /// Name and Type are both the registration key. SetTypePackageFramework is applied before
        /// the note text is assigned.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote() { Name = SnippetClassName, Type = SnippetClassName };
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.caht();
            return note;
        }

        /// <summary>
        /// Produces the source that DoConfig parses. The global's TemplateName and then the
        /// setting's Scope are each passed through StripClassScript, and each non-empty piece is
        /// appended after a newline. Template functions therefore come before scope functions in
        /// the parsed class body. Example: template gives A and scope gives B, so the result is the
        /// seed, a newline, A, a newline, B.
        /// </summary>
        internal static string BuildSettingsNote(QuanoTec.Sys.Model.SysSetting setting, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            // Either object being null returns the same value that seeds the accumulation below,
            // so callers get one value for missing input.
            if (setting == null)
            {
                return ResourceKeys.ahpr();
            }
            if (sysGlobal == null)
            {
                return ResourceKeys.ahpr();
            }

            // A piece that StripClassScript returns empty is skipped instead of adding a bare
            // newline.
            string codeAdd = ResourceKeys.ahpr();
            // TemplateName is treated here as script text, since its stripped content is what gets
            // appended.
            string templateCode = SheetCodeGenerator.StripClassScript(sysGlobal.TemplateName);
            if (!string.IsNullOrEmpty(templateCode))
            {
                codeAdd = codeAdd + Environment.NewLine + templateCode;
            }
            string scopeCode = SheetCodeGenerator.StripClassScript(setting.Scope);
            if (!string.IsNullOrEmpty(scopeCode))
            {
                codeAdd = codeAdd + Environment.NewLine + scopeCode;
            }
            // If the text is still null or empty after both steps, the fallback value is returned
            // in its place.
            if (string.IsNullOrEmpty(codeAdd))
            {
                return ResourceKeys.ahpr();
            }
            return codeAdd;
        }

        /// <summary>
        /// Builds descriptive text the same way as BuildSettingsNote, from the global's ServicePath
        /// and the setting's Memo. Each is expanded by ExpandJsonItems with the global's
        /// NamePackageDot. Here the raw fields are tested before expansion, so a field that expands
        /// to empty text still adds a newline.
        /// </summary>
        internal static string BuildSettingsDetails(QuanoTec.Sys.Model.SysSetting setting, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            if (setting == null)
            {
                return ResourceKeys.ahpr();
            }
            if (sysGlobal == null)
            {
                return ResourceKeys.ahpr();
            }

            string details = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(sysGlobal.ServicePath))
            {
                details = details + Environment.NewLine + SheetCodeGenerator.ExpandJsonItems(sysGlobal.ServicePath, sysGlobal.NamePackageDot);
            }
            if (!string.IsNullOrEmpty(setting.Memo))
            {
                details = details + Environment.NewLine + SheetCodeGenerator.ExpandJsonItems(setting.Memo, sysGlobal.NamePackageDot);
            }
            if (string.IsNullOrEmpty(details))
            {
                return ResourceKeys.ahpr();
            }
            return details;
        }

        /// <summary>
        /// Runs once from the constructor, after the prototype exists. Null or empty source stops
        /// everything, and details are not set either. Otherwise the source goes through
        /// PassThrough, the details are stored and the source's methods become prototype functions.
        /// </summary>
        private void DoConfig()
        {
            string codeAdd = BuildSettingsNote(SysSetting, SysGlobal);
            if (string.IsNullOrEmpty(codeAdd))
            {
                return;
            }

            // Only the parsed source goes through PassThrough; the details text is passed to
            // SetDetails as BuildSettingsDetails returns it.
            codeAdd = ScriptHelpers.PassThrough(codeAdd);
            // Details are stored before parsing starts, so they are already recorded if parsing
            // throws.
            SetDetails(BuildSettingsDetails(SysSetting, SysGlobal));
            DefineExportedFunctions(codeAdd);
        }

        /// <summary>
        /// Virtual, so a subclass can change how source becomes prototype functions.
        /// Whitespace-only or null source is ignored. Otherwise PrepareSource adjusts the text
        /// before ScriptParser parses it as a class.
        /// </summary>
        internal virtual void DefineExportedFunctions(string codeAdd)
        {
            if (!string.IsNullOrWhiteSpace(codeAdd))
            {
                codeAdd = PrepareSource(codeAdd);
                // Reads TypeDeclarations[0] directly, so the prepared source must yield at least
                // one type declaration; any later declarations are not visited.
                StatementList statements = ScriptParser.Parse(codeAdd, ResourceKeys.ahpr(), false).TypeDeclarations[0].StructPart.ClassBody;

                //获取所有的顶层函数并加入原型
                foreach (ScopedStatement item2 in statements.Items)
                {
                    // Statements without a Method in their context, such as other class-body
                    // members, are skipped.
                    if (item2.GetContext().Method != null)
                    {
                        FunctionDeclarationStatement funState = item2.GetContext().Method.GetFunction();
                        JsFunction newFun = BuildFunction(funState);
                        // Keyed by the function's declared name and non-enumerable. Every proxy
                        // built by Construct shares this prototype and so sees the function.
                        GetPrototype().DefineNamedProperty(funState.Name, newFun, PropertyAttributes.DontEnum);
                    }
                }
            }
        }

        /// <summary>
        /// Both model objects default to null and are stored before DoConfig reads them.
        /// </summary>
        internal SysSettingSnippet(IGlobal g, QuanoTec.Sys.Model.SysSetting setSetting = null, QuanoTec.Sys.Model.SysGlobal setSysGlobal = null) : base(g)
        {
            SetFunctionName(SnippetClassName);
            SysSetting = setSetting;
            SysGlobal = setSysGlobal;

            // Must precede DoConfig, because DefineExportedFunctions adds to GetPrototype(). The
            // prototype object is created by the global Object class from this instance and is
            // read-only, non-enumerable and non-deletable, so scripts cannot replace or remove it.
            DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.CreateInstance(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            DoConfig();
        }

        /// <summary>
        /// DefineTwo wraps each C# method, which takes the receiver and the argument array, as a
        /// script function. One binding goes on the constructor itself and every other one on the
        /// prototype, all non-enumerable. MemberNote objects only describe type, parameters and
        /// return; they do not change what the handler reads.
        /// </summary>
        internal override void Initialize(IGlobal g)
        {
            JsObject p = GetPrototype();

            // Defined on the class object rather than the prototype, so scripts reach
            // SetSingleItem through the class itself.
            DefineNamedProperty(ResourceKeys.bwrk(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetSingleItem), PropertyAttributes.DontEnum);

            // GetHashByName is bound again further down under a second key with an identical note,
            // so both keys run the same handler.
            p.DefineNamedProperty(ResourceKeys.bumc(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashByName), new MemberNote()
            {
                Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxrk(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aqnh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.bxrl()
            }, PropertyAttributes.DontEnum);

            // GetHashListByName is also bound twice, here and under a second key below, with
            // identical notes.
            p.DefineNamedProperty(ResourceKeys.bumd(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashListByName), new MemberNote()
            {
                Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxrm(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aqnh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.bxrn()
            }, PropertyAttributes.DontEnum);

            // Second key for GetHashByName. Editing the note of one binding without the other
            // makes the two keys describe the same handler differently.
            p.DefineNamedProperty(ResourceKeys.bkqg(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashByName), new MemberNote()
            {
                Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxrk(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aqnh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.bxrl()
            }, PropertyAttributes.DontEnum);

            // Second key for GetHashListByName, with the same note as the first binding.
            p.DefineNamedProperty(ResourceKeys.bkqn(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashListByName), new MemberNote()
            {
                Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxrm(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aqnh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.bxrn()
            }, PropertyAttributes.DontEnum);

            p.DefineNamedProperty(ResourceKeys.bmed(), g.FunctionClass.DefineTwo<JsDictionaryObject>(CountHashes), new MemberNote()
            {
                Type = ResourceKeys.ajad(), Note = ResourceKeys.caca(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aqnh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.cacb()
            }, PropertyAttributes.DontEnum);

            // The parameter note here uses its own name key, but the handler reads only the first
            // argument, as the neighbouring query bindings do.
            p.DefineNamedProperty(ResourceKeys.bkpx(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetEntryCount), new MemberNote()
            {
                Type = ResourceKeys.ajad(), Note = ResourceKeys.bxrw(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.bxrx(), Type = ResourceKeys.aipx(), Note = ResourceKeys.amax() } },
                ReturnNote = ResourceKeys.bxry()
            }, PropertyAttributes.DontEnum);

            // The five parameter notes follow the order in which QueryRequests reads its
            // positional arguments, so reordering one requires reordering the other.
            p.DefineNamedProperty(ResourceKeys.bkpv(), g.FunctionClass.DefineTwo<JsDictionaryObject>(QueryRequests), new MemberNote()
            {
                Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxrz(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = ResourceKeys.bkpr(), Type = ResourceKeys.bano(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsa() },
                    new ParameterNote() { Name = ResourceKeys.bkps(), Type = ResourceKeys.banp(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsb() },
                    new ParameterNote() { Name = ResourceKeys.blpr(), Type = ResourceKeys.bank(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.amnd() },
                    new ParameterNote() { Name = ResourceKeys.blps(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkza() },
                    new ParameterNote() { Name = ResourceKeys.blpt(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() }
                },
                ReturnNote = ResourceKeys.bxsc()
            }, PropertyAttributes.DontEnum);

            // From here through SetEntry the bindings carry no MemberNote.
            p.DefineNamedProperty(ResourceKeys.bkqy(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetRequestHeaders), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cacc(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetEntryWithFlags), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bxkf(), g.FunctionClass.DefineTwo<JsDictionaryObject>(RemoveEntryAt), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bxkm(), g.FunctionClass.DefineTwo<JsDictionaryObject>(AddEntry), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bkrk(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetRequestOptions), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bxko(), g.FunctionClass.DefineTwo<JsDictionaryObject>(WriteHashListValues), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bxkr(), g.FunctionClass.DefineTwo<JsDictionaryObject>(MergeHashListValues), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.aqik(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetEntry), PropertyAttributes.DontEnum);

            // The setter bindings share the name parameter note. The value note's type key tells a
            // string value apart from the integer one in SetIntSettingValue.
            p.DefineNamedProperty(ResourceKeys.bxni(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetSettingValue), new MemberNote()
            {
                Type = ResourceKeys.ahxr(), Note = ResourceKeys.cafm(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() },
                    new ParameterNote() { Name = ResourceKeys.akni(), Type = ResourceKeys.aipx(), Note = ResourceKeys.cafn() }
                }
            }, PropertyAttributes.DontEnum);

            // The value parameter is declared with the same numeric type key that the count
            // bindings use, matching the AsInt32 read in SetIntSettingValue.
            p.DefineNamedProperty(ResourceKeys.bxoa(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetIntSettingValue), new MemberNote()
            {
                Type = ResourceKeys.ahxr(), Note = ResourceKeys.cafo(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() },
                    new ParameterNote() { Name = ResourceKeys.akni(), Type = ResourceKeys.ajad(), Note = ResourceKeys.cafp() }
                }
            }, PropertyAttributes.DontEnum);

            // Adds a third, numeric parameter that SetScopedSettingValue reads as the scope.
            p.DefineNamedProperty(ResourceKeys.bxnl(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetScopedSettingValue), new MemberNote()
            {
                Type = ResourceKeys.ahxr(), Note = ResourceKeys.cafq(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() },
                    new ParameterNote() { Name = ResourceKeys.akni(), Type = ResourceKeys.aipx(), Note = ResourceKeys.cafn() },
                    new ParameterNote() { Name = ResourceKeys.bebs(), Type = ResourceKeys.ajad(), Note = ResourceKeys.cafr() }
                }
            }, PropertyAttributes.DontEnum);

            // Declares name, an integer value and an integer index, the three arguments SetRange
            // reads.
            p.DefineNamedProperty(ResourceKeys.bnjx(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetRange), new MemberNote()
            {
                Type = ResourceKeys.ahxr(), Note = ResourceKeys.cafs(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() },
                    new ParameterNote() { Name = ResourceKeys.akni(), Type = ResourceKeys.ajad(), Note = ResourceKeys.bxqb() },
                    new ParameterNote() { Name = ResourceKeys.bebs(), Type = ResourceKeys.ajad(), Note = ResourceKeys.cafr() }
                }
            }, PropertyAttributes.DontEnum);

            // ReadStringValue and the GetStringValue binding below perform the same lookup. This
            // binding also declares a return note.
            p.DefineNamedProperty(ResourceKeys.bxne(), g.FunctionClass.DefineTwo<JsDictionaryObject>(ReadStringValue), new MemberNote()
            {
                Type = ResourceKeys.aipx(), Note = ResourceKeys.cace(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() } },
                ReturnNote = ResourceKeys.cacf()
            }, PropertyAttributes.DontEnum);

            p.DefineNamedProperty(ResourceKeys.bnkk(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetNumberValue), new MemberNote()
            {
                Type = ResourceKeys.ajad(), Note = ResourceKeys.cacg(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() } },
                ReturnNote = ResourceKeys.cach()
            }, PropertyAttributes.DontEnum);

            // Returns a hash list, so its type and package keys match the other list-returning
            // bindings.
            p.DefineNamedProperty(ResourceKeys.bxod(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashListSetting), new MemberNote()
            {
                Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.caci(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() } },
                ReturnNote = ResourceKeys.cacj()
            }, PropertyAttributes.DontEnum);

            // Returns a single hash, so its type and package keys match the GetHashByName
            // bindings.
            p.DefineNamedProperty(ResourceKeys.bxnr(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHashItem), new MemberNote()
            {
                Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.cack(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() } },
                ReturnNote = ResourceKeys.bxpy()
            }, PropertyAttributes.DontEnum);

            p.DefineNamedProperty(ResourceKeys.bncz(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetStringValue), new MemberNote()
            {
                Type = ResourceKeys.ahxr(), Note = ResourceKeys.cacl(),
                Parameters = new List<ParameterNote>() { new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() } }
            }, PropertyAttributes.DontEnum);

            // The remaining bindings have no notes.
            p.DefineNamedProperty(ResourceKeys.bnmi(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetHash), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cacm(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetHashValue), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cacn(), g.FunctionClass.DefineTwo<JsDictionaryObject>(RemoveHashValue), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bmsd(), g.FunctionClass.DefineTwo<JsDictionaryObject>(FillNestedHashValue), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bmsc(), g.FunctionClass.DefineTwo<JsDictionaryObject>(RemoveItem), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.caco(), g.FunctionClass.DefineTwo<JsDictionaryObject>(AddRequestEntry), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cacp(), g.FunctionClass.DefineTwo<JsDictionaryObject>(LookupHash), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cafu(), g.FunctionClass.DefineTwo<JsDictionaryObject>(GetActiveRequest), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.cafx(), g.FunctionClass.DefineTwo<JsDictionaryObject>(AddEntryItem), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.bktj(), g.FunctionClass.DefineTwo<JsDictionaryObject>(SetNamedValue), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(ResourceKeys.asnz(), g.FunctionClass.DefineTwo<JsDictionaryObject>(RemoveNamedValue), PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Resolves the host from the receiver or, when the receiver is a ClassConstructor, from
        /// its ParentObject. Argument 0 must be a ModelScriptObject and argument 1 a
        /// ReturnMsgObject; the model value and the message go to the host context's OnResult.
        /// Returns this constructor, not the receiver.
        /// </summary>
        internal virtual JsInstance SetNamedValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            if (host == null)
            {
                ClassConstructor constructor = jso as ClassConstructor;
                if (constructor != null)
                {
                    host = constructor.ParentObject as HostObjectProxy;
                }
            }
            ModelScriptObject model = paras[0] as ModelScriptObject;
            ReturnMsgObject returnMsg = paras[1] as ReturnMsgObject;
            host.GetHostContext().OnResult(model.Model(), returnMsg.ReturnMsg);
            return this;
        }

        /// <summary>
        /// Same receiver resolution and arguments as SetNamedValue, but they are handed to
        /// PrepareParams on the host context.
        /// </summary>
        internal virtual JsInstance RemoveNamedValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            if (host == null)
            {
                ClassConstructor constructor = jso as ClassConstructor;
                if (constructor != null)
                {
                    host = constructor.ParentObject as HostObjectProxy;
                }
            }
            ModelScriptObject model = paras[0] as ModelScriptObject;
            ReturnMsgObject returnMsg = paras[1] as ReturnMsgObject;
            host.GetHostContext().PrepareParams(model.Model(), returnMsg.ReturnMsg);
            return this;
        }

        /// <summary>
        /// Same receiver fallback. Argument 0 must itself be a RequestWrapper, whose Request is
        /// passed to ApplyActiveRequest.
        /// </summary>
        internal virtual JsInstance AddEntryItem(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            if (host == null)
            {
                ClassConstructor constructor = jso as ClassConstructor;
                if (constructor != null)
                {
                    host = constructor.ParentObject as HostObjectProxy;
                }
            }
            host.ApplyActiveRequest((paras[0] as RequestWrapper).Request);
            return this;
        }

        /// <summary>
        /// Has no ClassConstructor fallback, so the receiver must itself be a HostObjectProxy. The
        /// two arguments become text through their native values' ToString and go to CreateHash,
        /// and the hash is wrapped for scripts.
        /// </summary>
        internal virtual JsInstance LookupHash(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string name = paras[0].NativeValue().ToString();
            string key = paras[1].NativeValue().ToString();
            return App.Caching.HashScriptClass.WrapHash(Global, host.CreateHash(name, key));
        }

        /// <summary>
        /// Ignores its arguments and wraps the proxy's CreateActiveRequest result as a script
        /// request object.
        /// </summary>
        internal virtual JsInstance GetActiveRequest(JsDictionaryObject jso, JsInstance[] paras)
        {
            return Constructors.RequestConstructor.CreateFor(Global, (jso as HostObjectProxy).CreateActiveRequest());
        }

        /// <summary>
        /// Ignores its arguments and wraps the proxy's CreateDefaultHash result with the static
        /// WrapHash.
        /// </summary>
        internal virtual JsInstance GetHash(JsDictionaryObject jso, JsInstance[] paras)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, (jso as HostObjectProxy).CreateDefaultHash());
        }

        /// <summary>
        /// Expects a HashObject and a key. The unwrapped hash and the key go to FillHashWithValue,
        /// and the script gets back the constructor rather than the hash.
        /// </summary>
        internal virtual JsInstance SetHashValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string key = paras[1].NativeValue().ToString();
            host.FillHashWithValue(hashObject.GetHash(), key);
            return this;
        }

        /// <summary>
        /// Same argument handling as SetHashValue, but calls FillHashWithDefault.
        /// </summary>
        internal virtual JsInstance RemoveHashValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string key = paras[1].NativeValue().ToString();
            host.FillHashWithDefault(hashObject.GetHash(), key);
            return this;
        }

        /// <summary>
        /// The three strings are read with AsString instead of NativeValue().ToString(), so the
        /// engine's own string conversion applies to them.
        /// </summary>
        internal virtual JsInstance FillNestedHashValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string first = paras[1].AsString();
            string second = paras[2].AsString();
            string third = paras[3].AsString();
            host.FillNestedHash(hashObject.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Only argument 0 is read; its unwrapped hash is passed to FillDefaultHash.
        /// </summary>
        internal virtual JsInstance RemoveItem(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            host.FillDefaultHash((paras[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// Reads a HashObject, four values converted to text, and an optional sixth argument. extra
        /// defaults to a new empty ZmHash, so FillRequestHash always receives a hash. A sixth
        /// argument that is not a HashObject is treated as absent. Example: five arguments give an
        /// empty extra; six with a hash give that hash.
        /// </summary>
        internal virtual JsInstance AddRequestEntry(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            string fourth = paras[4].NativeValue().ToString();
            ZmHash extra = new ZmHash();
            if (paras.Length > 5)
            {
                HashObject extraObject = paras[5] as HashObject;
                if (extraObject != null)
                {
                    extra = extraObject.GetHash();
                }
            }
            host.FillRequestHash(hashObject.GetHash(), first, second, third, fourth, extra);
            return this;
        }

        /// <summary>
        /// Changes the caller's hash in place and returns nothing. Two fixed entries are set on it,
        /// and the four strings plus extra go into a new body hash stored under one more key.
        /// </summary>
        internal void FillRequestHeader(ZmHash hash, string first, string second, string third, string fourth, ZmHash extra)
        {
            hash.Set(ResourceKeys.akqt(), ResourceKeys.aqxl());
            hash.Set(ResourceKeys.akqu(), ResourceKeys.bryt());
            ZmHash body = new ZmHash();
            body.Add(ResourceKeys.bryu(), first);
            body.Add(ResourceKeys.aiig(), second);
            body.Add(ResourceKeys.aqif(), third);
            body.Add(ResourceKeys.bryv(), fourth);
            body.Add(ResourceKeys.ajvo(), extra);
            hash.Set(ResourceKeys.bryw(), body);
        }

        /// <summary>
        /// The argument is the setting name; the host's hash list for it is wrapped with
        /// HashListClass.WrapListIn.
        /// </summary>
        internal virtual JsInstance GetHashListSetting(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            ZmHashList list = host.GetSettingHashList(paras[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, list);
        }

        /// <summary>
        /// Same lookup pattern as GetHashListSetting, but for a single hash wrapped with the static
        /// WrapHash.
        /// </summary>
        internal virtual JsInstance GetHashItem(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            ZmHash hash = host.GetSettingHash(paras[0].NativeValue().ToString());
            return App.Caching.HashScriptClass.WrapHash(Global, hash);
        }

        /// <summary>
        /// The second and third arguments are converted with AsInt32 and passed with the name to
        /// SetIndexedSetting as value and index, in that order.
        /// </summary>
        internal virtual JsInstance SetRange(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string name = paras[0].NativeValue().ToString();
            int value = paras[1].AsInt32();
            int index = paras[2].AsInt32();
            host.SetIndexedSetting(name, value, index);
            return this;
        }

        /// <summary>
        /// Reads the named setting through GetSetting and returns it as a script string.
        /// </summary>
        internal virtual JsInstance ReadStringValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string value = host.GetSetting(paras[0].NativeValue().ToString());
            return Global.StringClass.CreateInstance(value);
        }

        /// <summary>
        /// Reads the named setting through GetIntSetting and returns the integer as a script
        /// number.
        /// </summary>
        internal virtual JsInstance GetNumberValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            int value = host.GetIntSetting(paras[0].NativeValue().ToString());
            return Global.NumberClass.CreateInstance(value);
        }

        /// <summary>
        /// Same steps and result as ReadStringValue.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string value = host.GetSetting(paras[0].NativeValue().ToString());
            return Global.StringClass.CreateInstance(value);
        }

        /// <summary>
        /// The fallback is a direct cast, so a receiver that is neither a HostObjectProxy nor a
        /// ClassConstructor throws InvalidCastException here. Argument 1 is unboxed as bool and
        /// must hold a native bool. The order is hash list, flag, SQL text, conditions and two
        /// parameter lists, passed unchanged to UpdateHashList.
        /// </summary>
        internal virtual JsInstance SetRequestOptions(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            if (host == null)
            {
                host = (HostObjectProxy)((ClassConstructor)jso).ParentObject;
            }
            HashListObject hashList = paras[0] as HashListObject;
            bool flag = (bool)paras[1].NativeValue();
            string sql = paras[2].NativeValue().ToString();
            ConditionListObject conditions = paras[3] as ConditionListObject;
            ParamListObject firstParams = paras[4] as ParamListObject;
            ParamListObject secondParams = paras[5] as ParamListObject;
            host.UpdateHashList(hashList.HashList(), flag, sql, conditions.ConditionList, firstParams.GetParamList(), secondParams.GetParamList());
            return this;
        }

        /// <summary>
        /// Argument 4 is optional and defaults to false; when present it is unboxed as bool.
        /// Example: four arguments call WriteHashListFields with flag false.
        /// </summary>
        internal virtual JsInstance WriteHashListValues(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashListObject hashList = paras[0] as HashListObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            bool flag = false;
            if (paras.Length > 4)
            {
                flag = (bool)paras[4].NativeValue();
            }
            host.WriteHashListFields(hashList.HashList(), first, second, third, flag);
            return this;
        }

        /// <summary>
        /// Same argument rules as WriteHashListValues; only the host method, MergeHashListFields,
        /// differs.
        /// </summary>
        internal virtual JsInstance MergeHashListValues(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashListObject hashList = paras[0] as HashListObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            bool flag = false;
            if (paras.Length > 4)
            {
                flag = (bool)paras[4].NativeValue();
            }
            host.MergeHashListFields(hashList.HashList(), first, second, third, flag);
            return this;
        }

        /// <summary>
        /// The unwrapped hash and the key go to WriteHashKey.
        /// </summary>
        internal virtual JsInstance SetEntry(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string key = paras[1].NativeValue().ToString();
            host.WriteHashKey(hashObject.GetHash(), key);
            return this;
        }

        /// <summary>
        /// The unwrapped hash and three texts go to MergeHashFields.
        /// </summary>
        internal virtual JsInstance RemoveEntryAt(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            host.MergeHashFields(hashObject.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// The unwrapped hash and three texts go to ApplyHashFields.
        /// </summary>
        internal virtual JsInstance AddEntry(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            host.ApplyHashFields(hashObject.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Reads exactly four arguments and passes the hash and three texts to WriteHashFields.
        /// </summary>
        internal virtual JsInstance SetEntryWithFlags(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            HashObject hashObject = paras[0] as HashObject;
            string first = paras[1].NativeValue().ToString();
            string second = paras[2].NativeValue().ToString();
            string third = paras[3].NativeValue().ToString();
            host.WriteHashFields(hashObject.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Reads six positional arguments: a flag unboxed as bool, SQL text, and then two pairs of
        /// string store and parameter list. All six go to RunSqlCommand in that order.
        /// </summary>
        internal virtual JsInstance SetRequestHeaders(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            bool flag = (bool)paras[0].NativeValue();
            string sql = paras[1].NativeValue().ToString();
            StringHashObject firstStore = paras[2] as StringHashObject;
            ParamListObject firstParams = paras[3] as ParamListObject;
            StringHashObject secondStore = paras[4] as StringHashObject;
            ParamListObject secondParams = paras[5] as ParamListObject;
            host.RunSqlCommand(flag, sql, firstStore.GetStore(), firstParams.GetParamList(), secondStore.GetStore(), secondParams.GetParamList());
            return this;
        }

        /// <summary>
        /// Table, table list, conditions, pager and sorters are read from positions 0 to 4, passed
        /// to SearchList4, and the resulting hash list is wrapped for scripts.
        /// </summary>
        internal virtual JsInstance QueryRequests(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            QueryTableObject table = paras[0] as QueryTableObject;
            QueryTableListObject tables = paras[1] as QueryTableListObject;
            ConditionListObject conditions = paras[2] as ConditionListObject;
            PagerObject pager = paras[3] as PagerObject;
            SorterListWrapper sorters = paras[4] as SorterListWrapper;
            ZmHashList list = host.SearchList4(table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return HashListClass.WrapListIn(Global, list);
        }

        /// <summary>
        /// Argument 0 is converted to text and passed to ExecScalar, and the integer is returned as
        /// a script number.
        /// </summary>
        internal virtual JsInstance GetEntryCount(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            int count = host.ExecScalar(paras[0].NativeValue().ToString());
            return Global.NumberClass.CreateInstance(count);
        }

        /// <summary>
        /// Argument 0 is converted to text and passed to ExecCount, and the integer is returned as
        /// a script number.
        /// </summary>
        internal virtual JsInstance CountHashes(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            int count = host.ExecCount(paras[0].NativeValue().ToString());
            return Global.NumberClass.CreateInstance(count);
        }

        /// <summary>
        /// Reached through two bound keys. The text goes to ExecHashList and the list is wrapped
        /// with WrapListIn.
        /// </summary>
        internal virtual JsInstance GetHashListByName(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            ZmHashList list = host.ExecHashList(paras[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, list);
        }

        /// <summary>
        /// Reached through two bound keys. Unlike the other hash results, it wraps through the
        /// HashScriptClass instance registered in the global under TypeName and calls WrapValue,
        /// instead of the static WrapHash.
        /// </summary>
        internal virtual JsInstance GetHashByName(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            ZmHash hash = host.ExecHash(paras[0].NativeValue().ToString());
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(hash);
        }

        /// <summary>
        /// The only handler bound on the constructor. It casts the native value of argument 0 to
        /// RequestWrapper, unlike AddEntryItem, which casts the argument itself, and makes its
        /// Request the host's active request.
        /// </summary>
        internal virtual JsInstance SetSingleItem(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            RequestWrapper request = paras[0].NativeValue() as RequestWrapper;
            host.SetActiveRequest(request.Request);
            return this;
        }

        /// <summary>
        /// Every proxy shares this class's prototype, so it sees both the bound handlers and the
        /// functions added by DoConfig.
        /// </summary>
        internal HostObjectProxy CreateHostObject()
        {
            return new HostObjectProxy(GetPrototype());
        }

        /// <summary>
        /// Ignores arguments, types and visitor, so each new instance is a fresh proxy with no
        /// per-instance state set here.
        /// </summary>
        internal override JsObject Construct(JsInstance[] paras, MemType[] types, IZmScriptVisitor visitor)
        {
            return CreateHostObject();
        }

        /// <summary>
        /// Returns null when nothing is registered under the key or the registered object is of
        /// another type.
        /// </summary>
        internal static SysSettingSnippet FromGlobal(IGlobal g)
        {
            return g.GetInstance(SnippetClassName) as SysSettingSnippet;
        }

        /// <summary>
        /// Private, unlike the other handlers, so a subclass cannot override it. The name comes
        /// from the native value's ToString and the value from AsString, and both go to SetSetting.
        /// </summary>
        private JsInstance SetSettingValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string name = paras[0].NativeValue().ToString();
            string value = paras[1].AsString();
            host.SetSetting(name, value);
            return this;
        }

        /// <summary>
        /// The value is converted with AsInt32 before SetIntSetting is called.
        /// </summary>
        private JsInstance SetIntSettingValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string name = paras[0].NativeValue().ToString();
            int value = paras[1].AsInt32();
            host.SetIntSetting(name, value);
            return this;
        }

        /// <summary>
        /// The third argument, converted with AsInt32, is the scope passed with name and value to
        /// SetScopedSetting.
        /// </summary>
        private JsInstance SetScopedSettingValue(JsDictionaryObject jso, JsInstance[] paras)
        {
            HostObjectProxy host = jso as HostObjectProxy;
            string name = paras[0].NativeValue().ToString();
            string value = paras[1].AsString();
            int scope = paras[2].AsInt32();
            host.SetScopedSetting(name, value, scope);
            return this;
        }
    }
}
