/*
 * Gives scripts a constructor whose prototype holds native functions. Most of these functions
 * forward calls to the ApiServiceBase inside a ScriptObjectWrapper; the rest read shared data from
 * LoadGenData or FrameRegister. The constructor creates and locks the prototype property.
 * Initialize then attaches each function together with a MemberNote that documents its parameters
 * in the same order the function reads its args. Each forwarding function resolves the wrapper
 * from self, converts arguments by position, calls the wrapped service and returns either this
 * constructor or a wrapped result. CreateProxy, Construct, CreateWrapper and FromSource all bind
 * new wrappers to that one prototype.
 */
using System;
using System.Collections.Generic;
using Bindings;
using Storage;
using Annotations;
using App.Caching;
using App.Literals;
using App.Localization;
using Containers;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using DallaRen.Native;
using DallaRen.Expressions;
using ResourceKeys = Core2.ResourceKeys;

namespace Constructors
{
	/// <summary>
	/// Script instances of this constructor are ScriptObjectWrapper objects, not
	/// PackageBridgeObject objects. This class owns only the shared prototype and the bodies of the
	/// native functions that prototype exposes.
	/// </summary>
	class PackageBridgeObject : JsConstructor
	{
		/// <summary>
		/// Builds the class metadata. Name and Type both come from ClassName, so this metadata, the
		/// function name and the FromSource lookup all use one key.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			var c = new ClassNote
			{
				Name = ClassName,
				Type = ClassName,
			};
			c.SetTypePackageFramework();
			c.Note = ResourceKeys.bxke();
			return c;
		}

		/// <summary>
		/// The prototype is created with this object as its constructor. It is marked read-only,
		/// non-enumerable and non-deletable, so scripts cannot swap out the prototype that every
		/// wrapper built here shares.
		/// </summary>
		internal PackageBridgeObject(IGlobal global) : base(global)
		{
			SetFunctionName(ClassName);
			DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}

