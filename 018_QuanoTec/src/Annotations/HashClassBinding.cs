/*
 * Exposes a script class whose instances are ScriptBusinessObject targets. The constructor stores
 * a local and a global configuration object, defines a read-only prototype, and then loads extra
 * script methods from prefix and suffix text that GlobalCacheDataUtil.ResolveGlobalValue supplies.
 * Initialize fills that same prototype with native handlers under resource-key names, and most of
 * them carry MemberNote metadata. Each handler with the (model, arguments) signature maps its
 * receiver through ResolveTarget and reads required positional arguments without checking their
 * count. Most handlers then call one business method and return either a wrapped result or this
 * binding. Construct makes new targets on the shared prototype, and GetInstance5 fetches the
 * registered binding.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DallaRen.Expressions;
using DallaRen.Native;

using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using App.Caching;
using App.Literals;
using App.Scripting;
using App.Wrappers;
using Binding;
using Bindings;
using Constructors;
using Containers;
using Storage;
using Utilities;
using ResourceKeys = Core2.ResourceKeys;

namespace Annotations
{
    //功能片段构造函数javascrip部分
    class HashClassBinding : DallaRen.Native.SnippetClassConstructor
    {
        /// <summary>
        /// 局部配置对象
        /// </summary>
        private SysSetting _sysSetting;
        /// <summary>
        /// 全局配置对象
        /// </summary>
        private SysGlobal _sysGlobal;

        /// <summary>
        /// Builds a new ClassNote on every call. Both Name and Type are the static ClassName, so
        /// the note always agrees with the function name set in the constructor and the key
        /// GetInstance5 looks up.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote()
            {
                Name = ClassName,
                Type = ClassName
            };
            // SetTypePackageFramework runs before Note is assigned, so the package information is
            // in place when the description text is added.
            classNote.SetTypePackageFramework();
            classNote.Note = ResourceKeys.cabz();
            return classNote;
        }

        /// <summary>
        /// 检测脚本前缀的组合
        /// </summary>
        /// <returns></returns>
        internal static string ComposeSettingNote(SysSetting sysSetting, string scriptPrefixFromSnippet, SysGlobal sysGlobal)
        {
            // Both configuration objects must be present. A null on either side returns ahpr()
            // before the prefix is read, so a snippet prefix on its own is dropped whenever a
            // configuration is missing.
            if (sysSetting == null)//没有本地配置直接返回空
            {
                return ResourceKeys.ahpr();
            }
            if (sysGlobal == null)//没有全局配置直接返回空
            {
                return ResourceKeys.ahpr();
            }

            // The result starts as the ahpr resource value, and the prefix is appended after a
            // line break. For example, prefix "p()" gives ahpr() + Environment.NewLine + "p()". A
            // null or empty prefix leaves the value at ahpr().
            string returnValue = ResourceKeys.ahpr();
            //最后拼接脚本
            string suffixLocal = scriptPrefixFromSnippet;
            if (!string.IsNullOrEmpty(suffixLocal))
            {
                returnValue += Environment.NewLine + suffixLocal;
            }

            // This branch can only be taken when nothing was appended, because an appended line
            // break makes the string non-empty. It then returns a fresh ahpr() call instead of the
            // local value.
            if (string.IsNullOrEmpty(returnValue))
            {
                return ResourceKeys.ahpr();
            }
            return returnValue;
        }

        /// <summary>
        /// 检测脚本后缀的组合
        /// </summary>
        /// <param name="scriptSuffixFromSnippet"></param>
        /// <returns></returns>
        internal static string ComposeGlobalNote(SysSetting sysSetting, string scriptSuffixFromSnippet, SysGlobal sysGlobal)
        {
            // Uses the same null guard as ComposeSettingNote, and the two methods differ only in
            // which text they append. A change to the joining rule therefore has to be made in
            // both, or the prefix and suffix will be composed differently.
            if (sysSetting == null)//没有本地配置直接返回空
            {
                return ResourceKeys.ahpr();
            }
            if (sysGlobal == null)//没有全局配置直接返回空
            {
                return ResourceKeys.ahpr();
            }

            // Same composition as for the prefix. For example, suffix "s()" gives ahpr() +
            // Environment.NewLine + "s()", and a null or empty suffix leaves ahpr().
            string returnValue = ResourceKeys.ahpr();
            //最后拼接脚本
            //最后是功能片段本身的后缀
            if (!string.IsNullOrEmpty(scriptSuffixFromSnippet))
            {
                returnValue += Environment.NewLine + scriptSuffixFromSnippet;
            }

            if (string.IsNullOrEmpty(returnValue))
            {
                return ResourceKeys.ahpr();
            }
            return returnValue;
        }

        /// <summary>
        /// 检测是否包含脚本前后缀代码，如果包含就合并该片段代码
        /// </summary>
        private void LoadScriptFunctions()
        {
            // Collects error text from ResolveGlobalValue. If the lookup fails, the thrown message
            // is the bkti resource text with this buffer's contents joined directly after it.
            StringBuilder sbErrMsg = new StringBuilder();
            // Both script parts start as ahpr() and can only be replaced through the ref
            // parameters below. With no local setting the lookup is skipped entirely, and both
            // compose calls then return ahpr() through their null guards.
            string scriptPrefix = ResourceKeys.ahpr();
            string scriptSuffix = ResourceKeys.ahpr();
            if (GetSetting() != null)
            {
                // ResolveGlobalValue fills scriptPrefix and scriptSuffix for the current
                // AppEnvironment.CultureTag. This method runs inside the constructor, so a false
                // result makes construction itself throw. A true result that leaves the refs
                // untouched keeps the ahpr() defaults.
                if (!GlobalCacheDataUtil.ResolveGlobalValue(AppEnvironment.CultureTag, GetSetting(), GetGlobal(), ref scriptPrefix, ref scriptSuffix, sbErrMsg))
                {
                    throw new Exception(ResourceKeys.bkti() + sbErrMsg.ToString());
                }
            }

            //获取前缀
            string codeLocalPrefix = ComposeSettingNote(GetSetting(), scriptPrefix, GetGlobal());
            // An empty prefix ends loading here. The suffix is then never passed to SetDetails and no
            // script is run, even when ResolveGlobalValue returned a suffix.
            if (string.IsNullOrEmpty(codeLocalPrefix))
            {
                return;
            }

            //保护避免出现类似正则表达式的问题
            codeLocalPrefix = ScriptHelpers.PassThrough(codeLocalPrefix);

            //获取后缀
            SetDetails(ComposeGlobalNote(GetSetting(), scriptSuffix, GetGlobal()));

            // Only the prefix is run as script. SetDetails has already received the composed suffix
            // before any prefix function is registered.
            ExecuteScript(codeLocalPrefix);
        }

        /// <summary>
        /// Turns snippet code into prototype members. The text goes through PrepareSource, is
        /// parsed as a class body, and each method found becomes a JsFunction stored under its own
        /// name. Null, empty or whitespace-only code registers nothing. The method is virtual, so a
        /// subclass can change how code becomes members.
        /// </summary>
        internal virtual void ExecuteScript(string code)
        {
            if (!string.IsNullOrWhiteSpace(code))
            {
                // The parser sees the text returned by PrepareSource, not the raw
                // code.
                code = PrepareSource(code);
                // Only the first entry of TypeDeclarations is walked. Statements in any later entry are not
                // registered.
                StatementList statements = ScriptParser.Parse(code, ResourceKeys.ahpr(), false).TypeDeclarations[0].StructPart.ClassBody;

                //遍历代码，生成对象方法保存到全局句柄里（方法的名称和参数）
                foreach (ScopedStatement statement in statements.Items)
                {
                    // Statements whose context has no Method produce no member. Only method
                    // declarations are turned into functions.
                    if (statement.GetContext().Method != null)
                    {
                        // The function declaration supplies the property name through funDec.Name
                        // and the callable body through BuildFunction.
                        FunctionDeclarationStatement funDec = statement.GetContext().Method.GetFunction();

                        //返回方法JS类型
                        JsFunction depositMethod = BuildFunction(funDec);

                        // Defined on the prototype returned by GetPrototype, which is also the one
                        // CreateTarget passes to new targets and the one Initialize fills.
                        // DontEnum keeps the method out of script property enumeration.
                        GetPrototype().DefineNamedProperty(funDec.Name, depositMethod, PropertyAttributes.DontEnum);
                    }
                }
            }
        }

        /// <summary>
        /// The settings default to null, and with a null local setting LoadScriptFunctions skips
        /// the global lookup. The order is: function name, then settings, then prototype, then
        /// script loading. Script loading reads the settings and adds to the prototype, so it stays
        /// last.
        /// </summary>
        internal HashClassBinding(IGlobal global, SysSetting sysSetting = null, SysGlobal sysGlobal = null) : base(global)
        {
            // Uses the same static ClassName as GetClassNote and GetInstance5.
            SetFunctionName(ClassName);

            //把可用的成员复制一份提供对应的动态方法操作
            SetSetting(sysSetting);
            // Both settings are stored before script loading because LoadScriptFunctions reads
            // them only through GetSetting and GetGlobal.
            SetGlobal(sysGlobal);

            //声明构造函数
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

            // The prototype defined just above is ReadOnly, DontEnum and DontDelete, so scripts
            // can neither replace nor remove it. LoadScriptFunctions then adds script methods
            // through GetPrototype() and may throw when ResolveGlobalValue fails, in which case no
            // binding is produced.
            LoadScriptFunctions();
        }

        /// <summary>
        /// Returns the local setting given at construction, which may be null.
        /// </summary>
        internal SysSetting GetSetting()
        {
            return _sysSetting;
        }

        /// <summary>
        /// Replacing the setting later does not reload script functions, because only the
        /// constructor calls LoadScriptFunctions.
        /// </summary>
        internal void SetSetting(SysSetting value)
        {
            _sysSetting = value;
        }

        /// <summary>
        /// Returns the global setting given at construction, which may be null.
        /// </summary>
        internal SysGlobal GetGlobal()
        {
            return _sysGlobal;
        }

        /// <summary>
        /// As with SetSetting, this affects only later reads, not functions already loaded.
        /// </summary>
        internal void SetGlobal(SysGlobal value)
        {
            _sysGlobal = value;
        }

        /// <summary>
        /// Registers the native handlers on the prototype. Each DefineNamedProperty pairs a
        /// resource-key name with a handler, and all entries are DontEnum. Entries with a
        /// MemberNote also describe type, package, parameters and return; the others register the
        /// handler alone. Handlers never check arguments against these notes, so the notes only
        /// describe the members.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            // Every registration below targets this one object, the same one that script methods
            // from ExecuteScript are added to.
            JsObject prototype = GetPrototype();

            //添加方法
            prototype.DefineNamedProperty(ResourceKeys.bumc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadHash), new MemberNote()
            {
                Type = ResourceKeys.ajbc(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrk(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        // The aqnh/aipx/amax parameter note is reused by most single-argument
                        // query entries. It describes arguments[0], which LoadHash turns into text
                        // with NativeValue().ToString() and passes to ExecHsHash.
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrl()
            }, PropertyAttributes.DontEnum);

            // LoadHashList is registered here under bumd and again under bkqn with identical
            // metadata, so both script names call the same handler.
            prototype.DefineNamedProperty(ResourceKeys.bumd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadHashList), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrm(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrn()
            }, PropertyAttributes.DontEnum);

            // This is a second name for LoadHash, with the same MemberNote values as the bumc
            // entry. Editing one entry's metadata without the other leaves the two names described
            // differently.
            prototype.DefineNamedProperty(ResourceKeys.bkqg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadHash), new MemberNote()
            {
                Type = ResourceKeys.ajbc(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrk(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrl()
            }, PropertyAttributes.DontEnum);

            // FindHash returns a single wrapped hash. Like the other single-hash handlers
            // (LoadHash, ReadHash) its note uses Type ajbc, while list-returning handlers use
            // ajaw.
            prototype.DefineNamedProperty(ResourceKeys.bnhl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FindHash), new MemberNote()
            {
                Type = ResourceKeys.ajbc(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxro(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrp()
            }, PropertyAttributes.DontEnum);

            // The second name for LoadHashList, matching the bumd entry field for field.
            prototype.DefineNamedProperty(ResourceKeys.bkqn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadHashList), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrm(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrn()
            }, PropertyAttributes.DontEnum);

            // ListHashes returns a wrapped list from ExecHashEntityList, so its note uses the list
            // Type ajaw with package ajcs.
            prototype.DefineNamedProperty(ResourceKeys.blwp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ListHashes), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrq(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxrr()
            }, PropertyAttributes.DontEnum);

            // CountItems and the following CountEntries return numbers. Their notes use Type ajad
            // with no TypePackage, as GetLength does further down.
            prototype.DefineNamedProperty(ResourceKeys.bmed(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CountItems), new MemberNote()
            {
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.caca(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aqnh(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.cacb()
            }, PropertyAttributes.DontEnum);

            // CountEntries names its single parameter with bxrx instead of aqnh, although the
            // handler reads it the same way, as text from arguments[0].
            prototype.DefineNamedProperty(ResourceKeys.bkpx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CountEntries), new MemberNote()
            {
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.bxrw(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bxrx(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.amax()
                    }
                },
                ReturnNote = ResourceKeys.bxry()
            }, PropertyAttributes.DontEnum);

            // The five parameter notes follow the order in which QueryRecords reads its arguments:
            // table, table list, conditions, pager, sorters at arguments[0] through [4].
            // Reordering the notes without changing the handler would describe the wrong
            // positions.
            prototype.DefineNamedProperty(ResourceKeys.bkpv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(QueryRecords), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxrz(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkpr(),
                        Type = ResourceKeys.bano(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsa()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkps(),
                        Type = ResourceKeys.banp(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsb()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpr(),
                        Type = ResourceKeys.bank(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.amnd()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blps(),
                        Type = ResourceKeys.bann(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkza()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpt(),
                        Type = ResourceKeys.banq(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkzb()
                    }
                },
                ReturnNote = ResourceKeys.bxsc()
            }, PropertyAttributes.DontEnum);

            // FilterRecords reuses the QueryRecords parameter list unchanged. Only the business
            // call differs, SearchEntityList instead of SearchList, and so does the ReturnNote.
            prototype.DefineNamedProperty(ResourceKeys.bxss(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FilterRecords), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bxst(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkpr(),
                        Type = ResourceKeys.bano(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsa()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkps(),
                        Type = ResourceKeys.banp(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsb()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpr(),
                        Type = ResourceKeys.bank(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.amnd()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blps(),
                        Type = ResourceKeys.bann(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkza()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpt(),
                        Type = ResourceKeys.banq(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkzb()
                    }
                },
                ReturnNote = ResourceKeys.bxsr()
            }, PropertyAttributes.DontEnum);

            // DefineRecord's note lists six parameters, with the host first, and has no
            // ReturnNote. Its Type ahxr is the one also used for SetValue and RemoveItem, which
            // return the binding itself.
            prototype.DefineNamedProperty(ResourceKeys.byoh(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DefineRecord), new MemberNote()
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.byoi(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bbnl(),
                        Type = ResourceKeys.bqdx(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.byoj()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkpr(),
                        Type = ResourceKeys.bano(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsa()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bkps(),
                        Type = ResourceKeys.banp(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bxsb()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpr(),
                        Type = ResourceKeys.bank(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.amnd()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blps(),
                        Type = ResourceKeys.bann(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkza()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.blpt(),
                        Type = ResourceKeys.banq(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bkzb()
                    }
                }
            }, PropertyAttributes.DontEnum);

            // From here to 497 the registrations carry no MemberNote, so the handlers' argument
            // indices are the only record of what each name expects. DefineField reads six
            // positional arguments.
            prototype.DefineNamedProperty(ResourceKeys.bkqy(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DefineField), PropertyAttributes.DontEnum);
            // InsertRecord has the same body as SetFields, PutFields and MergeFields. All four
            // names reach SetZmData with a hash and three strings.
            prototype.DefineNamedProperty(ResourceKeys.cacc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InsertRecord), PropertyAttributes.DontEnum);
            // AddRecord needs six arguments, including a bool at index 1.
            prototype.DefineNamedProperty(ResourceKeys.bkrk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddRecord), PropertyAttributes.DontEnum);
            // UpdateRecord writes through WriteZmData.
            prototype.DefineNamedProperty(ResourceKeys.bxkf(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateRecord), PropertyAttributes.DontEnum);
            // ReplaceRecord differs from UpdateRecord only by calling WriteZmDataByRepository.
            prototype.DefineNamedProperty(ResourceKeys.bxkm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReplaceRecord), PropertyAttributes.DontEnum);
            // AddEntries accepts either a HashListObject or a ListInstance as its first argument.
            prototype.DefineNamedProperty(ResourceKeys.bxko(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddEntries), PropertyAttributes.DontEnum);
            // RemoveEntries accepts only a HashListObject as its first argument.
            prototype.DefineNamedProperty(ResourceKeys.bxkr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RemoveEntries), PropertyAttributes.DontEnum);
            // SetKey passes a hash and a key string to GetGenHashList.
            prototype.DefineNamedProperty(ResourceKeys.aqik(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetKey), PropertyAttributes.DontEnum);

            // The note lists two parameters, but the SetValue handler also accepts an optional
            // third argument, an index, which is not described here.
            prototype.DefineNamedProperty(ResourceKeys.cacd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetValue), new MemberNote()
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnj(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.akni(),
                        Type = ResourceKeys.ajaf(),
                        Note = ResourceKeys.bxqb()
                    }
                }
            }, PropertyAttributes.DontEnum);

            // GetText returns the session value for the key as a script string.
            prototype.DefineNamedProperty(ResourceKeys.bxne(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetText), new MemberNote()
            {
                Type = ResourceKeys.aipx(),
                Note = ResourceKeys.cace(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    }
                },
                ReturnNote = ResourceKeys.cacf()
            }, PropertyAttributes.DontEnum);

            // GetLength returns the count from getZmSessionDataCount as a script number.
            prototype.DefineNamedProperty(ResourceKeys.bnkk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetLength), new MemberNote()
            {
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.cacg(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    }
                },
                ReturnNote = ResourceKeys.cach()
            }, PropertyAttributes.DontEnum);

            // ListRecords wraps a session list, hence the list Type ajaw with package ajcs.
            prototype.DefineNamedProperty(ResourceKeys.bxod(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ListRecords), new MemberNote()
            {
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.caci(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    }
                },
                ReturnNote = ResourceKeys.cacj()
            }, PropertyAttributes.DontEnum);

            // ReadHash wraps a single session hash, hence the hash Type ajbc.
            prototype.DefineNamedProperty(ResourceKeys.bxnr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadHash), new MemberNote()
            {
                Type = ResourceKeys.ajbc(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.cack(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    }
                },
                ReturnNote = ResourceKeys.bxpy()
            }, PropertyAttributes.DontEnum);

            // RemoveItem returns the binding, so its note has Type ahxr and no ReturnNote.
            prototype.DefineNamedProperty(ResourceKeys.bncz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RemoveItem), new MemberNote()
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.cacl(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxpx()
                    }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bnmi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetHashData), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.cacm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyHashField), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.cacn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyHashKey), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bmsd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(StoreRecord), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bmsc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ClearRecord), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.caco(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveRecord), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.cacp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetRecord), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bnbw(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(BuildHash), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxkz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetFields), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxla(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(PutFields), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxlb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(MergeFields), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bkqv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetHashValues), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.cacq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SearchRecords), PropertyAttributes.DontEnum);

            // The empty Parameters list states explicitly that GetKeyText takes no arguments,
            // unlike the note-less entries above, which state nothing.
            prototype.DefineNamedProperty(ResourceKeys.cacr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetKeyText), new MemberNote()
            {
                Type = ResourceKeys.aipx(),
                Note = ResourceKeys.cacs(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.cact()
            }, PropertyAttributes.DontEnum);

            // NewRecordObject, registered at 662 under ajbf without metadata, builds exactly the
            // same empty variable store.
            prototype.DefineNamedProperty(ResourceKeys.bqdj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NewVariableStore), new MemberNote()
            {
                Type = ResourceKeys.bmru(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bwxs(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.bwxt()
            }, PropertyAttributes.DontEnum);

            // The three parameter notes match LoadRecordList's reads: the store at arguments[0],
            // the key at [1] and the value at [2].
            prototype.DefineNamedProperty(ResourceKeys.bqdl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadRecordList), new MemberNote()
            {
                Type = ResourceKeys.bmru(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bwxu(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bqdi(),
                        Type = ResourceKeys.bmru(),
                        TypePackage = ResourceKeys.ajcs(),
                        Note = ResourceKeys.bwxt()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bwxv(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bwxw()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.auzo(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bwxx()
                    }
                },
                ReturnNote = ResourceKeys.bwxt()
            }, PropertyAttributes.DontEnum);

            // NewRecordObject, an undocumented twin of NewVariableStore.
            prototype.DefineNamedProperty(ResourceKeys.ajbf(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NewRecordObject), PropertyAttributes.DontEnum);
            // NewListObject returns a holder around a new RequestState.
            prototype.DefineNamedProperty(ResourceKeys.alvj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NewListObject), PropertyAttributes.DontEnum);
            // ExecuteScriptMember returns the binding itself.
            prototype.DefineNamedProperty(ResourceKeys.bofn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExecuteScriptMember), PropertyAttributes.DontEnum);

            // GetStatus, ReturnMessage, ReadRecordMessage and SetFieldText all return
            // MessageClass.GetMessage results, so they share Type aqon and ReturnNote cacv.
            prototype.DefineNamedProperty(ResourceKeys.bqad(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStatus), new MemberNote()
            {
                Type = ResourceKeys.aqon(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.cacu(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.cacv()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bnda(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnMessage), new MemberNote()
            {
                Type = ResourceKeys.aqon(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.cacw(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.anik(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.cacx()
                    }
                },
                ReturnNote = ResourceKeys.cacv()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bndt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadRecordMessage), new MemberNote()
            {
                Type = ResourceKeys.aqon(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.cacy(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.anik(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.cacx()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.cacz(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.cada()
                    }
                },
                ReturnNote = ResourceKeys.cacv()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bneg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetFieldText), new MemberNote()
            {
                Type = ResourceKeys.aqon(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.cadb(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.anik(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.cadc()
                    },
                    new ParameterNote()
                    {
                        Name = ResourceKeys.cacz(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.cadd()
                    }
                },
                ReturnNote = ResourceKeys.cacv()
            }, PropertyAttributes.DontEnum);

            // Flow methods are added last, on the same prototype and with this binding passed in.
            // Any name they define is therefore registered after every entry above.
            FlowFunctionClass.RegisterFlowMethods(prototype, global, this);
        }

        /// <summary>
        /// arguments[0] is required, and calling with no arguments throws IndexOutOfRangeException.
        /// Its string form becomes the ResultOKMsg text, and the resulting ZmReturnMsg is wrapped
        /// for script with this binding's Global.
        /// </summary>
        internal virtual JsInstance ReturnMessage(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmReturnMsg returnMsg = instance.ResultOKMsg(arguments[0].ToStringValue());
            return MessageClass.GetMessage(Global, returnMsg);
        }

        internal virtual JsInstance ReadRecordMessage(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            string scriptExtendedCode = arguments[0].ToStringValue();
            string runModelCode = ResourceKeys.ahpr();
            // The second argument is optional. For example, ("x") calls ResultOKMsg("x", ahpr()),
            // while ("x", "y") calls ResultOKMsg("x", "y").
            if (arguments.Length > 1)
            {
                runModelCode = arguments[1].ToStringValue();
            }
            // The (object) cast binds the ResultOKMsg(string, object) overload. SetFieldText passes a
            // string and calls ResultErMsg.
            ZmReturnMsg returnMsg = instance.ResultOKMsg(scriptExtendedCode, runModelCode);
            return MessageClass.GetMessage(Global, returnMsg);
        }

        /// <summary>
        /// Reads its arguments exactly as ReadRecordMessage does, including the ahpr() default for
        /// a missing second argument, but builds the message through ResultErMsg.
        /// </summary>
        internal virtual JsInstance SetFieldText(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            string inputValue = arguments[0].ToStringValue();
            string runModelCode = ResourceKeys.ahpr();
            if (arguments.Length > 1)
            {
                runModelCode = arguments[1].ToStringValue();
            }
            // ReadRecordMessage passes an object-typed second argument to ResultOKMsg; here the
            // string goes to ResultErMsg.
            ZmReturnMsg returnMsg = instance.ResultErMsg(inputValue, runModelCode);
            return MessageClass.GetMessage(Global, returnMsg);
        }

        /// <summary>
        /// Takes no arguments and wraps the parameterless ResultOKMsg() of the resolved target. An
        /// unresolved receiver throws NullReferenceException here.
        /// </summary>
        internal virtual JsInstance GetStatus(JsDictionaryObject model, JsInstance[] arguments)
        {
            return MessageClass.GetMessage(Global, ResolveTarget(model).ResultOKMsg());
        }

        /// <summary>
        /// The resolved target is discarded, so an unmatched receiver does not throw here. The
        /// handler always returns this binding, not the model it was called on.
        /// </summary>
        internal virtual JsInstance ExecuteScriptMember(JsDictionaryObject model, JsInstance[] arguments)
        {
            ResolveTarget(model);
            return this;
        }

        /// <summary>
        /// Each call creates a fresh holder around a new RequestState. The model is resolved but
        /// not otherwise used.
        /// </summary>
        internal virtual JsInstance NewListObject(JsDictionaryObject model, JsInstance[] arguments)
        {
            ResolveTarget(model);
            return HolderConstructor.CreateHolder(Global, new RequestState());
        }

        /// <summary>
        /// Same body as NewVariableStore: a new, empty VariableStore wrapped for script on every
        /// call.
        /// </summary>
        internal virtual JsInstance NewRecordObject(JsDictionaryObject model, JsInstance[] arguments)
        {
            ResolveTarget(model);
            return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
        }

        /// <summary>
        /// arguments[0] must be a VariableStoreObject. Any other value makes storeObject null, and
        /// reading Store then throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance LoadRecordList(JsDictionaryObject model, JsInstance[] arguments)
        {
            ResolveTarget(model);
            VariableStoreObject storeObject = arguments[0] as VariableStoreObject;
            string key = arguments[1].NativeValue().ToString();
            // The value kept is the JsInstance itself, not its NativeValue(). SetValue differs
            // here, because it unwraps to native values before storing.
            object value = arguments[2];
            VariableStore store = storeObject.Store;
            // The same object goes into the keyed entry and into Value, so Value always holds the
            // last value written through this handler. The store that was passed in is then handed
            // to CreateWithStore, so the argument's store has been changed as well.
            store.SetEntry(key, value);
            store.Value = value;
            return VariableStoreConstructor.CreateWithStore(Global, store);
        }

        /// <summary>
        /// Returns an empty store on every call. Entries are added afterwards through
        /// LoadRecordList.
        /// </summary>
        internal virtual JsInstance NewVariableStore(JsDictionaryObject model, JsInstance[] arguments)
        {
            ResolveTarget(model);
            return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
        }

        /// <summary>
        /// Returns the target's GetConfigString result as a script string and takes no arguments.
        /// </summary>
        internal virtual JsInstance GetKeyText(JsDictionaryObject model, JsInstance[] arguments)
        {
            return Global.StringClass.CreateString(ResolveTarget(model).GetConfigString());
        }

        /// <summary>
        /// arguments[0] must be a HashListObject, or HashList() throws NullReferenceException.
        /// Arguments 1 and 2 are required.
        /// </summary>
        internal virtual JsInstance SearchRecords(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashListObject hashList = arguments[0] as HashListObject;
            string keyField = arguments[1].NativeValue().ToString();
            string valueField = arguments[2].NativeValue().ToString();
            string filter = ResourceKeys.ahpr();
            // The filter is optional. For example, (list, "id", "pid") calls
            // GetTreeList(list.HashList(), "id", "pid", ahpr()).
            if (arguments.Length > 3)
            {
                filter = arguments[3].NativeValue().ToString();
            }
            return HashListClass.WrapListIn(Global, instance.GetTreeList(hashList.HashList(), keyField, valueField, filter));
        }

        /// <summary>
        /// Takes five required arguments: a HashObject, then four strings that go to SaveZmData in
        /// the order given. It returns the binding so calls can be chained.
        /// </summary>
        internal virtual JsInstance SetHashValues(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            string fourth = arguments[4].NativeValue().ToString();
            instance.SaveZmData(hash.GetHash(), first, second, third, fourth);
            return this;
        }

        /// <summary>
        /// Takes a hash and three strings and calls SetZmData. InsertRecord, MergeFields and
        /// PutFields share this exact body.
        /// </summary>
        internal virtual JsInstance SetFields(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.SetZmData(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Identical to SetFields, including argument order and the SetZmData call.
        /// </summary>
        internal virtual JsInstance MergeFields(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.SetZmData(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Identical to SetFields as well.
        /// </summary>
        internal virtual JsInstance PutFields(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.SetZmData(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Wraps through the HashScriptClass instance registered under its TypeName. If that
        /// registration is missing or has another type, the as cast yields null and WrapValue
        /// throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance BuildHash(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            // These arguments go through ToStringValue(), not NativeValue().ToString() as in most handlers.
            string first = arguments[1].ToStringValue();
            string second = arguments[2].ToStringValue();
            string third = arguments[3].ToStringValue();
            ZmHash zmHash = instance.RefTypeEntityHash(hash.GetHash(), first, second, third);
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(zmHash);
        }

        /// <summary>
        /// Two required strings are passed to hashGet. The result is wrapped with the static
        /// WrapHash, not the instance WrapValue that BuildHash, LoadHash and FindHash use.
        /// </summary>
        internal virtual JsInstance GetRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            string first = arguments[0].NativeValue().ToString();
            string second = arguments[1].NativeValue().ToString();
            return App.Caching.HashScriptClass.WrapHash(Global, instance.hashGet(first, second));
        }

        /// <summary>
        /// Takes no arguments and wraps the target's hashSet() result with the static WrapHash.
        /// </summary>
        internal virtual JsInstance GetHashData(JsDictionaryObject model, JsInstance[] arguments)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, ResolveTarget(model).hashSet());
        }

        /// <summary>
        /// arguments[0] must be a HashObject, and arguments[1] gives the key for setHashSetString.
        /// </summary>
        internal virtual JsInstance ApplyHashField(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string key = arguments[1].NativeValue().ToString();
            instance.setHashSetString(hash.GetHash(), key);
            return this;
        }

        /// <summary>
        /// Same argument layout as ApplyHashField, but calls setHashSetDefaultString.
        /// </summary>
        internal virtual JsInstance ApplyHashKey(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string key = arguments[1].NativeValue().ToString();
            instance.setHashSetDefaultString(hash.GetHash(), key);
            return this;
        }

        /// <summary>
        /// Reads three strings through ToStringValue and uses the three-string overload of
        /// setHashSetEmptyString. ClearRecord and SaveRecord call other overloads of the same
        /// method.
        /// </summary>
        internal virtual JsInstance StoreRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].ToStringValue();
            string second = arguments[2].ToStringValue();
            string third = arguments[3].ToStringValue();
            instance.setHashSetEmptyString(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Uses the one-argument overload. A first argument that is not a HashObject makes the as
        /// cast null, so GetHash throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance ClearRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            instance.setHashSetEmptyString((arguments[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// Four strings are required after the hash. The sixth argument, the configuration hash, is
        /// optional.
        /// </summary>
        internal virtual JsInstance SaveRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            string fourth = arguments[4].NativeValue().ToString();
            // The configuration defaults to a new empty ZmHash, so the call below never receives
            // null. With five arguments, or with a sixth that is not a HashObject, the empty hash
            // is used.
            ZmHash configJava = new ZmHash();
            if (arguments.Length > 5)
            {
                HashObject configJavaArg = arguments[5] as HashObject;
                if (configJavaArg != null)
                {
                    configJava = configJavaArg.GetHash();
                }
            }
            instance.setHashSetEmptyString(hash.GetHash(), first, second, third, fourth, configJava);
            return this;
        }

        /// <summary>
        /// Not a script handler: Initialize does not register it, and it takes native types
        /// directly. It writes two fixed entries into param, then nests the five given values in a
        /// new ZmHash that is stored on param under bryw.
        /// </summary>
        internal void SetHashFields(ZmHash param, string imgData, string javaUUID, string glIdIndex, string mKey, ZmHash configJava)
        {
            //固定参数
            param.Set(ResourceKeys.akqt(), ResourceKeys.aqxl());
            // The fixed entries use Set on the caller's hash, while the nested values below use
            // Add on a hash created in this call.
            param.Set(ResourceKeys.akqu(), ResourceKeys.bryt());

            //组织参数
            ZmHash paramHash = new ZmHash();
            // paramHash is new for each call, so nested values from earlier calls are never
            // carried over into it.
            paramHash.Add(ResourceKeys.bryu(), imgData);
            paramHash.Add(ResourceKeys.aiig(), javaUUID);
            paramHash.Add(ResourceKeys.aqif(), glIdIndex);
            paramHash.Add(ResourceKeys.bryv(), mKey);
            paramHash.Add(ResourceKeys.ajvo(), configJava);
            // The nested hash, including configJava as given, becomes one entry of param under the
            // bryw key.
            param.Set(ResourceKeys.bryw(), paramHash);
        }

        /// <summary>
        /// The key from arguments[0] selects a session list, which is returned wrapped as a script
        /// hash list.
        /// </summary>
        internal virtual JsInstance ListRecords(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHashList zmHashList = instance.getZmSessionHashList(arguments[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, zmHashList);
        }

        /// <summary>
        /// The key from arguments[0] selects a session hash, which is wrapped with the static
        /// WrapHash.
        /// </summary>
        internal virtual JsInstance ReadHash(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHash zmHash = instance.getZmSessionDataList(arguments[0].NativeValue().ToString());
            return App.Caching.HashScriptClass.WrapHash(Global, zmHash);
        }

        /// <summary>
        /// The key is required. The value defaults to arguments[1].NativeValue() unless it is a
        /// script hash or hash list wrapper.
        /// </summary>
        internal virtual JsInstance SetValue(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            string key = arguments[0].NativeValue().ToString();
            object value = arguments[1].NativeValue();
            // Wrappers are unwrapped so the session receives the underlying ZmHashList or ZmHash,
            // with HashListObject tested first. Any other value is stored as its native value.
            if (arguments[1] is HashListObject)
            {
                value = ((HashListObject)arguments[1]).HashList();
            }
            else if (arguments[1] is HashObject)
            {
                value = ((HashObject)arguments[1]).GetHash();
            }
            if (arguments.Length > 2)
            {
                // The optional index goes through Convert.ToInt32. A double native value is
                // rounded to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4. A string
                // that is not numeric throws FormatException.
                int index = Convert.ToInt32(arguments[2].NativeValue());
                instance.setZmSessionData(key, value, index);
            }
            else
            {
                instance.setZmSessionData(key, value);
            }
            return this;
        }

        /// <summary>
        /// Returns the session text for the key in arguments[0] as a script string.
        /// </summary>
        internal virtual JsInstance GetText(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            string value = instance.getZmSessionData(arguments[0].NativeValue().ToString());
            return Global.StringClass.CreateString(value);
        }

        /// <summary>
        /// Returns the count from getZmSessionDataCount for the key in arguments[0] as a script
        /// number.
        /// </summary>
        internal virtual JsInstance GetLength(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            int value = instance.getZmSessionDataCount(arguments[0].NativeValue().ToString());
            return Global.NumberClass.CreateNumber(value);
        }

        /// <summary>
        /// Removes the session entry for the key in arguments[0] and returns the binding.
        /// </summary>
        internal virtual JsInstance RemoveItem(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            instance.UnSetZmSessionData(arguments[0].NativeValue().ToString());
            return this;
        }

        /// <summary>
        /// Takes six required arguments. Each wrapper is read through an as cast, so a value of the
        /// wrong type becomes null and its member access throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance AddRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashListObject hashList = arguments[0] as HashListObject;
            // The direct (bool) unboxing throws InvalidCastException unless the native value is
            // exactly a bool. A null native value throws NullReferenceException.
            bool flag = (bool)arguments[1].NativeValue();
            string tableName = arguments[2].NativeValue().ToString();
            ConditionListObject conditions = arguments[3] as ConditionListObject;
            ParamListObject firstParams = arguments[4] as ParamListObject;
            ParamListObject secondParams = arguments[5] as ParamListObject;
            instance.UpdateEntity(hashList.HashList(), flag, tableName, conditions.ConditionList, firstParams.GetParamList(), secondParams.GetParamList());
            return this;
        }

        internal virtual JsInstance AddEntries(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            // The three strings are read before the source's type is checked, so missing arguments
            // throw even when the source would be ignored.
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            bool available = false;
            if (arguments.Length > 4)
            {
                // The optional fifth argument has to unbox to bool; otherwise available stays
                // false.
                available = (bool)arguments[4].NativeValue();
            }

            // The source is dispatched by runtime type. A value that is neither a HashListObject
            // nor a ListInstance causes no call, and the handler still returns the binding without
            // an error.
            object source = arguments[0];
            if (source is HashListObject)
            {
                instance.GetGenListData((source as HashListObject).HashList(), first, second, third, available);
            }
            else if (source is ListInstance)
            {
                // The double cast needs Items to hold a List<object> at run time. Any other
                // list type throws InvalidCastException.
                List<object> items = (List<object>)(object)(source as ListInstance).Items;
                instance.GetGenListData<object>(items, first, second, third, available);
            }
            return this;
        }

        /// <summary>
        /// Uses the same layout as AddEntries' hash-list branch but accepts only a HashListObject,
        /// and calls the repository variant GetGenListDataByRepository.
        /// </summary>
        internal virtual JsInstance RemoveEntries(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashListObject hashList = arguments[0] as HashListObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            bool available = false;
            if (arguments.Length > 4)
            {
                available = (bool)arguments[4].NativeValue();
            }
            instance.GetGenListDataByRepository(hashList.HashList(), first, second, third, available);
            return this;
        }

        /// <summary>
        /// Passes the hash and key to GetGenHashList. Whatever that call returns is not used, and
        /// the handler returns the binding.
        /// </summary>
        internal virtual JsInstance SetKey(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string key = arguments[1].NativeValue().ToString();
            instance.GetGenHashList(hash.GetHash(), key);
            return this;
        }

        /// <summary>
        /// Takes a hash and three strings and writes them through WriteZmData.
        /// </summary>
        internal virtual JsInstance UpdateRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.WriteZmData(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Same arguments as UpdateRecord, but writes through WriteZmDataByRepository.
        /// </summary>
        internal virtual JsInstance ReplaceRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.WriteZmDataByRepository(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Same body as SetFields: a hash and three strings go to SetZmData.
        /// </summary>
        internal virtual JsInstance InsertRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            HashObject hash = arguments[0] as HashObject;
            string first = arguments[1].NativeValue().ToString();
            string second = arguments[2].NativeValue().ToString();
            string third = arguments[3].NativeValue().ToString();
            instance.SetZmData(hash.GetHash(), first, second, third);
            return this;
        }

        /// <summary>
        /// Reads six positional arguments in this order: flag, table name, first fields, first
        /// params, second fields, second params. Both field objects are read through GetStore.
        /// </summary>
        internal virtual JsInstance DefineField(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            // The flag is unboxed directly, so a native value that is not a bool throws
            // InvalidCastException.
            bool flag = (bool)arguments[0].NativeValue();
            string tableName = arguments[1].NativeValue().ToString();
            StringHashObject firstFields = arguments[2] as StringHashObject;
            ParamListObject firstParams = arguments[3] as ParamListObject;
            StringHashObject secondFields = arguments[4] as StringHashObject;
            ParamListObject secondParams = arguments[5] as ParamListObject;
            instance.AddOrUpdateHashEntity(flag, tableName, firstFields.GetStore(), firstParams.GetParamList(), secondFields.GetStore(), secondParams.GetParamList());
            return this;
        }

        internal virtual JsInstance DefineRecord(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            // arguments[0] must be a ScriptHost, and its Result is passed as the first argument to
            // SearchList's six-argument overload.
            ScriptHost host = arguments[0] as ScriptHost;
            QueryTableObject table = arguments[1] as QueryTableObject;
            QueryTableListObject tables = arguments[2] as QueryTableListObject;
            ConditionListObject conditions = arguments[3] as ConditionListObject;
            PagerObject pager = arguments[4] as PagerObject;
            SorterListWrapper sorters = arguments[5] as SorterListWrapper;
            // Unlike QueryRecords, which wraps the list SearchList returns, this handler passes
            // host.Result into the call and returns the binding.
            instance.SearchList(host.Result, table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return this;
        }

        /// <summary>
        /// Reads five wrappers in the order the bkpv MemberNote lists them and wraps the returned
        /// list for script.
        /// </summary>
        internal virtual JsInstance QueryRecords(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            QueryTableObject table = arguments[0] as QueryTableObject;
            QueryTableListObject tables = arguments[1] as QueryTableListObject;
            ConditionListObject conditions = arguments[2] as ConditionListObject;
            PagerObject pager = arguments[3] as PagerObject;
            SorterListWrapper sorters = arguments[4] as SorterListWrapper;
            ZmHashList zmHashList = instance.SearchList(table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return HashListClass.WrapListIn(Global, zmHashList);
        }

        /// <summary>
        /// Same arguments as QueryRecords, but calls SearchEntityList.
        /// </summary>
        internal virtual JsInstance FilterRecords(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            QueryTableObject table = arguments[0] as QueryTableObject;
            QueryTableListObject tables = arguments[1] as QueryTableListObject;
            ConditionListObject conditions = arguments[2] as ConditionListObject;
            PagerObject pager = arguments[3] as PagerObject;
            SorterListWrapper sorters = arguments[4] as SorterListWrapper;
            ZmHashList zmHashList = instance.SearchEntityList(table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return HashListClass.WrapListIn(Global, zmHashList);
        }

        /// <summary>
        /// Passes the text of arguments[0] to ExecNonQuery and returns its int result as a script
        /// number.
        /// </summary>
        internal virtual JsInstance CountEntries(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            int value = instance.ExecNonQuery(arguments[0].NativeValue().ToString());
            return Global.NumberClass.CreateNumber(value);
        }

        /// <summary>
        /// Passes the text of arguments[0] to InsertIdentity and returns its int result as a script
        /// number.
        /// </summary>
        internal virtual JsInstance CountItems(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            int value = instance.InsertIdentity(arguments[0].NativeValue().ToString());
            return Global.NumberClass.CreateNumber(value);
        }

        /// <summary>
        /// Runs ExecHsHashList on the text of arguments[0] and wraps the resulting list. Both bumd
        /// and bkqn lead here.
        /// </summary>
        internal virtual JsInstance LoadHashList(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHashList zmHashList = instance.ExecHsHashList(arguments[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, zmHashList);
        }

        /// <summary>
        /// Runs ExecHsHash on the text of arguments[0] and wraps the hash through the registered
        /// HashScriptClass instance. Both bumc and bkqg lead here.
        /// </summary>
        internal virtual JsInstance LoadHash(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHash zmHash = instance.ExecHsHash(arguments[0].NativeValue().ToString());
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(zmHash);
        }

        /// <summary>
        /// Runs ExecHashEntityList on the text of arguments[0] and wraps the resulting list.
        /// </summary>
        internal virtual JsInstance ListHashes(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHashList zmHashList = instance.ExecHashEntityList(arguments[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, zmHashList);
        }

        /// <summary>
        /// Runs ExecHashEntity on the text of arguments[0] and wraps the hash through the
        /// registered HashScriptClass instance.
        /// </summary>
        internal virtual JsInstance FindHash(JsDictionaryObject model, JsInstance[] arguments)
        {
            ScriptBusinessObject instance = ResolveTarget(model);
            ZmHash zmHash = instance.ExecHashEntity(arguments[0].NativeValue().ToString());
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(zmHash);
        }

        /// <summary>
        /// Maps a handler's receiver to its business object by trying three routes in order: a
        /// direct cast, a ClassObject's fallback object, and a ClassConstructor's ParentObject. It
        /// returns null when none match, and most handlers dereference the result at once.
        /// </summary>
        private ScriptBusinessObject ResolveTarget(JsDictionaryObject model)
        {
            ScriptBusinessObject instance = model as ScriptBusinessObject;
            // If GetFallbackObject is not a ScriptBusinessObject, instance stays null and the
            // ClassConstructor check still runs.
            if (instance == null && model is ClassObject)
            {
                instance = (model as ClassObject).GetFallbackObject() as ScriptBusinessObject;
            }

            if (instance == null && model is ClassConstructor)
            {
                ClassConstructor classConstructor = model as ClassConstructor;
                // After the is test above this cast cannot be null, so the check never skips the
                // assignment.
                if (classConstructor != null)
                {
                    instance = classConstructor.ParentObject as ScriptBusinessObject;
                }
            }
            return instance;
        }

        /// <summary>
        /// Each new target is built on this binding's prototype, so it sees the native handlers
        /// from Initialize and any methods added by ExecuteScript.
        /// </summary>
        internal ScriptBusinessObject CreateTarget()
        {
            return new ScriptBusinessObject(GetPrototype());
        }

        /// <summary>
        /// Ignores the constructor arguments, types and visitor, so every Construct call yields a
        /// fresh target with no arguments applied.
        /// </summary>
        internal override JsObject Construct(JsInstance[] array, MemType[] types, IZmScriptVisitor visitor)
        {
            //生成初始化对象
            return CreateTarget();
        }

        /// <summary>
        /// Returns null when nothing is registered under ClassName or when the registered object is
        /// not a HashClassBinding.
        /// </summary>
        internal static HashClassBinding GetInstance5(IGlobal global)
        {
            return global.GetInstance(ClassName) as HashClassBinding;
        }

        /// <summary>
        /// A static value read from bktc once, when the type initializes. It serves as the function
        /// name, the note's name and type, and the lookup key, which keeps all three in step.
        /// </summary>
        internal static String ClassName = ResourceKeys.bktc();
    }
}
