/*
 * Exposes a set of utility functions to scripts run on the DallaRen engine, as properties of one
 * constructor object whose class name comes from a resource key. The instance constructor binds
 * each script-visible name to a native delegate and to a MemberNote that records its type,
 * parameters and return, and marks every one DontEnum. Most delegates read their arguments as
 * native values, pass them to ZmUtil helpers and wrap the results back through the global's
 * classes (StringClass, IntClass, HashScriptClass and so on). EmitConstructorCall rewrites the two
 * type-construction calls when script is emitted as another language. CreateInstance builds a root
 * object bound to a given ZmUtil, but only once this constructor is registered in the global under
 * ClassName.
 */
using System;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using QuanoTec.Sys.Formula;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Bindings;
using App.Wrappers;
using App.Literals;
using Containers;
using Constructors;
using App.Caching;
using Annotations;
using Utilities;
using HashScriptClass = App.Caching.HashScriptClass;
using ModelListConstructor = Annotations.ModelListConstructor;

namespace App.Scripting
{
	internal partial class UtilityConstructor : DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// Builds the ClassNote that describes this class as a whole; the member notes are attached
		/// separately, one per DefineFunctionProperty call in the instance constructor.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			// Name and Type both use ClassName, the same name this constructor registers itself under.
			ClassNote c = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName
			};
			// The class note gets its type package through SetTypePackageUtil, while the member
			// notes below set TypePackage as a plain string where they set one at all.
			c.SetTypePackageUtil();
			// The note text is read from a resource key, like every other name and note in this
			// class, so none of these strings is written in the code itself.
			c.Note = global::Core2.ResourceKeys.byxx();
			return c;
		}

		/// <summary>
		/// ClassName is set once, before any instance exists. The class note, the registered function
		/// name and the lookup in CreateInstance all depend on it.
		/// </summary>
		internal static string ClassName;

		/// <summary>
		/// The language runs a static constructor before the first instance is built and before any
		/// static member is read, so ClassName is already filled when the instance constructor or
		/// CreateInstance uses it.
		/// </summary>
		static UtilityConstructor()
		{
			ClassName = global::Core2.ResourceKeys.ajbb();
		}

		/// <summary>
		/// Registers every script-visible member on this function object. Each
		/// DefineFunctionProperty call ties a name string to a native delegate and a MemberNote; a
		/// delegate gets the target object and the argument array, and some also get a MemType
		/// array with the types written at the call.
		/// </summary>
		internal UtilityConstructor(DallaRen.Native.IGlobal c) : base(c)
		{
			// The function name is set to ClassName, the same value the class note uses for Name
			// and Type.
			SetFunctionName(ClassName);
			// The prototype is a new object whose constructor is this function; ReadOnly and
			// DontDelete stop scripts from replacing or removing it, and DontEnum keeps it out of
			// property enumeration. CreateRootObject later builds objects from GetPrototype().
			DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
			// CreateModelList is declared with an empty parameter list; its delegate ignores the
			// arguments and uses only the MemType array taken from the call.
			DefineFunctionProperty(global::Core2.ResourceKeys.ajba(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateModelList), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.byxy(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byxz(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = global::Core2.ResourceKeys.byya()
			}, PropertyAttributes.DontEnum);
			// ValueOf is bound here and bound again further down under a second name, so both
			// names run the same delegate.
			string valueOfName = global::Core2.ResourceKeys.blep();
			DefineFunctionProperty(valueOfName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ValueOf), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.byxy(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byyb(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.blci(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyc()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyd()
			}, PropertyAttributes.DontEnum);
			// NewInstance is bound under two names, the short one here and the full one next. At
			// run time the two behave alike; EmitConstructorCall tells them apart by comparing the
			// function name with these same two resource keys.
			string newName = global::Core2.ResourceKeys.byye();
			DefineFunctionProperty(newName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NewInstance), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.byxy(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byyb(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.blci(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyc()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyd()
			}, PropertyAttributes.DontEnum);
			// The full-name variant shares its delegate and its MemberNote contents with the
			// short-name variant; only the registered name differs.
			string newFullName = global::Core2.ResourceKeys.byyf();
			DefineFunctionProperty(newFullName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NewInstance), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.byxy(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byyb(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.blci(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyc()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyd()
			}, PropertyAttributes.DontEnum);
			// IsAbsent and IsPresent share one helper, HasValue, so their results are always
			// opposite for the same argument.
			string isAbsentName = global::Core2.ResourceKeys.bdao();
			DefineFunctionProperty(isAbsentName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IsAbsent), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aksv(),
				Note = global::Core2.ResourceKeys.byyg(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.byyh(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyi()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyj()
			}, PropertyAttributes.DontEnum);
			// FormatFieldDate takes one argument and returns the string ZmUtil.FieldDateToString
			// builds from its native value.
			string fieldDateName = global::Core2.ResourceKeys.byyk();
			DefineFunctionProperty(fieldDateName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FormatFieldDate), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aksv(),
				Note = global::Core2.ResourceKeys.byyl(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aiib(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byym()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyn()
			}, PropertyAttributes.DontEnum);
			// IsPresent's parameter note uses a different type key from IsAbsent's, although both
			// delegates run the same test.
			string isPresentName = global::Core2.ResourceKeys.ajbw();
			DefineFunctionProperty(isPresentName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IsPresent), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aksv(),
				Note = global::Core2.ResourceKeys.byyo(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.byyh(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.byyi()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyp()
			}, PropertyAttributes.DontEnum);
			string valueOfAliasName = global::Core2.ResourceKeys.byyq();
			DefineFunctionProperty(valueOfAliasName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ValueOf), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.byxy(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byyb(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.blci(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyc()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyd()
			}, PropertyAttributes.DontEnum);
			string undefinedName = global::Core2.ResourceKeys.byyq();
			// The anonymous delegate ignores both the target and the arguments and always returns
			// the shared JsUndefined.Instance.
			DefineFunctionProperty(undefinedName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(delegate (JsDictionaryObject x, JsInstance[] e)
            {
                return JsUndefined.Instance;
            }), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajss(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.byyr(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = global::Core2.ResourceKeys.byys()
			}, PropertyAttributes.DontEnum);
			string compareName = global::Core2.ResourceKeys.byyt();
			// CompareValues returns an int from ZmUtil.compareTo; which overload is used depends
			// on the script types of the two arguments.
			DefineFunctionProperty(compareName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CompareValues), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahwb(),
				Note = global::Core2.ResourceKeys.byyu(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.bxcs(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyv()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.bxcu(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byyw()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byyx()
			}, PropertyAttributes.DontEnum);
			// The numeric converters come in pairs. The plain form feeds a boxed decimal zero to
			// ZmUtil when it is called with no argument, while the nullable form feeds null; each
			// form wraps its result in the matching plain or nullable script class.
			string toDecimalName = global::Core2.ResourceKeys.byyy();
			DefineFunctionProperty(toDecimalName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToDecimalValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajbm(),
				Note = global::Core2.ResourceKeys.byyz(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byza()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzb()
			}, PropertyAttributes.DontEnum);
			// The nullable decimal result is wrapped through JsNullableDecimalConstructor rather
			// than through a class on Global, unlike the plain decimal form.
			string toNullableDecimalName = global::Core2.ResourceKeys.byzc();
			DefineFunctionProperty(toNullableDecimalName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToNullableDecimalValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajcr(),
				Note = global::Core2.ResourceKeys.byzd(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byze()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			// The float pair follows the same rule: ToFloatValue defaults to decimal zero,
			// ToNullableFloatValue to null.
			string toFloatName = global::Core2.ResourceKeys.byzg();
			DefineFunctionProperty(toFloatName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToFloatValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahvs(),
				Note = global::Core2.ResourceKeys.byzh(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byza()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzi()
			}, PropertyAttributes.DontEnum);
			string toNullableFloatName = global::Core2.ResourceKeys.byzj();
			DefineFunctionProperty(toNullableFloatName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToNullableFloatValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajch(),
				Note = global::Core2.ResourceKeys.byzk(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byze()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			// The double pair follows the same rule as the pairs above.
			string toDoubleName = global::Core2.ResourceKeys.byzl();
			DefineFunctionProperty(toDoubleName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToDoubleValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahvj(),
				Note = global::Core2.ResourceKeys.byzm(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byza()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzn()
			}, PropertyAttributes.DontEnum);
			string toNullableDoubleName = global::Core2.ResourceKeys.byzo();
			DefineFunctionProperty(toNullableDoubleName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToNullableDoubleValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajcf(),
				Note = global::Core2.ResourceKeys.byzp(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byze()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			// The long pair follows the same rule as the pairs above.
			string toLongName = global::Core2.ResourceKeys.byzq();
			DefineFunctionProperty(toLongName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToLongValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahwg(),
				Note = global::Core2.ResourceKeys.byzr(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byza()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzs()
			}, PropertyAttributes.DontEnum);
			string toNullableLongName = global::Core2.ResourceKeys.byzt();
			DefineFunctionProperty(toNullableLongName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToNullableLongValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajcn(),
				Note = global::Core2.ResourceKeys.byzu(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byze()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			// The int pair follows the same rule as the pairs above.
			string toIntName = global::Core2.ResourceKeys.byzv();
			DefineFunctionProperty(toIntName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToIntValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahwb(),
				Note = global::Core2.ResourceKeys.byzw(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byza()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzx()
			}, PropertyAttributes.DontEnum);
			string toNullableIntName = global::Core2.ResourceKeys.byzy();
			DefineFunctionProperty(toNullableIntName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToNullableIntValue), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajcl(),
				Note = global::Core2.ResourceKeys.byzz(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.byze()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			string formatNumberName = global::Core2.ResourceKeys.bzaa();
			// FormatNumber's second parameter is optional at run time; the delegate passes -1 as
			// the precision when only one argument is given.
			DefineFunctionProperty(formatNumberName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FormatNumber), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aipx(),
				Note = global::Core2.ResourceKeys.bzab(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.bzac()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aiip(),
						Type = global::Core2.ResourceKeys.ajad(),
						Note = global::Core2.ResourceKeys.bzad()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bwqc()
			}, PropertyAttributes.DontEnum);
			string execProcessName = global::Core2.ResourceKeys.bzae();
			// ExecProcess takes a command string, a parameter string and a string list, and
			// returns the int that ZmUtil.execProcess returns.
			DefineFunctionProperty(execProcessName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExecProcess), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahwb(),
				Note = global::Core2.ResourceKeys.bzaf(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.bjvu(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzag()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.alfh(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzah()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.bzai(),
						Type = global::Core2.ResourceKeys.aqhd(),
						Note = global::Core2.ResourceKeys.bzaj()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzak()
			}, PropertyAttributes.DontEnum);
			string unixTimeName = global::Core2.ResourceKeys.bzal();
			// UnixTimeFromDate and DateFromUnix convert in opposite directions between a script
			// Date and a long timestamp; NowUnixTime takes no arguments and returns the current
			// timestamp as a long.
			DefineFunctionProperty(unixTimeName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UnixTimeFromDate), new MemberNote() {
				Type = global::Core2.ResourceKeys.ahwg(),
				Note = global::Core2.ResourceKeys.bzam(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote() 
					{
						Name = global::Core2.ResourceKeys.bzan(),
						Type = global::Core2.ResourceKeys.band(),
						Note = global::Core2.ResourceKeys.bzao()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzap()
			}, PropertyAttributes.DontEnum);
			string nowUnixName = global::Core2.ResourceKeys.bzaq();
			DefineFunctionProperty(nowUnixName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NowUnixTime), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ahwg(),
				Note = global::Core2.ResourceKeys.bzar(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = global::Core2.ResourceKeys.bzap()
			}, PropertyAttributes.DontEnum);
			string fromUnixName = global::Core2.ResourceKeys.bzas();
			DefineFunctionProperty(fromUnixName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DateFromUnix), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.band(),
				Note = global::Core2.ResourceKeys.bzat(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.byqy(),
						Type = global::Core2.ResourceKeys.ahwg(),
						Note = global::Core2.ResourceKeys.bzap()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzao()
			}, PropertyAttributes.DontEnum);
			string toStringName = global::Core2.ResourceKeys.ajci();
			// ToStringCall converts any native value with ZmUtil.toString and returns it as a
			// script string.
			DefineFunctionProperty(toStringName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToStringCall), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aipx(),
				Note = global::Core2.ResourceKeys.bzau(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akni(),
						Type = global::Core2.ResourceKeys.ajaf(),
						Note = global::Core2.ResourceKeys.bzav()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.byzf()
			}, PropertyAttributes.DontEnum);
			string billCodeName = global::Core2.ResourceKeys.blpe();
			// FormatBillCode takes four arguments in a fixed order: a string, a wrapped model, a
			// data-access object and a hash object; the delegate casts each position to its own
			// type.
			DefineFunctionProperty(billCodeName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FormatBillCode), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aipx(),
				Note = global::Core2.ResourceKeys.bzaw(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aknj(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzax()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.bzay(),
						Type = global::Core2.ResourceKeys.auzq(),
						Note = global::Core2.ResourceKeys.bzaz()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aqha(),
						Type = global::Core2.ResourceKeys.aslr(),
						Note = global::Core2.ResourceKeys.bzba()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.akqj(),
						Type = global::Core2.ResourceKeys.ajbc(),
						Note = global::Core2.ResourceKeys.bzbb()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbc()
			}, PropertyAttributes.DontEnum);
			string parseUrlName = global::Core2.ResourceKeys.bzbd();
			// ParseUrlCall turns one string into a hash wrapped for scripts.
			DefineFunctionProperty(parseUrlName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ParseUrlCall), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajbc(),
				Note = global::Core2.ResourceKeys.bzbe(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.ajxu(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bwwa()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbf()
			}, PropertyAttributes.DontEnum);
			string rootParamByKeyName = global::Core2.ResourceKeys.bnko();
			// The three system-parameter lookups all take the data-access object as their first
			// argument and return a wrapped hash.
			DefineFunctionProperty(rootParamByKeyName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectRootParamByKey), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajbc(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.bzbg(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aqha(),
						Type = global::Core2.ResourceKeys.aslr(),
						Note = global::Core2.ResourceKeys.bzba()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aknj(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzbh()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbi()
			}, PropertyAttributes.DontEnum);
			string rootParamByGroupName = global::Core2.ResourceKeys.bzbj();
			DefineFunctionProperty(rootParamByGroupName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectRootParamByGroup), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajbc(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.bzbk(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aqha(),
						Type = global::Core2.ResourceKeys.aslr(),
						Note = global::Core2.ResourceKeys.bzba()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aiig(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bluu()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbi()
			}, PropertyAttributes.DontEnum);
			string sysParamName = global::Core2.ResourceKeys.bzbl();
			// SelectSysParam reads five arguments by position: the data-access object, three
			// strings and a condition list.
			DefineFunctionProperty(sysParamName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectSysParam), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajbc(),
				TypePackage = global::Core2.ResourceKeys.ajcs(),
				Note = global::Core2.ResourceKeys.bzbm(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aqha(),
						Type = global::Core2.ResourceKeys.aslr(),
						Note = global::Core2.ResourceKeys.bzba()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.anga(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzbn()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aknj(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bzbh()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.aiig(),
						Type = global::Core2.ResourceKeys.aipx(),
						Note = global::Core2.ResourceKeys.bluu()
					},
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.blpr(),
						Type = global::Core2.ResourceKeys.bank(),
						TypePackage = global::Core2.ResourceKeys.ajcs(),
						Note = global::Core2.ResourceKeys.bzaz()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbi()
			}, PropertyAttributes.DontEnum);
			string errorTypeName = global::Core2.ResourceKeys.bzbo();
			// GetErrorTypeName takes an error instance and returns its name as a string, with one
			// name mapped to another.
			DefineFunctionProperty(errorTypeName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetErrorTypeName), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.aipx(),
				Note = global::Core2.ResourceKeys.bzbp(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.ahqt(),
						Type = global::Core2.ResourceKeys.bcvd(),
						Note = global::Core2.ResourceKeys.bzbq()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbr()
			}, PropertyAttributes.DontEnum);
			string callWithIntName = global::Core2.ResourceKeys.bzbs();
			// CallWithInt takes an int and a function; see the delegate for the order of
			// conversion and call.
			DefineFunctionProperty(callWithIntName, c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CallWithInt), new MemberNote()
			{
				Type = global::Core2.ResourceKeys.ajad(),
				Note = global::Core2.ResourceKeys.bhyu(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = global::Core2.ResourceKeys.ahqt(),
						Type = global::Core2.ResourceKeys.bcvd(),
						Note = global::Core2.ResourceKeys.bzbq()
					}
				},
				ReturnNote = global::Core2.ResourceKeys.bzbr()
			}, PropertyAttributes.DontEnum);
		}

		/// <summary>
		/// Expects at least one argument; the first is converted to a string, parsed by
		/// ZmUtil.ParseUrl into a ZmHash, and wrapped as a script hash through HashScriptClass.
		/// </summary>
		private JsInstance ParseUrlCall(JsDictionaryObject target, JsInstance[] args)
		{
			ZmHash zh = ZmUtil.ParseUrl(args[0].ToStringValue());
			return HashScriptClass.WrapHash(Global, zh);
		}

		/// <summary>
		/// The first argument's native value goes to ZmUtil.toString, so the conversion rules for
		/// each type are ZmUtil's, not the script engine's own ToStringValue.
		/// </summary>
		private JsInstance ToStringCall(JsDictionaryObject target, JsInstance[] args)
		{
			string val = ZmUtil.toString(args[0].NativeValue());
			return Global.StringClass.CreateString(val);
		}

		/// <summary>
		/// Virtual, so a subclass can replace how the bill code is built. args[1] is unwrapped
		/// through ModelScriptConstructor.Unwrap, args[2] must be a ScriptDataAccess and args[3] a
		/// HashObject; the as-casts give null for any other type, and the member calls on them then
		/// throw NullReferenceException.
		/// </summary>
		internal virtual JsInstance FormatBillCode(JsDictionaryObject target, JsInstance[] args)
		{
			string p = args[0].ToStringValue();
			ModelScriptObject d = ModelScriptConstructor.Unwrap(args[1]); 
			ScriptDataAccess f = args[2] as ScriptDataAccess;
			HashObject rule = args[3] as HashObject;
			return Global.StringClass.CreateString(ZmUtil.genBillCode(p, d.Model(), f.GetProvider(), rule.GetHash()));
		}

		/// <summary>
		/// The first argument is read with AsLong, turned into a DateTime by
		/// ZmUtil.toDateTimeByUnix and wrapped as a script Date.
		/// </summary>
		private JsInstance DateFromUnix(JsDictionaryObject target, JsInstance[] args)
		{
			DateTime d = ZmUtil.toDateTimeByUnix(args[0].AsLong());
			return Global.DateClass.WrapValue(d);
		}

		/// <summary>
		/// Ignores its arguments; the timestamp comes from ZmUtil.getNowUnixTimeStamp and is
		/// wrapped as a script long.
		/// </summary>
		private JsInstance NowUnixTime(JsDictionaryObject target, JsInstance[] args)
		{
			return Global.LongClass.CreateInstance(ZmUtil.getNowUnixTimeStamp());
		}

		/// <summary>
		/// The first argument must be a JsDate whose native value is a DateTime; the cast to
		/// DateTime unboxes that value before ZmUtil.toUnixTimeByDateTime turns it into a long.
		/// </summary>
		private JsInstance UnixTimeFromDate(JsDictionaryObject target, JsInstance[] args)
		{
			JsDate d = args[0] as JsDate;
			return Global.LongClass.CreateInstance(ZmUtil.toUnixTimeByDateTime((DateTime)d.NativeValue()));
		}

		/// <summary>
		/// The first two arguments become strings; the third must be a StringListObject, whose
		/// StringList() is passed along with them, and the int from ZmUtil.execProcess is wrapped
		/// as a script int.
		/// </summary>
		private JsInstance ExecProcess(JsDictionaryObject target, JsInstance[] args)
		{
			string command = args[0].ToStringValue();
			string parameters = args[1].ToStringValue();
			StringListObject list = args[2] as StringListObject;
			return Global.IntClass.CreateInstance(ZmUtil.execProcess(command, parameters, list.StringList()));
		}

		/// <summary>
		/// With no argument, null is passed to ZmUtil.toNullableInt; otherwise only the first
		/// argument's native value is used and any further arguments are ignored.
		/// </summary>
		private JsInstance ToNullableIntValue(JsDictionaryObject target, JsInstance[] args)
		{
			object arg = null;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return NullableIntConstructor.Create(Global, ZmUtil.toNullableInt(arg));
		}

		private JsInstance ToIntValue(JsDictionaryObject target, JsInstance[] args)
		{
			// The default is a boxed decimal zero, not null and not an int, so ToIntValue() hands
			// ZmUtil.toInt the same input as ToIntValue(0m) would.
			object arg = (decimal)0;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return Global.IntClass.CreateInstance(ZmUtil.toInt(arg));
		}

		private JsInstance ToNullableLongValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Same pattern as ToNullableIntValue: null when called with no arguments, otherwise
			// the first native value.
			object arg = null;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return NullableLongConstructor.Create(Global, ZmUtil.toNullableLong(arg));
		}

		private JsInstance ToLongValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Boxed decimal zero again stands in for the missing argument, so the long result for
			// an empty call comes from ZmUtil.toLong(0m).
			object arg = (decimal)0;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return Global.LongClass.CreateInstance(ZmUtil.toLong(arg));
		}

		private JsInstance ToNullableDoubleValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Null default for the nullable double form, as in the other nullable converters.
			object arg = null;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return NullableDoubleConstructor.Create(Global, ZmUtil.toNullableDouble(arg));
		}

		private JsInstance ToDoubleValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Decimal zero default for the plain double form, as in the other plain converters.
			object arg = (decimal)0;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return Global.DoubleClass.CreateInstance(ZmUtil.toDouble(arg));
		}

		/// <summary>
		/// args[0] is read without a length check, so a call with no arguments throws
		/// IndexOutOfRangeException.
		/// </summary>
		private JsInstance FormatNumber(JsDictionaryObject target, JsInstance[] args)
		{
			// The native value may be of any type; ZmUtil.numberFormat decides how to render it.
			object val = args[0].NativeValue();
			// -1 is passed when no precision is given, so FormatNumber(x) calls numberFormat(x,
			// -1) while FormatNumber(x, 2) calls numberFormat(x, 2); arguments past the second are
			// ignored.
			int precision = -1;
			if (args.Length > 1)
			{
				precision = args[1].ToInt32();
			}
			return Global.StringClass.CreateString(ZmUtil.numberFormat(val, precision));
		}

		private JsInstance ToNullableFloatValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Null default for the nullable float form, as in the other nullable converters.
			object arg = null;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return NullableFloatConstructor.Create(Global, ZmUtil.toNullableFloat(arg));
		}

		private JsInstance ToFloatValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Decimal zero default for the plain float form, as in the other plain converters.
			object arg = (decimal)0;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return Global.FloatClass.CreateInstance(ZmUtil.toFloat(arg));
		}

		private JsInstance ToNullableDecimalValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Null default, with the result wrapped through
			// JsNullableDecimalConstructor.CreateNullableDecimal.
			object arg = null;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return JsNullableDecimalConstructor.CreateNullableDecimal(Global, ZmUtil.toNullableDecimal(arg));
		}

		private JsInstance ToDecimalValue(JsDictionaryObject target, JsInstance[] args)
		{
			// Decimal zero default, with the result wrapped through Global.DecimalClass.
			object arg = (decimal)0;
			if (args.Length != 0)
			{
				arg = args[0].NativeValue();
			}
			return Global.DecimalClass.CreateInstance(ZmUtil.toDecimal(arg));
		}

        /// <summary>
        /// Picks the comparison from the script types of both arguments, testing in order: both
        /// strings, both decimal or nullable decimal, both long or nullable long, and otherwise
        /// converts both sides to decimal. Example: a JsString "10" compared with a non-string
        /// number matches none of the typed pairs, so the last branch compares
        /// Convert.ToDecimal("10") = 10 with the other value.
        /// </summary>
        private JsInstance CompareValues(JsDictionaryObject target, JsInstance[] args)
		{
			object left = args[0].NativeValue();
			object right = args[1].NativeValue();
			int result = 0;
			if (args[0] as JsString != null && args[1] as JsString != null) 
			{
				// The left side is cast directly to string, while the right side goes through
				// Convert.ToString even though both are JsString here.
				result = ZmUtil.compareTo((string)left, Convert.ToString(right));
			}
			else if ((args[0] as JsNullableDecimalLiteral != null || args[0] as JsDecimalLiteral != null)
					&& (args[1] as JsNullableDecimalLiteral != null || args[1] as JsDecimalLiteral != null)) 
			{
				// The left side is unboxed to decimal?, so a null left stays null. The right side
				// goes through Convert.ToDecimal, which turns a null object into 0, so a null
				// right side is compared as 0.
				result = ZmUtil.compareTo((decimal?)left, Convert.ToDecimal(right));
			}
			else if ((args[0] as JsValueLiteral<long?> != null || args[0] as JsValueLiteral<long> != null) 
					&& (args[1] as JsValueLiteral<long?> != null || args[1] as JsValueLiteral<long> != null))
			{
				// Same shape as the decimal branch: a null left stays null, and a null right side
				// becomes 0 through Convert.ToInt64.
				result = ZmUtil.compareTo((long?)left, Convert.ToInt64(right));
			}
			else 
			{
				// Fallback for mixed or other types; Convert.ToDecimal throws InvalidCastException
				// for values that are not convertible and FormatException for strings that are not
				// numbers.
				result = ZmUtil.compareTo(Convert.ToDecimal(left), Convert.ToDecimal(right));
			}
			return Global.IntClass.CreateInstance(result);
		}

		private JsInstance FormatFieldDate(JsDictionaryObject target, JsInstance[] args)
		{
			string x = ZmUtil.FieldDateToString(args[0].NativeValue());
			return Global.StringClass.CreateString(x);
		}

		private JsInstance IsPresent(JsDictionaryObject target, JsInstance[] args)
		{
			// Wraps HasValue's result as a script boolean.
			return Global.BooleanClass.CreateBoolean(HasValue(target, args));
		}

		/// <summary>
		/// Decides presence by the kind of script value, checking the most specific kinds first:
		/// placeholder, then class object, then native value, then container contents.
		/// </summary>
		private bool HasValue(JsDictionaryObject target, JsInstance[] args)
		{
			// No arguments, or a null reference in the first slot, counts as absent; only the
			// first argument is ever looked at.
			bool result = args.Length != 0 && args[0] != null;
			if (result)
			{
				JsInstance jsObject = args[0];
				// A placeholder object always counts as absent, whatever it holds.
				if (jsObject as JsPlaceholderObject != null) 
				{
					result = false;
				}
				else if (jsObject as ClassObject != null)
				{
					// For a class object, presence is its isInitialized flag, not whether it has a
					// native value.
					ClassObject classObject = jsObject as ClassObject;
					result = classObject.isInitialized;
				}
				else
				{
					// Any other value is present when its native value is not null. If it is null,
					// a hash, hash list or list still counts as present when its underlying hash
					// or item list exists; for example, a HashObject with a null native value but
					// a non-null GetHash() counts as present.
					result = jsObject.NativeValue() != null;
					if (!result)
					{
						if (jsObject as HashObject != null)
						{
                            result = ((HashObject)jsObject).GetHash() != null;
						}
						else if (jsObject as HashListObject != null)
						{
                            result = ((HashListObject)jsObject).HashList() != null;
						}
                        else if (jsObject as ListInstance != null)
						{
                            result = ((ListInstance)jsObject).Items != null;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The exact negation of HasValue, so IsAbsent() with no arguments returns true.
		/// </summary>
		private JsInstance IsAbsent(JsDictionaryObject target, JsInstance[] args)
		{
			return Global.BooleanClass.CreateBoolean(!HasValue(target, args));
		}

        /// <summary>
        /// Builds an empty list backed by a new ZmModelList&lt;object&gt; and records the call's
        /// MemType array on it with SetMemTypes, so the element types come from the call and not
        /// from the arguments, which are ignored.
        /// </summary>
        private JsInstance CreateModelList(JsDictionaryObject target, JsInstance[] args, MemType[] types)
		{
            ListInstance l = ModelListConstructor.CreateListInstance(Global, new QuanoTec.Sys.Formula.ZmModelList<object>());
            l.SetMemTypes(types);
            return l;
		}

        /// <summary>
        /// Builds an instance of the type named by the first MemType by running a NewExpression
        /// over a ClassIdentifier through the global's ExecutionVisitor and returning the visitor's
        /// Result. The arguments are ignored, and Global.Visitor must be an ExecutionVisitor or the
        /// as-cast gives null.
        /// </summary>
        private JsInstance NewInstance(JsDictionaryObject target, JsInstance[] args, MemType[] types)
		{
			string type = types[0].TypeName;
			ExecutionVisitor v = Global.Visitor as ExecutionVisitor;
			v.Visit(new NewExpression(new ClassIdentifier(type)));
			return v.Result;
		}

		/// <summary>
		/// Returns the first argument's native value only when that value is itself a JsInstance;
		/// for any other native value the as-cast yields null.
		/// </summary>
		private JsInstance ValueOf(JsDictionaryObject target, JsInstance[] args, MemType[] types)
		{
			return args[0].NativeValue() as JsInstance;
		}

		/// <summary>
		/// Calls GetPrototype for its effect and drops the result; the IGlobal argument is not
		/// used.
		/// </summary>
		internal override void Initialize(DallaRen.Native.IGlobal c)
		{
			GetPrototype();
		}

        /// <summary>
        /// Every root object is built on this constructor's prototype, so all of them see the
        /// functions defined on it.
        /// </summary>
        internal ZmUtilObject CreateRootObject()
		{
            return new ZmUtilObject(GetPrototype());
		}

		/// <summary>
		/// Script construction ignores the arguments, the types and the visitor, and returns a
		/// fresh root object with no ZmUtil set.
		/// </summary>
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] c, DallaRen.Expressions.MemType[] e, DallaRen.Expressions.IZmScriptVisitor i)
		{
			return CreateRootObject();
		}

        /// <summary>
        /// The constructor is looked up by ClassName, so it must already be registered in this global
        /// under that name. Otherwise the as-cast yields null and the call fails.
        /// </summary>
        internal static ZmUtilObject CreateInstance(DallaRen.Native.IGlobal c, ZmUtil e)
		{
			ZmUtilObject x = (c.GetInstance(ClassName) as UtilityConstructor).CreateRootObject(); 
			// A root object from CreateRootObject has no ZmUtil until this call ties e to it.
			x.SetZmUtil(e);
			return x;
		}

		/// <summary>
		/// Only the two NewInstance names are rewritten; for them, the emitted arguments are
		/// replaced by one string built from the type name and shaped for the target language.
		/// </summary>
		internal override void EmitConstructorCall(DallaRen.Native.JsFunction c, DallaRen.OutBaseVisitor e, DallaRen.Native.JsInstance[] i, DallaRen.Expressions.MemType[] l)
		{
			string funcName = c.GetFunctionName();
			if (funcName == global::Core2.ResourceKeys.byye() || funcName == global::Core2.ResourceKeys.byyf())
			{
				// The type name comes from the first MemType; the script's own arguments are not
				// used.
				string value = l[0].TypeName;
				if (e.OutLanguage == LanguageType.WinCSharp) 
				{
					// Only the full-name variant gets the extra prefix, and only for C# output.
					if (c.GetFunctionName() == Core2.ResourceKeys.byyf())
					{
						value = Core2.ResourceKeys.anvf() + value;
					}
					// For C# output, both variants are wrapped with a fixed prefix and suffix
					// around the type name.
					value = Core2.ResourceKeys.bogk() + value + Core2.ResourceKeys.aixb(); 
				}
				else if (e.OutLanguage == LanguageType.WinPHP)
				{
					// PHP and Java output append their own suffix; any other output language keeps
					// the bare type name.
					value = value + Core2.ResourceKeys.bzbt();
				}
				else if (e.OutLanguage == LanguageType.WinJava)
				{
					value = value + Core2.ResourceKeys.ajlr();
				}
				// Wrapping the built string in a StringObject gives the base emitter one string
				// argument in place of the original arguments.
				StringObject str = new StringObject();
				str.AssignValue(value);
				i = new JsInstance[] { str }; 

                // The full-name variant is emitted as a call to the short-name function. A
                // separate function is created, passed to c.CopyValueTo and given the short name, so c
                // keeps its own name.
                if (c.GetFunctionName() != global::Core2.ResourceKeys.byye())
				{
					var func = new DallaRen.Native.JsFunction(JsPlaceholderObject.Shared);

                    c.CopyValueTo(func, false);
					func.SetFunctionName(global::Core2.ResourceKeys.byye());
					base.EmitConstructorCall(func, e, i, l);
				}
				else
				{
					// The short-name variant is emitted with the original function object
					// unchanged.
					base.EmitConstructorCall(c, e, i, l);
				}
			}
			else 
			{
				// Every other function on this constructor is emitted by the base class without
				// changes.
				base.EmitConstructorCall(c, e, i, l);
			}
		}

        private JsInstance SelectRootParamByKey(JsDictionaryObject target, JsInstance[] args)
        {
            // args[0] must be a ScriptDataAccess, whose provider is passed on; args[1] becomes the
            // key string, and the hash ZmUtil returns is wrapped for scripts.
            ScriptDataAccess m = args[0] as ScriptDataAccess;
            string key = args[1].ToStringValue();
            return HashScriptClass.WrapHash(Global, ZmUtil.selectRootSysParamByKey(m.GetProvider(), key));
        }

        private JsInstance SelectRootParamByGroup(JsDictionaryObject target, JsInstance[] args)
        {
            // Same shape as SelectRootParamByKey, with a group code in place of the key.
            ScriptDataAccess m = args[0] as ScriptDataAccess;
            string groupCode = args[1].ToStringValue();
            return HashScriptClass.WrapHash(Global, ZmUtil.selectRootSysParamByGroup(m.GetProvider(), groupCode));
        }

        private JsInstance SelectSysParam(JsDictionaryObject target, JsInstance[] args)
        {
            // Reads five arguments by position; the first must be a ScriptDataAccess and the fifth
            // a ConditionListObject, whose ConditionList is passed to ZmUtil.selectSysParam with
            // the three strings.
            ScriptDataAccess m = args[0] as ScriptDataAccess;
            string projCode = args[1].ToStringValue();
            string groupCode = args[2].ToStringValue();
            string paramKey = args[3].ToStringValue();
            ConditionListObject cx = args[4] as ConditionListObject;
            return HashScriptClass.WrapHash(Global, ZmUtil.selectSysParam(m.GetProvider(), projCode, groupCode, paramKey, cx.ConditionList));
        }

        private JsInstance GetErrorTypeName(JsDictionaryObject target, JsInstance[] args)
        {
            // The first argument must be an ErrorInstance; its name is compared with one resource
            // key, the same key the MemberNote uses as this parameter's type.
            string arg = (args[0] as ErrorInstance).GetErrorName();
            if (arg == Core2.ResourceKeys.bcvd())
            {
                // That one name is replaced by a different string; every other name is returned
                // unchanged.
                return Global.StringClass.CreateString(Core2.ResourceKeys.bwbr());
            }
            else
            {
                return Global.StringClass.CreateString(arg);
            }
        }

        private JsInstance CallWithInt(JsDictionaryObject target, JsInstance[] args)
        {
            // The int is taken before the callback runs, so the value returned is this conversion
            // of args[0], not anything the callback returns or changes.
            int val = args[0].ToInt32();
            // The callback in args[1] receives the original first argument, not the converted int.
            Call(args[1] as JsFunction, new JsInstance[] { args[0] });
            return Global.IntClass.CreateInstance(val);
        }
	}
}