		/// <summary>
		/// Every function is registered DontEnum, so none of them shows up when a script enumerates
		/// a wrapper. In each MemberNote, the parameter list is ordered to match the args indices
		/// the target method reads.
		/// </summary>
		internal override void Initialize(IGlobal global)
		{
			JsObject proto = GetPrototype();
			// Documents a hash followed by three strings. This matches InsertRecord, which reads
			// args[0] as a HashObject and args[1..3] as strings.
			proto.DefineNamedProperty(ResourceKeys.bxkf(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InsertRecord), new MemberNote
            {
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkg(),
				Parameters = new()
                {
					new ParameterNote
					{
						Name = ResourceKeys.ajay(),
						Type = ResourceKeys.ajbc(),
                        TypePackage= ResourceKeys.ajcs(),
                        Note=ResourceKeys.bxkh(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvd(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxki(),
					},
                    new ParameterNote
					{
						Name = ResourceKeys.bxkj(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkk(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkoq(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkl(),
					}
				},
				ReturnNote = ResourceKeys.ahpr(),
			}, PropertyAttributes.DontEnum);
            // Uses the same four-parameter layout and notes as InsertRecord. Only the member Note
            // differs, because WriteRecords reads its arguments exactly the same way.
            proto.DefineNamedProperty(ResourceKeys.bxkm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteRecords), new MemberNote
            {
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkn(),
				Parameters = new()
                {
					new ParameterNote
					{
						Name = ResourceKeys.ajay(),
						Type = ResourceKeys.ajbc(),
                        TypePackage= ResourceKeys.ajcs(),
                        Note=ResourceKeys.bxkh(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvd(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxki(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bxkj(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkk(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkoq(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkl(),
					}
				},
				ReturnNote = ResourceKeys.ahpr(),
			}, PropertyAttributes.DontEnum);
            // Adds a fifth parameter to the four-parameter layout. ReplaceItems reads it only when
            // more than four arguments are passed, so scripts may leave it out.
            proto.DefineNamedProperty(ResourceKeys.bxko(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReplaceItems), new MemberNote
            {
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkp(),
				Parameters = new()
                {
					new ParameterNote
					{
						Name = ResourceKeys.ajay(),
						Type = ResourceKeys.ajbc(),
                        TypePackage= ResourceKeys.ajcs(),
                        Note=ResourceKeys.bxkh(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvd(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxki(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bxkj(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkk(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkoq(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkl(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvf(),
						Type = ResourceKeys.aksv(),
                        Note=ResourceKeys.bxkq(),
					}
				},
				ReturnNote = ResourceKeys.ahpr(),
			}, PropertyAttributes.DontEnum);
            // Has the same five parameters as ReplaceItems. FillRecordList parses its arguments
            // identically and differs only in the service method it calls.
            proto.DefineNamedProperty(ResourceKeys.bxkr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FillRecordList), new MemberNote
            {
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxks(),
				Parameters = new()
                {
					new ParameterNote
					{
						Name = ResourceKeys.ajay(),
						Type = ResourceKeys.ajbc(),
                        TypePackage= ResourceKeys.ajcs(),
                        Note=ResourceKeys.bxkh(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvd(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxki(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bxkj(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkk(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkoq(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkl(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkvf(),
						Type = ResourceKeys.aksv(),
                        Note=ResourceKeys.bxkq(),
					}
				},
				ReturnNote = ResourceKeys.ahpr(),
			}, PropertyAttributes.DontEnum);
            // Takes two parameters, a hash and a key string, which UpdateField passes on to
            // LoadInto.
            proto.DefineNamedProperty(ResourceKeys.aqik(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateField), new MemberNote
            {
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkt(),
				Parameters = new()
                {
					new ParameterNote
					{
						Name = ResourceKeys.akiy(),
						Type = ResourceKeys.ajbc(),
                        TypePackage= ResourceKeys.ajcs(),
                        Note=ResourceKeys.bxku(),
					},
					new ParameterNote
					{
						Name = ResourceKeys.bkoq(),
						Type = ResourceKeys.aipx(),
                        Note=ResourceKeys.bxkl(),
					},
				},
				ReturnNote = ResourceKeys.ahpr(),
			}, PropertyAttributes.DontEnum);
            // Takes no parameters. The result is the wrapped service's LoadList output, wrapped as
            // a script hash list.
            proto.DefineNamedProperty(ResourceKeys.blwi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadProgramList), new MemberNote
            {
				Type = ResourceKeys.ajaw(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkv(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bxkw(),
			}, PropertyAttributes.DontEnum);
			// Takes no parameters. The result is the wrapped service's GetRecordList output,
			// wrapped as a script hash list.
			proto.DefineNamedProperty(ResourceKeys.blwh(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetProgramRecords), new MemberNote
            {
				Type = ResourceKeys.ajaw(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxkx(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bxky(),
			}, PropertyAttributes.DontEnum);
            // These four functions exist on the prototype only when
            // AppEnvironment.IsReservedForFutureUse is true. They are registered through the
            // overload that takes no MemberNote.
            if (AppEnvironment.IsReservedForFutureUse)
            {
                proto.DefineNamedProperty(ResourceKeys.bxkz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveRow), PropertyAttributes.DontEnum);
                proto.DefineNamedProperty(ResourceKeys.bxla(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCell), PropertyAttributes.DontEnum);
                proto.DefineNamedProperty(ResourceKeys.bxlb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateCell), PropertyAttributes.DontEnum);
                proto.DefineNamedProperty(ResourceKeys.bkqv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateRow), PropertyAttributes.DontEnum);
            }
			// Returns a cache-store object built around the wrapped service's current database
			// provider.
			proto.DefineNamedProperty(ResourceKeys.bkxe(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetProviderInstance), new MemberNote
            {
				Type = ResourceKeys.aslr(),
				TypePackage = ResourceKeys.ajct(),
                Note=ResourceKeys.asls(),
                Parameters=new(),
                ReturnNote = ResourceKeys.aslt(),
			}, PropertyAttributes.DontEnum);
			// This function and the next one ignore both self and args, and return hashes taken
			// directly from LoadGenData.
			proto.DefineNamedProperty(ResourceKeys.bxlc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetWorkflowData), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bkoc(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bwmb(),
			}, PropertyAttributes.DontEnum);
			proto.DefineNamedProperty(ResourceKeys.bxld(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetPointAppData), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bknn(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bwmb(),
			}, PropertyAttributes.DontEnum);
			// Returns LoadGenData's app package list as a script hash list. It needs no arguments.
			proto.DefineNamedProperty(ResourceKeys.bknm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadAppPackages), new MemberNote
            {
				Type = ResourceKeys.ajaw(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxle(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bxlf(),
			}, PropertyAttributes.DontEnum);
			// Takes one string, the package name. GetAppPackageByName passes it to LoadGenData and
			// wraps the hash that comes back.
			proto.DefineNamedProperty(ResourceKeys.bxlg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetAppPackageByName), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxlh(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bxli(),
						Type=ResourceKeys.aipx(),
                        Note=ResourceKeys.bxlj(),
					}
                },
				ReturnNote = ResourceKeys.bxlk(),
			}, PropertyAttributes.DontEnum);
			// Uses the same single-string parameter as the previous function, but the result is a
			// boolean instead of a hash.
			proto.DefineNamedProperty(ResourceKeys.bxll(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(HasAppPackage), new MemberNote
            {
				Type = ResourceKeys.aksv(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxlm(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bxli(),
						Type=ResourceKeys.aipx(),
                        Note=ResourceKeys.bxlj(),
					}
                },
				ReturnNote = ResourceKeys.bxln(),
			}, PropertyAttributes.DontEnum);
			// The two documented parameters match CreateCacheProvider's reads: args[0] as a string
			// and args[1] as a HashObject.
			proto.DefineNamedProperty(ResourceKeys.bkmv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateCacheProvider), new MemberNote
            {
				Type = ResourceKeys.aslr(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bkmy(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bkmh(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bhnr(),
                    },
					new ParameterNote
					{
						Name=ResourceKeys.bkmj(),
						Type=ResourceKeys.ajbc(),
						Note = ResourceKeys.bkmx(),
                    },
                },
				ReturnNote = ResourceKeys.bxlo(),
			}, PropertyAttributes.DontEnum);
            // The five parameters match CreateQueue's reads in order: two strings, two booleans
            // and a hash.
            proto.DefineNamedProperty(ResourceKeys.bkmz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateQueue), new MemberNote
            {
				Type = ResourceKeys.bknj(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bknk(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bkna(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bknb(),
                    },
                    new ParameterNote
					{
						Name=ResourceKeys.bknc(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bknd(),
                    },
                    new ParameterNote
					{
						Name=ResourceKeys.bkne(),
						Type=ResourceKeys.aksv(),
						Note = ResourceKeys.bknf(),
                    },
                    new ParameterNote
					{
						Name=ResourceKeys.bkng(),
						Type=ResourceKeys.aksv(),
						Note = ResourceKeys.bknh(),
                    },
					new ParameterNote
					{
						Name=ResourceKeys.akqj(),
						Type=ResourceKeys.ajbc(),
						Note = ResourceKeys.bkni(),
                    }
                },
				ReturnNote = ResourceKeys.bxlp(),
			}, PropertyAttributes.DontEnum);
            // Takes no parameters and wraps LoadGenData's navigation extension configuration hash.
            proto.DefineNamedProperty(ResourceKeys.bxlq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetNavExtConfig), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxlr(),
                Parameters=new(),
                ReturnNote = ResourceKeys.bxls(),
			}, PropertyAttributes.DontEnum);
			// This function and the next share one parameter note, and each forwards its single
			// string to a different LoadGenData lookup.
			proto.DefineNamedProperty(ResourceKeys.bxlt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetSysParamData), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxlu(),
                Parameters=new(){
                    new ParameterNote
					{
						Name=ResourceKeys.avbd(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bxlv(),
                    }
                },
				ReturnNote = ResourceKeys.bxlw(),
			}, PropertyAttributes.DontEnum);
			proto.DefineNamedProperty(ResourceKeys.bxlx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetBillCodeData), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bxly(),
                Parameters=new(){
                    new ParameterNote
					{
						Name=ResourceKeys.avbd(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bxlv(),
                    }
                },
				ReturnNote = ResourceKeys.bxlz(),
			}, PropertyAttributes.DontEnum);
			// This MemberNote sets no Parameters; GetGlobalTable reads no arguments.
			proto.DefineNamedProperty(ResourceKeys.bizu(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetGlobalTable), new MemberNote
            {
				Type = ResourceKeys.ajbc(),
				TypePackage = ResourceKeys.ajcs(),
                Note=ResourceKeys.bizv(),
                ReturnNote = ResourceKeys.bizw(),
			}, PropertyAttributes.DontEnum);
            // The three program functions get their notes from BuildProgramNote. Each is
            // registered under the same key it later passes to RunProgram, so the documentation
            // and the argument parsing branch the same way.
            proto.DefineNamedProperty(ResourceKeys.bizx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CallProgramQuery), BuildProgramNote(ResourceKeys.bizx()), PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.bizy(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CallProgramSave), BuildProgramNote(ResourceKeys.bizy()), PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.bizz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CallProgramSaveOrUpdate), BuildProgramNote(ResourceKeys.bizz()), PropertyAttributes.DontEnum);
            // Documents two parameters: a key string and a data key. FindValue reads the data key
            // as a native value, not as a string.
            proto.DefineNamedProperty(ResourceKeys.bjaa(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FindValue), new MemberNote
            {
				Type = ResourceKeys.aipx(),
                Note=ResourceKeys.bjab(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bjac(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bjad(),
                    },
					new ParameterNote
					{
						Name=ResourceKeys.aknj(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bjae(),
                    },
                },
				ReturnNote = ResourceKeys.bjaf(),
			}, PropertyAttributes.DontEnum);
            // This function and GetStringValue share the same parameter and return notes. Both
            // implementations compute their result with FlowHelper.TruncateFileName on args[0].
            proto.DefineNamedProperty(ResourceKeys.bjag(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetEncodedText), new MemberNote
            {
				Type = ResourceKeys.aipx(),
                Note=ResourceKeys.bjah(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bjai(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bjaj(),
                    },
                },
				ReturnNote = ResourceKeys.bjak(),
			}, PropertyAttributes.DontEnum);
			proto.DefineNamedProperty(ResourceKeys.bjal(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote
            {
				Type = ResourceKeys.aipx(),
                Note=ResourceKeys.bjam(),
                Parameters=new()
                {
                    new ParameterNote
					{
						Name=ResourceKeys.bjai(),
						Type=ResourceKeys.aipx(),
						Note = ResourceKeys.bjaj(),
                    },
                },
				ReturnNote = ResourceKeys.bjak(),
			}, PropertyAttributes.DontEnum);
        }

		/// <summary>
		/// Passes args[0] as a string and args[1] as its raw native value to the wrapped service's
		/// FormatValue. The result comes back to the script as a string.
		/// </summary>
		internal virtual JsInstance FindValue(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
			string globalKey = args[0].ToStringValue();
			object dataKey = args[1].NativeValue();
            return Global.StringClass.CreateString(ext.GetWrapped().FormatValue(globalKey,dataKey));
        }
		
		/// <summary>
		/// The returned string depends only on args[0]. GetEncodedText computes the same value.
		/// </summary>
		internal virtual JsInstance GetStringValue(JsDictionaryObject self,JsInstance[] args)
        {
            ResolveWrapper(self);
			string arg0 = FlowHelper.TruncateFileName(args[0].ToStringValue());
			return Global.StringClass.CreateString(arg0);
        }

        internal virtual JsInstance GetEncodedText(JsDictionaryObject self, JsInstance[] args)
        {
            ResolveWrapper(self);
            return Global.StringClass.CreateString(FlowHelper.TruncateFileName(args[0].ToStringValue()));
        }

        /// <summary>
        /// 获取通用格式的ZmProgram函数配置
        /// </summary>
        private MemberNote BuildProgramNote(string name)
        {
			// Starts with two shared parameters, then extends the list by name. The query name
			// adds only p5, giving 3 parameters. Every other name adds a string, then p5, then one
			// more parameter, giving 5. Because p5 is shared, it sits at index 2 for the query and
			// index 3 otherwise, which matches where RunProgram reads version.
			var note = ResourceKeys.bjan();
            var returnType = ResourceKeys.aqon();
            var returnNote = ResourceKeys.bjao();
            var parameters = new List<ParameterNote>{new()
				{
					Name = ResourceKeys.bjap(),
					Type = ResourceKeys.aipx(),
                    Note=ResourceKeys.asma(),
				},new()
				{
					Name = ResourceKeys.bjaq(),
					Type = ResourceKeys.ajaf(),
                    Note=ResourceKeys.bjar(),
                }
			};
            var p5 = new ParameterNote
            {
                Name = ResourceKeys.akhp(),
				Type = ResourceKeys.aipx(),
                Note = ResourceKeys.bjas(),
            };
            // Names are compared as strings against the same ResourceKeys values Initialize
            // registered. A name that matches neither the query nor the save-or-update key gets
            // the plain 5-parameter note.
            if (name == ResourceKeys.bizx())
            {
                note = ResourceKeys.bjat()+ note;
                parameters.Add(p5);
            }
            else
            {
                parameters.Add(new ParameterNote
                {
                    Name = ResourceKeys.bjau(),
                    Type = ResourceKeys.aipx(),
                    Note = ResourceKeys.bjav(),
                });
                parameters.Add(p5);
                parameters.Add(new ParameterNote
                {
                    Name = ResourceKeys.bjaw(),
                    Type = ResourceKeys.ajaf(),
                    Note = ResourceKeys.bjax(),
                });
                if (name == ResourceKeys.bizz())
                {
                    note = ResourceKeys.bjay()+note;
                }
            }
			return new MemberNote
			{
				Type = returnType,
				TypePackage = ResourceKeys.ajcs(),
				Note = note,
				Parameters = parameters,
				ReturnNote = returnNote,
			};
		}

		/// <summary>
		/// 执行ZmProgram通用方法实现
		/// </summary>
		/// <param name="funcName">ZmProgram函数名</param>
		/// <returns></returns>
		private JsInstance RunProgram(string funcName, JsDictionaryObject self,JsInstance[] args)
		{
			// The global table hash and the current database provider are gathered first. Every
			// branch then hands them to ZmUtil.appLog, along with args[0] as a string and args[1]
			// as a native value.
			ZmHash prgHash = QuanoTec.Sys.Core.LoadGenData.GetGlobalTableData(ScriptGlobalContext.GetGlobal(Global));
			BaseProvider provider = ResolveWrapper(self).GetWrapped().CurrentDb();
			string globalKey = args[0].ToStringValue();
			object dataKey = args[1].NativeValue();
			// These defaults apply to the query path, which overwrites only version. The query
			// therefore passes the ResourceKeys.ahpr() string as value and defValue.
			string value = ResourceKeys.ahpr();
			string version = ResourceKeys.ahpr();
			object defValue = ResourceKeys.ahpr();
			// allowUp is passed to ZmUtil.appLog as an int flag. It becomes 1 only for the
			// save-or-update name; query and plain save both pass 0.
			int allowUp = 0;
			if (funcName == ResourceKeys.bizx())
            {
				version = args[2].ToStringValue();
			}
			else
            {

				// Non-query calls need at least five arguments, read as value, version and
				// defValue. defValue is declared as an object, but it is filled through
				// ToStringValue, so it always holds a string here.
				value = args[2].ToStringValue();
				version = args[3].ToStringValue();
				defValue = args[4].ToStringValue();
				if (funcName == ResourceKeys.bizz())
                {
					allowUp = 1;
				}
			}


			
			// The result of ZmUtil.appLog is turned into a script message object, and that message
			// is what the script receives.
			return MessageClass.GetMessage(Global, ZmUtil.appLog(provider, prgHash, globalKey, dataKey, value, version, defValue, allowUp));
		}

		/// <summary>
		/// Each call builds a new cache-store object around whatever provider the wrapped service
		/// currently returns.
		/// </summary>
		internal virtual JsInstance GetProviderInstance(JsDictionaryObject self, JsInstance[] args)
        {
			return CacheStoreConstructor.Create(Global, ResolveWrapper(self).GetWrapped().CurrentDb());
        }

        /// <summary>
        /// args[0] is converted with an as-cast, so a non-HashObject becomes null and fails when
        /// GetHash is called. The four strings go to ConvertFieldWith in argument order. The method
        /// returns this constructor, not self.
        /// </summary>
        internal virtual JsInstance UpdateRow(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext=ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string defVal=args[2].NativeValue().ToString();
			string type=args[3].NativeValue().ToString();
			string noteNo = args[4].NativeValue().ToString();
			ext.GetWrapped().ConvertFieldWith(hashObject.GetHash(), key, defVal, type, noteNo);
			return this;
        }

		/// <summary>
		/// Reads key, type and value, in that order, from args[1..3] and passes them to the
		/// four-argument ApplyContentMode.
		/// </summary>
		internal virtual JsInstance SaveRow(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext=ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string type=args[2].NativeValue().ToString();
			string value=args[3].NativeValue().ToString();
			ext.GetWrapped().ApplyContentMode(hashObject.GetHash(), key, type, value);
			return this;
        }

		/// <summary>
		/// Reads key, defVal and type from args[1..3] and passes them to the same four-argument
		/// ApplyContentMode that SaveRow uses.
		/// </summary>
		internal virtual JsInstance UpdateCell(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext=ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string defVal=args[2].NativeValue().ToString();
			string type=args[3].NativeValue().ToString();
			ext.GetWrapped().ApplyContentMode(hashObject.GetHash(), key, defVal, type);
			return this;
        }

		/// <summary>
		/// Handles arguments exactly as UpdateCell does, calling the same ApplyContentMode with the
		/// same argument order.
		/// </summary>
		internal virtual JsInstance SetCell(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext=ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string defVal=args[2].NativeValue().ToString();
			string type=args[3].NativeValue().ToString();
			ext.GetWrapped().ApplyContentMode(hashObject.GetHash(), key, defVal, type);
			return this;
        }

		/// <summary>
		/// args[1..3] are read before args[0] is inspected. A missing or null-valued string
		/// argument therefore fails before any list work starts. With four arguments noteIgn stays
		/// false; a fifth argument is unboxed with a direct bool cast, so a non-boolean native
		/// value throws.
		/// </summary>
		internal virtual JsInstance ReplaceItems(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
			string key = args[1].NativeValue().ToString();
			string note = args[2].NativeValue().ToString();
			string noteNo = args[3].NativeValue().ToString();
			bool noteIgn = false;
			if (args.Length > 4)
            {
				noteIgn= (bool)args[4].NativeValue();
            }
			// Two list shapes are accepted. A HashListObject is filled as ZmHash items, and a
			// script ListInstance as plain objects. Any other value falls through both checks, no
			// fill happens, and this constructor is still returned.
			var mem1 = args[0];
			if (mem1 is HashListObject hashList)
			{
				List<ZmHash> hashes = hashList.HashList();
				ext.GetWrapped().FillList<ZmHash>(hashes, key, note, noteNo, noteIgn);
			}else if (mem1 is ListInstance listInstance)
			{
				// Casting through object lets the compiler accept the conversion. At run time
				// Items must actually be a List<object>, or the cast throws InvalidCastException.
				List<object> objs = (List<object>)(object)listInstance.Items;
				ext.GetWrapped().FillList<object>(objs, key,note,noteNo,noteIgn);
			}
			return this;
        }

		/// <summary>
		/// Follows the same parsing and list-shape branching as ReplaceItems, but forwards to
		/// FillRecords instead of FillList.
		/// </summary>
		internal virtual JsInstance FillRecordList(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
			string key = args[1].NativeValue().ToString();
			string note = args[2].NativeValue().ToString();
			string noteNo = args[3].NativeValue().ToString();
			bool noteIgn = false;
			if (args.Length > 4)
            {
				noteIgn= (bool)args[4].NativeValue();
            }
			var mem1 = args[0];
			if (mem1 is HashListObject hashList)
			{
				List<ZmHash> hashes = hashList.HashList();
				ext.GetWrapped().FillRecords<ZmHash>(hashes, key, note, noteNo, noteIgn);
			}else if (mem1 is ListInstance listInstance)
			{
				List<object> objs = (List<object>)(object)listInstance.Items;
				ext.GetWrapped().FillRecords<object>(objs, key,note,noteNo,noteIgn);
			}
			return this;
        }

		/// <summary>
		/// Passes the hash from args[0] and the key string to the wrapped service's LoadInto. The
		/// hash comes from an as-cast, so a non-hash argument fails at GetHash.
		/// </summary>
		internal virtual JsInstance UpdateField(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			ext.GetWrapped().LoadInto(hashObject.GetHash(), key);
			return this;
        }

		/// <summary>
		/// Takes a hash plus three strings and forwards them, in argument order, to the wrapped
		/// service's Load.
		/// </summary>
		internal virtual JsInstance InsertRecord(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string note=args[2].NativeValue().ToString();
			string noteNo=args[3].NativeValue().ToString();
			ext.GetWrapped().Load(hashObject.GetHash(), key,note,noteNo);
			return this;
        }

		/// <summary>
		/// Reads the same four arguments as InsertRecord and forwards them to SaveRecords.
		/// </summary>
		internal virtual JsInstance WriteRecords(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();
			string note=args[2].NativeValue().ToString();
			string noteNo=args[3].NativeValue().ToString();
			ext.GetWrapped().SaveRecords(hashObject.GetHash(), key,note,noteNo);
			return this;
        }

		/// <summary>
		/// Reads the same four arguments as InsertRecord but sends the three strings to the
		/// four-argument ApplyContentMode.
		/// </summary>
		internal virtual JsInstance ModifyRecord(JsDictionaryObject self, JsInstance[] args)
        {
			ScriptObjectWrapper ext = ResolveWrapper(self);
            HashObject hashObject = args[0] as HashObject;
			string key=args[1].NativeValue().ToString();;
			string note=args[2].NativeValue().ToString();;
			string noteNo=args[3].NativeValue().ToString();;
			ext.GetWrapped().ApplyContentMode(hashObject.GetHash(), key, note, noteNo);
			return this;
		}

        /// <summary>
        /// Checks three cases in order and the first match wins: self is itself a wrapper, self is
        /// a ClassObject whose GetFallbackObject is a wrapper, or self is a ClassConstructor whose
        /// ParentObject is a wrapper. If none match it returns null, and callers that call
        /// GetWrapped on that result throw NullReferenceException.
        /// </summary>
        private ScriptObjectWrapper ResolveWrapper(JsDictionaryObject self)
        {
            ScriptObjectWrapper ext = self as ScriptObjectWrapper;
            if (ext == null && self is ClassObject co)
            {
                ext = co.GetFallbackObject() as ScriptObjectWrapper;
            }
			if (ext == null && self is ClassConstructor cc)
            {
				ext = cc.ParentObject as ScriptObjectWrapper;
			}
            return ext;
        }

		/// <summary>
		/// Builds a wrapper with no source service. CreateWrapper builds one around a given
		/// service. Both share this constructor's prototype, so they expose the same functions.
		/// </summary>
		internal ScriptObjectWrapper CreateProxy()
		{
			return new ScriptObjectWrapper(GetPrototype());
		}
        /// <summary>
        /// A script new ignores args, argTypes and visitor, and each call returns a fresh proxy
        /// wrapper.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] argTypes, IZmScriptVisitor visitor)
        {
			return CreateProxy();
		}

		/// <summary>
		/// Looks up the registered instance by ClassName. It is converted with an as-cast, so if
		/// that registration is missing or is not a PackageBridgeObject, the call throws
		/// NullReferenceException.
		/// </summary>
		internal static ScriptObjectWrapper FromSource(IGlobal global, ApiServiceBase reflectorScript)
		{
			return (global.GetInstance(ClassName) as PackageBridgeObject).CreateWrapper(reflectorScript);
		}

		internal ScriptObjectWrapper CreateWrapper(ApiServiceBase reflectorScript)
        {
			return new ScriptObjectWrapper(reflectorScript, GetPrototype());
        }

		/// <summary>
		/// ClassName is used as the function name, in the class note and as the key for
		/// FromSource's lookup. Changing it changes all three together.
		/// </summary>
		internal static string ClassName =ResourceKeys.aslv();

		/// <summary>
		/// LoadProgramList and GetProgramRecords are the only list readers that go through the
		/// wrapped service. The other list and hash readers below call LoadGenData directly and
		/// ignore self.
		/// </summary>
		private JsInstance LoadProgramList(JsDictionaryObject self, JsInstance[] args)
        {
			return HashListClass.WrapListIn(Global, ResolveWrapper(self).GetWrapped().LoadList());
        }

		private JsInstance GetProgramRecords(JsDictionaryObject self, JsInstance[] args)
        {
			return HashListClass.WrapListIn(Global, ResolveWrapper(self).GetWrapped().GetRecordList());
        }

		private JsInstance GetWorkflowData(JsDictionaryObject self, JsInstance[] args)
        {
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetWfData());
        }

		private JsInstance GetPointAppData(JsDictionaryObject self, JsInstance[] args)
        {
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetPointAppData());
        }

		private JsInstance LoadAppPackages(JsDictionaryObject self, JsInstance[] args)
        {
			return HashListClass.WrapListIn(Global, QuanoTec.Sys.Core.LoadGenData.LoadAppPackageData());
        }

		private JsInstance GetAppPackageByName(JsDictionaryObject self, JsInstance[] args)
        {
			// args[0] is converted to a string before the lookup. Whatever hash LoadGenData
			// returns is wrapped without further checks.
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppPackageByName(args[0].ToStringValue()));
        }

		private JsInstance HasAppPackage(JsDictionaryObject self, JsInstance[] args)
        {
			return Global.BooleanClass.CreateBoolean(QuanoTec.Sys.Core.LoadGenData.HasAppPackage(args[0].ToStringValue()));
        }

		/// <summary>
		/// The key and hash go to FrameRegister.CreateProvider, and the new provider is wrapped
		/// with the same cache-store factory that GetProviderInstance uses. args[1] comes from an
		/// as-cast, so a non-hash value fails at GetHash.
		/// </summary>
		private JsInstance CreateCacheProvider(JsDictionaryObject self, JsInstance[] args)
        {
			string key = args[0].ToStringValue();
			HashObject hashObject = args[1] as HashObject;
            return CacheStoreConstructor.Create(Global, QuanoTec.Sys.Formula.FrameRegister.CreateProvider(key, hashObject.GetHash()));
        }

		private JsInstance CreateQueue(JsDictionaryObject self, JsInstance[] args)
        {
			string key = args[0].ToStringValue();
			string allModule = args[1].ToStringValue();
			// Both flags are read with AsBoolean, not with the direct cast ReplaceItems uses. The
			// hash in args[4] goes through an as-cast and fails at GetHash if it is not a
			// HashObject.
			bool onlyRoot = args[2].AsBoolean();
			bool mutiFcs = args[3].AsBoolean();
			HashObject hashObject = args[4] as HashObject;
            return MessageQueueConstructor.WrapQueueFromGlobal(Global, QuanoTec.Sys.Formula.FrameRegister.CreateMessageQueue(key, allModule, onlyRoot, mutiFcs, hashObject.GetHash()));
        }

		private JsInstance GetNavExtConfig(JsDictionaryObject self, JsInstance[] args)
        {
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetNavExtDataConfig());
        }

		private JsInstance GetSysParamData(JsDictionaryObject self, JsInstance[] args)
        {
			// The single string argument is passed on unchanged as the system parameter group key.
			string sysgNo = args[0].ToStringValue();
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppSysParamData(sysgNo));
        }

		private JsInstance GetBillCodeData(JsDictionaryObject self, JsInstance[] args)
        {

			// args[0] is converted to a string and used as the bill-code lookup key.
			return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(args[0].ToStringValue()));
        }

		private JsInstance GetGlobalTable(JsDictionaryObject self, JsInstance[] args)
        {
			// Reads the same global table data that RunProgram loads into prgHash, but returns it
			// to the script as a hash.
			SysGlobal sysGlobal = ScriptGlobalContext.GetGlobal(Global);
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetGlobalTableData(sysGlobal));
        }

		/*ZmProgram原型链中的函数*/
		private JsInstance CallProgramQuery(JsDictionaryObject self, JsInstance[] args)
        {
			// Passes its registered key, so RunProgram takes the three-argument query path and
			// reads only args[0..2].
			return RunProgram(ResourceKeys.bizx(), self, args);
        }

		private JsInstance CallProgramSave(JsDictionaryObject self, JsInstance[] args)
        {
            // Takes the five-argument save path with allowUp left at 0.
            return RunProgram(ResourceKeys.bizy(), self, args);
        }

        private JsInstance CallProgramSaveOrUpdate(JsDictionaryObject self, JsInstance[] args)
        {
            // Takes the five-argument save path and is the only caller that sets allowUp to 1.
            return RunProgram(ResourceKeys.bizz(), self, args);
        }
	}
}
