/*
 * Exposes a script-side array type to the DallaRen script engine: the constructor builds JsArray
 * instances, and its prototype carries many named native functions that scripts call on those
 * arrays. Most prototype functions are thin C# handlers that pass the call to CallScriptFunction.
 * That method looks up a script function, usually of the same name, on the array's class object
 * and runs it with the caller's arguments. A few handlers return the constructor itself, and a
 * handful call LoadGenData directly and wrap the result. Construct stores a visitor and MemTypes
 * on each array, and InstantiateElement and the script dispatch read them back later.
 */
namespace App.Scripting;

using System;
using System.Collections.Generic;
using App.Caching;
using App.Wrappers;
using Core2;
using DataAccess2;
using QuanoTec.Sys.Core;

/// <summary>
/// Acts as the script constructor for the array type and, through the two IClassConstructor
/// interfaces, as the object other layers ask for the log scope and the data-provider holder. The
/// static CreateArray finds the instance registered on a global under ConstructorName.
/// </summary>
internal class AppGlobalConstructor : DallaRen.Native.JsConstructor, App.Localization.IClassConstructor, DataAccess2.IClassConstructor
{
    /// <summary>
    /// Used as the class note's name and type, and by the static CreateArray as the lookup key for
    /// IGlobal.GetInstance. The constructor reads ResourceKeys.auzv() again rather than this field,
    /// so a change here must be mirrored there to keep the function name and the lookup key in
    /// step.
    /// </summary>
    internal static string ConstructorName = ResourceKeys.auzv();

    /// <summary>
    /// Log prototype created in the constructor with a reference back to this constructor.
    /// Initialize registers it on the prototype before any array function is defined.
    /// </summary>
    private App.Localization.AppLogPrototype scope;

    /// <summary>
    /// Builds the descriptive note for the script class, with ConstructorName as both its name and
    /// its type. A new note object is built on each call, so a caller may change the returned note
    /// without affecting later calls.
    /// </summary>
    internal override DallaRen.Native.ClassNote GetClassNote()
    {
        DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote { Name = ConstructorName, Type = ConstructorName };
        note.SetTypePackageFramework();
        note.Note = ResourceKeys.bzgh();
        return note;
    }

    /// <summary>
    /// DataAccess2 entry point: resolves the receiver to its JsArray through ResolveArray and
    /// returns that array as the provider holder, so the array itself is the holder. ResolveArray's
    /// precondition applies here, and the result is null when a class object's fallback is not an
    /// array.
    /// </summary>
    public DataAccess2.IDbProviderHolder GetHolder(DallaRen.Native.JsDictionaryObject c)
    {
        return ResolveArray(c);
    }

    /// <summary>
    /// Returns the scope set in the constructor or by SetScope. Initialize reads the scope through
    /// this method, not the field.
    /// </summary>
    internal App.Localization.AppLogPrototype GetScope2()
    {
        return scope;
    }

    /// <summary>
    /// Replaces the log scope. Initialize registers whatever scope is current when it runs, so a
    /// replacement made after Initialize does not reach the prototype.
    /// </summary>
    internal void SetScope(App.Localization.AppLogPrototype c)
    {
        scope = c;
    }

    /// <summary>
    /// The base constructor receives the global first. The function name and the prototype property
    /// are then set up, and the log scope is created only after that, so the scope is built against
    /// a constructor whose prototype already exists.
    /// </summary>
    internal AppGlobalConstructor(DallaRen.Native.IGlobal c) : base(c)
    {
        // Same key as ConstructorName, read afresh from ResourceKeys.
        SetFunctionName(ResourceKeys.auzv());
        // Creates the prototype through the global's Object class with this as its constructor.
        // The property is read-only, hidden from enumeration and undeletable, so scripts cannot
        // replace the prototype that Initialize fills and CreateArray hands to new arrays.
        DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        // The scope is given this constructor, so it is created here, after the base constructor
        // has run. It is assigned through SetScope rather than the field.
        this.SetScope(new App.Localization.AppLogPrototype(this));
    }

    /// <summary>
    /// Fills the prototype with the native functions scripts can call on an array. Each entry binds
    /// a name from ResourceKeys to a handler and uses DontEnum, so the functions do not show when
    /// scripts enumerate an array's properties. Most entries carry a MemberNote giving the return
    /// type, parameters and return text for documentation; the notes take no part in dispatch.
    /// Several names share one handler, and a shared handler forwards to one fixed script function,
    /// whichever name it was reached through.
    /// </summary>
    internal override void Initialize(DallaRen.Native.IGlobal c)
    {
        // The prototype defined in the constructor. Arrays built by CreateArray receive this same
        // prototype, so every function added below is available on them.
        var i = GetPrototype();
        // Registration of the log scope against the global and the prototype runs before any array
        // function is added.
        GetScope2().Register(c, i);
        // The only entry without a MemberNote, so no documentation is attached. Its handler
        // creates one element of the array's first MemType.
        i.DefineNamedProperty(ResourceKeys.bykl(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InstantiateElement), DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript23 runs the script function named ResourceKeys.bykm(), matching the name
        // registered here.
        i.DefineNamedProperty(ResourceKeys.bykm(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript23), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajss(),
            Note = ResourceKeys.byko(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() }
            },
            ReturnNote = ResourceKeys.bkxa()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Registered under another name but routed through CallScript22, which calls CallScript23.
        // This name and the previous one therefore both run the script function named
        // ResourceKeys.bykm().
        i.DefineNamedProperty(ResourceKeys.awus(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript22), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajss(),
            Note = ResourceKeys.byko(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() }
            },
            ReturnNote = ResourceKeys.bkxa()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Same documented shape as the two entries above, but CallScript21 runs the script
        // function named ResourceKeys.bkxg().
        i.DefineNamedProperty(ResourceKeys.bkxg(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript21), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajss(),
            Note = ResourceKeys.bykp(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() }
            },
            ReturnNote = ResourceKeys.bkxa()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // First of a group whose notes share one return type. CallScript17 runs the script
        // function named ResourceKeys.aiij().
        i.DefineNamedProperty(ResourceKeys.aiij(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript17), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bykq(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript19 runs ResourceKeys.aiji(). It is registered again further down under a
        // second name with an extra documented parameter.
        i.DefineNamedProperty(ResourceKeys.aiji(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript19), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bykr(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Second name for CallScript17. The note lists one more parameter, but the handler is the
        // same, so a call through this name still runs the script function named
        // ResourceKeys.aiij() and passes every script argument on unchanged.
        i.DefineNamedProperty(ResourceKeys.bkym(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript17), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bykq(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Second name for CallScript19 with an extra documented parameter. Calls still reach the
        // script function named ResourceKeys.aiji().
        i.DefineNamedProperty(ResourceKeys.bkxq(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript19), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bykr(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Three documented parameters. CallScript18 forwards the arguments as given, so their
        // count and order are not checked here; they go straight to the script function
        // ResourceKeys.bles().
        i.DefineNamedProperty(ResourceKeys.bles(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript18), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.byks(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bykt(), Type = ResourceKeys.aqhd(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byku() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Registered under ResourceKeys.bkyu(), but CallScript20 runs the script function named
        // ResourceKeys.bykx(). That is the same function reached through the later entry
        // registered under that name.
        i.DefineNamedProperty(ResourceKeys.bkyu(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript20), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bykv(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // ReturnSelf2 runs no script. It returns this constructor object whatever receiver and
        // arguments the script passes, even though a parameter is documented.
        i.DefineNamedProperty(ResourceKeys.bykw(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ReturnSelf2), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.byip(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // The entry whose name matches the script function CallScript20 runs. It documents only
        // one parameter, against two for the earlier entry that shares the handler.
        i.DefineNamedProperty(ResourceKeys.bykx(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript20), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.byir(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript15 runs ResourceKeys.aqfp(). The three documented parameters are passed
        // through in the order the script gives them.
        i.DefineNamedProperty(ResourceKeys.aqfp(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript15), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.blrd(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byky(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.amnd() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bepk(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkpp(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bylb() }
            },
            ReturnNote = ResourceKeys.bykz()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Five documented parameters, the first typed as the previous entry's return type.
        // CallScript16 forwards them unchanged to ResourceKeys.bkyx().
        i.DefineNamedProperty(ResourceKeys.bkyx(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript16), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byla(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bbnl(), Type = ResourceKeys.blrd(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bykz() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.amnd() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bepk(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkpp(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bylb() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzc(), Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bylc() }
            },
            ReturnNote = ResourceKeys.ahpr()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript12 runs ResourceKeys.bkxt(). This entry and the next two share a documented
        // return type and the same first two parameters.
        i.DefineNamedProperty(ResourceKeys.bkxt(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript12), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byiu(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() }
            },
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript13 runs ResourceKeys.byle(). The next entry reaches the same script function
        // through a different handler.
        i.DefineNamedProperty(ResourceKeys.byle(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript13), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bylf(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxj(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bzgi() }
            },
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Documents five parameters, but CallScript11 only forwards to CallScript13. This name
        // therefore runs the script function named ResourceKeys.byle() with the full argument
        // list.
        i.DefineNamedProperty(ResourceKeys.bkxm(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript11), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byiu(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxj(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuu(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bkzn() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuw(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bkzo() }
            },
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Documented with an empty parameter list. Any arguments a script passes still reach the
        // script function named ResourceKeys.bpxd(), because nothing here trims them.
        i.DefineNamedProperty(ResourceKeys.bpxd(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript14), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byiy(),
            Parameters = new List<DallaRen.Native.ParameterNote>(),
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // This entry and the next set no ReturnNote. CallScript10 runs ResourceKeys.bylg().
        i.DefineNamedProperty(ResourceKeys.bylg(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript10), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.byja(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.byjb(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byjc() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.byjd(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            }
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript06 runs ResourceKeys.bkxx() and forwards all five documented arguments.
        i.DefineNamedProperty(ResourceKeys.bkxx(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript06), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.bylh(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.byjb(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byjc() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.byjd(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.byli(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bylj() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bylk(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byll() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxw(), Type = ResourceKeys.byit(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bylm() }
            }
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // First of three names bound to ReturnSelf. Each returns this constructor and ignores its
        // arguments, although the notes document parameters.
        i.DefineNamedProperty(ResourceKeys.bkws(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ReturnSelf), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.bkwx(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwt(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuu(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bkwv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuw(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bkww() }
            },
            ReturnNote = ResourceKeys.ahpr()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Second ReturnSelf name. Its documented argument is never read.
        i.DefineNamedProperty(ResourceKeys.bkwy(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ReturnSelf), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.bkxb(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajua(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() }
            },
            ReturnNote = ResourceKeys.ahpr()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Third ReturnSelf name, with the same behavior as the two above.
        i.DefineNamedProperty(ResourceKeys.bkwz(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ReturnSelf), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.bkxi(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajua(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() }
            },
            ReturnNote = ResourceKeys.ahpr()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript07, CallScript09 and CallScript08 below each run the script function of the
        // name they are registered under. The handler numbers do not follow the order of the
        // entries, so match by key, not by number.
        i.DefineNamedProperty(ResourceKeys.bkyb(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript07), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.byln(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript09 runs ResourceKeys.bkyc(), the name registered here.
        i.DefineNamedProperty(ResourceKeys.bkyc(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript09), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bylo(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript08 runs ResourceKeys.bkyd(), the name registered here.
        i.DefineNamedProperty(ResourceKeys.bkyd(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript08), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bylp(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // This entry and the next both use CallScript05, which always runs ResourceKeys.bylq(). A
        // call to ResourceKeys.bkyt() therefore reaches that same script function.
        i.DefineNamedProperty(ResourceKeys.bylq(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript05), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byji(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() }
            }
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        i.DefineNamedProperty(ResourceKeys.bkyt(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript05), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byji(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() }
            }
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript03 runs ResourceKeys.bylr().
        i.DefineNamedProperty(ResourceKeys.bylr(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript03), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahwb(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byls(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() }
            },
            ReturnNote = ResourceKeys.bylu()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // This entry and the next share CallScript04, which runs ResourceKeys.bylv(). The second
        // name documents an extra parameter that is passed through like the first.
        i.DefineNamedProperty(ResourceKeys.bylv(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript04), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bylw(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() }
            },
            ReturnNote = ResourceKeys.bylx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        i.DefineNamedProperty(ResourceKeys.byly(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript04), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bylz(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxj(), Type = ResourceKeys.banq(), Note = ResourceKeys.byma() }
            },
            ReturnNote = ResourceKeys.bylx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript02 runs ResourceKeys.bymb().
        i.DefineNamedProperty(ResourceKeys.bymb(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript02), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byls(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.amhl(), Type = ResourceKeys.ahwb(), Note = ResourceKeys.bymc() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() }
            },
            ReturnNote = ResourceKeys.bylx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // This entry and the next share CallScript01, which runs ResourceKeys.bymd(). The extra
        // documented parameter of the next entry is forwarded like the rest.
        i.DefineNamedProperty(ResourceKeys.bymd(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript01), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byme(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akmh(), Type = ResourceKeys.ahwb(), Note = ResourceKeys.bxvb() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.auhi(), Type = ResourceKeys.ahwb(), Note = ResourceKeys.bymf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() }
            },
            ReturnNote = ResourceKeys.bylx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        i.DefineNamedProperty(ResourceKeys.bymg(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript01), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bymh(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akmh(), Type = ResourceKeys.ahwb(), Note = ResourceKeys.bxvb() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.auhi(), Type = ResourceKeys.ahwb(), Note = ResourceKeys.bymf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkor(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxj(), Type = ResourceKeys.banq(), Note = ResourceKeys.byma() }
            },
            ReturnNote = ResourceKeys.bylx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // GetStringValue runs the script function ResourceKeys.bymi() exactly like the numbered
        // handlers. It does no string conversion itself.
        i.DefineNamedProperty(ResourceKeys.bymi(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetStringValue), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahwb(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bzgj(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.bank(), Note = ResourceKeys.bylt() }
            },
            ReturnNote = ResourceKeys.bylu()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // From here the handlers call LoadGenData directly instead of a script function and wrap
        // the result for the current Global. The receiver array is ignored.
        i.DefineNamedProperty(ResourceKeys.bxlc(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetWfData), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajbc(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bkoc(),
            Parameters = new List<DallaRen.Native.ParameterNote>(),
            ReturnNote = ResourceKeys.bwmb()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // One documented name parameter. The handler reads e[0] without checking the argument
        // count.
        i.DefineNamedProperty(ResourceKeys.bxlx(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetAppBillCodeData), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajbc(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bxly(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.avbd(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxlv() }
            },
            ReturnNote = ResourceKeys.bxlz()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // No parameters. The result is wrapped as a hash, the same way as GetWfData's.
        i.DefineNamedProperty(ResourceKeys.bxld(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetPointAppData), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajbc(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bknn(),
            Parameters = new List<DallaRen.Native.ParameterNote>(),
            ReturnNote = ResourceKeys.bwmb()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // The only loader whose result is wrapped as a list rather than a hash.
        i.DefineNamedProperty(ResourceKeys.bknm(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(LoadAppPackageData), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajaw(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bxle(),
            Parameters = new List<DallaRen.Native.ParameterNote>(),
            ReturnNote = ResourceKeys.bxlf()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Lookup by name. The handler converts e[0] to a string before passing it on.
        i.DefineNamedProperty(ResourceKeys.bxlg(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetAppPackageByName), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ajbc(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bxlh(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bxli(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxlj() }
            },
            ReturnNote = ResourceKeys.bxlk()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Returns a script boolean built from LoadGenData.HasAppPackage for the name in e[0].
        i.DefineNamedProperty(ResourceKeys.bxll(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(HasAppPackage), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bxlm(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bxli(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxlj() }
            },
            ReturnNote = ResourceKeys.bxln()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript24 to CallScript32 are private pass-throughs. Each runs the script function of
        // the same name it is registered under here.
        i.DefineNamedProperty(ResourceKeys.bkyj(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript24), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bkyk(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkwg() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript25 runs ResourceKeys.bkxn().
        i.DefineNamedProperty(ResourceKeys.bkxn(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript25), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bymj(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.ajss(), Note = ResourceKeys.bkxa() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkwg() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript26 runs ResourceKeys.bkyp().
        i.DefineNamedProperty(ResourceKeys.bkyp(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript26), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bymk(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.ajwg(), Type = ResourceKeys.awut(), Note = ResourceKeys.aljg() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkwg() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript27 runs ResourceKeys.bkzl().
        i.DefineNamedProperty(ResourceKeys.bkzl(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript27), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.byml(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkwg() }
            },
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript28 runs ResourceKeys.bymm() and forwards all five documented arguments.
        i.DefineNamedProperty(ResourceKeys.bymm(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript28), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.byit(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bymn(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkxj(), Type = ResourceKeys.byld(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkwg() }
            },
            ReturnNote = ResourceKeys.byiw()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // CallScript29, CallScript30 and CallScript31 each run the script function named by their
        // own entry's key.
        i.DefineNamedProperty(ResourceKeys.bkxy(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript29), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bymo(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        i.DefineNamedProperty(ResourceKeys.bkxz(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript30), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bymp(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        i.DefineNamedProperty(ResourceKeys.bkya(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript31), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.aksv(),
            Note = ResourceKeys.bymq(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.apys(), Type = ResourceKeys.byit(), Note = ResourceKeys.bkwu() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            },
            ReturnNote = ResourceKeys.bxgx()
        }, DallaRen.Native.PropertyAttributes.DontEnum);
        // Last entry, with no ReturnNote. CallScript32 runs ResourceKeys.bkys().
        i.DefineNamedProperty(ResourceKeys.bkys(), c.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CallScript32), new DallaRen.Native.MemberNote
        {
            Type = ResourceKeys.ahxr(),
            TypePackage = ResourceKeys.ajcs(),
            Note = ResourceKeys.bymr(),
            Parameters = new List<DallaRen.Native.ParameterNote> {
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkzg(), Type = ResourceKeys.aipx(), Note = ResourceKeys.avje() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.awut(), Note = ResourceKeys.byiv() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.bkwd(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkwf() },
                new DallaRen.Native.ParameterNote { Name = ResourceKeys.awuc(), Type = ResourceKeys.aqon(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bnjp() }
            }
        }, DallaRen.Native.PropertyAttributes.DontEnum);
    }

    /// <summary>
    /// Forwards the receiver and arguments to CallScriptFunction, like the numbered handlers.
    /// Because it is virtual, a subclass can replace the dispatch for this one name.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bymi());
    }

    /// <summary>
    /// Shared by two prototype names, and always runs ResourceKeys.bymd().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript01(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bymd());
    }

    /// <summary>
    /// Runs ResourceKeys.bymb().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript02(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bymb());
    }

    /// <summary>
    /// Runs ResourceKeys.bylr().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript03(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bylr());
    }

    /// <summary>
    /// Shared by two prototype names, and always runs ResourceKeys.bylv().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript04(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bylv());
    }

    /// <summary>
    /// Shared by two prototype names, and always runs ResourceKeys.bylq().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript05(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bylq());
    }

    /// <summary>
    /// Finds the array behind a receiver. A JsArray is used as is; otherwise the receiver is cast
    /// to ClassObject and its fallback object is tried. The receiver must be one of the two,
    /// because the cast result is used without a null check. The result is null when the fallback
    /// is not a JsArray.
    /// </summary>
    private JsArray ResolveArray(DallaRen.Native.JsDictionaryObject c)
    {
        return c as JsArray ?? (c as DallaRen.Native.ClassObject).GetFallbackObject() as JsArray;
    }

    /// <summary>
    /// Runs ResourceKeys.bkxx().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript06(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxx());
    }

    /// <summary>
    /// Returns this constructor, not the receiver c. Shared by three prototype names.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance ReturnSelf(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return this;
    }

    /// <summary>
    /// Runs ResourceKeys.bkyb().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript07(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyb());
    }

    internal virtual DallaRen.Native.JsInstance CallScript08(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyd());
    }

    internal virtual DallaRen.Native.JsInstance CallScript09(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyc());
    }

    internal virtual DallaRen.Native.JsInstance CallScript10(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bylg());
    }

    /// <summary>
    /// Does no work of its own and hands the call to CallScript13. Overriding CallScript13 in a
    /// subclass therefore also changes what this name does.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript11(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScript13(c, e);
    }

    /// <summary>
    /// Runs ResourceKeys.bkxt().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript12(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxt());
    }

    internal virtual DallaRen.Native.JsInstance CallScript13(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.byle());
    }

    /// <summary>
    /// Runs ResourceKeys.bpxd(), whatever number of arguments arrives.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript14(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bpxd());
    }

    /// <summary>
    /// Core dispatcher. Example: a script calls a prototype function on array A with arguments (x,
    /// y), and the handler passes A, [x, y] and the name key here. A is resolved to its JsArray l,
    /// and o is l's class object. The PropertyExpression for the name is visited with Result seeded
    /// to o, and the Result it leaves is read as a JsFunction. That function then runs with o as
    /// this and [x, y] as arguments. The visitor's Result after execution is what the script
    /// receives.
    /// </summary>
    private DallaRen.Native.JsInstance CallScriptFunction(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e, string i)
    {
        // Same resolution as ResolveArray, written inline: the receiver must be a JsArray or a
        // ClassObject whose fallback is one.
        JsArray l = c as JsArray ?? (c as DallaRen.Native.ClassObject).GetFallbackObject() as JsArray;
        var n = new DallaRen.Expressions.PropertyExpression(i);
        // The script function is looked up on, and run against, the class object rather than the
        // array.
        DallaRen.Native.ClassObject o = l.GetClassObject();
        // The PropertyExpression holds only a name, so the visitor's Result is set to o before the
        // visit. This overwrites whatever Result the array's visitor held, so no caller should
        // expect that value to survive the call.
        l.GetVisitor().Result = o;
        // The array's visitor must be an ExecutionVisitor, because Visit and
        // ExecuteFunctionAndReturnResult are called on the cast result.
        var q = l.GetVisitor() as DallaRen.ExecutionVisitor;
        q.Visit(n);
        // If the member found is not a JsFunction, p is null.
        var p = q.Result as DallaRen.Native.JsFunction;
        // The call's return value is not used. The result is read back from the visitor's Result
        // on the next line.
        q.ExecuteFunctionAndReturnResult(p, o, e);
        return q.Result;
    }

    internal virtual DallaRen.Native.JsInstance CallScript15(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.aqfp());
    }

    internal virtual DallaRen.Native.JsInstance CallScript16(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyx());
    }

    internal virtual DallaRen.Native.JsInstance CallScript17(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.aiij());
    }

    internal virtual DallaRen.Native.JsInstance CallScript18(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bles());
    }

    internal virtual DallaRen.Native.JsInstance CallScript19(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.aiji());
    }

    internal virtual DallaRen.Native.JsInstance ReturnSelf2(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return this;
    }

    internal virtual DallaRen.Native.JsInstance CallScript20(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bykx());
    }

    /// <summary>
    /// Runs ResourceKeys.bkxg().
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript21(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxg());
    }

    /// <summary>
    /// Broader lookup than ResolveArray. It tries the receiver as a JsArray, then a ClassObject's
    /// fallback object, then a ClassConstructor's ParentObject, and returns null if none yields an
    /// array. Each step runs only while no array has been found, so the first match wins. Every
    /// cast is guarded by a type test, so an unexpected or null receiver gives null.
    /// </summary>
    private JsArray FindArray(DallaRen.Native.JsDictionaryObject c)
    {
        JsArray e = c as JsArray;
        if (e == null && c is DallaRen.Native.ClassObject) {
            e = (c as DallaRen.Native.ClassObject).GetFallbackObject() as JsArray;
        }
        if (e == null && c is DallaRen.Native.ClassConstructor) {
            DallaRen.Native.ClassConstructor i = c as DallaRen.Native.ClassConstructor;
            // i cannot be null here, given the type test just above.
            if (i != null) {
                e = i.ParentObject as JsArray;
            }
        }
        return e;
    }

    /// <summary>
    /// Converts a script value to a CLR value. Objects come back as themselves, arrays as their
    /// element collection, any other value through NativeValue, and null as null. The JsObject test
    /// runs first, so a value that passes both type tests takes the first branch.
    /// </summary>
    private object ToNativeObject(DallaRen.Native.JsInstance c)
    {
        if (c != null) {
            if (c is DallaRen.Native.JsObject) {
                return c as DallaRen.Native.JsObject;
            }
            else if (c is JsArray) {
                return ((JsArray)c).GetElements();
            }
            return c.NativeValue();
        }
        return null;
    }

    /// <summary>
    /// Registered under its own name and reaches ResourceKeys.bykm() only through CallScript23.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance CallScript22(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScript23(c, e);
    }

    internal virtual DallaRen.Native.JsInstance CallScript23(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bykm());
    }

    /// <summary>
    /// Creates one element for the array by instantiating the first MemType recorded by Construct
    /// with the array's visitor. The receiver must be a JsArray itself, since no fallback lookup is
    /// done here, and it must have at least one MemType.
    /// </summary>
    internal virtual DallaRen.Native.JsInstance InstantiateElement(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        JsArray i = c as JsArray;
        return i.InstantiateType(i.GetMemTypes()[0], i.GetVisitor());
    }

    /// <summary>
    /// Empty array tied to this constructor's prototype, so it carries every function defined in
    /// Initialize.
    /// </summary>
    internal JsArray CreateArray()
    {
        return new JsArray(GetPrototype());
    }

    /// <summary>
    /// Same as above, but the array is backed by an existing ContextDataList.
    /// </summary>
    internal JsArray CreateArray(DataAccess.ContextDataList<object, object> c)
    {
        return new JsArray(c, GetPrototype());
    }

    /// <summary>
    /// Script-side construction of the array type. e carries the element type arguments and must
    /// have at least one entry. The array keeps the visitor and MemTypes for InstantiateElement and
    /// for the dispatch in CallScriptFunction. A NewExpression for the first type name is then
    /// evaluated, and the resulting class object is stored on the array under ResourceKeys.bryq().
    /// The argument values in c are not used.
    /// </summary>
    internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] c, DallaRen.Expressions.MemType[] e, DallaRen.Expressions.IZmScriptVisitor i)
    {
        JsArray n = CreateArray();
        n.SetVisitor(i);
        n.SetMemTypes(e);
        // Creates an instance of the first element type by evaluating a script NewExpression
        // through the same visitor. The value is left in i.Result.
        new DallaRen.Expressions.NewExpression(new DallaRen.Expressions.Identifier(e[0].TypeName)).Accept(i as Storage.IStatementVisitor);
        // If the new value is not a ClassObject, l is null and null is stored as the property.
        DallaRen.Native.ClassObject l = i.Result as DallaRen.Native.ClassObject;
        n.AddProperty(ResourceKeys.bryq(), l);
        return n;
    }

    /// <summary>
    /// Static entry for code that has only the global. It finds the registered instance by
    /// ConstructorName and builds a data-backed array with its prototype. The cast uses as, so the
    /// global must hold an AppGlobalConstructor under that name.
    /// </summary>
    internal static JsArray CreateArray(DallaRen.Native.IGlobal c, DataAccess.ContextDataList<object, object> e)
    {
        return (c.GetInstance(ConstructorName) as AppGlobalConstructor).CreateArray(e);
    }

    /// <summary>
    /// Ignores the receiver and arguments, and wraps LoadGenData.GetWfData() as a script hash for
    /// the current Global.
    /// </summary>
    private DallaRen.Native.JsInstance GetWfData(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return HashScriptClass.WrapHash(Global, LoadGenData.GetWfData());
    }

    /// <summary>
    /// Needs at least one argument, because e[0] is read directly. Its string form is passed to
    /// LoadGenData as the name.
    /// </summary>
    private DallaRen.Native.JsInstance GetAppBillCodeData(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        string name = e[0].ToStringValue();
        return HashScriptClass.WrapHash(Global, LoadGenData.GetAppBillCodeData(name));
    }

    /// <summary>
    /// Ignores its arguments and wraps LoadGenData.GetPointAppData() as a hash.
    /// </summary>
    private DallaRen.Native.JsInstance GetPointAppData(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return HashScriptClass.WrapHash(Global, LoadGenData.GetPointAppData());
    }

    /// <summary>
    /// The result from LoadGenData is wrapped with HashListClass, so scripts receive a list rather
    /// than a single hash.
    /// </summary>
    private DallaRen.Native.JsInstance LoadAppPackageData(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return HashListClass.WrapListIn(Global, LoadGenData.LoadAppPackageData());
    }

    /// <summary>
    /// Needs at least one argument; the string form of e[0] selects the package.
    /// </summary>
    private DallaRen.Native.JsInstance GetAppPackageByName(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        string name = e[0].ToStringValue();
        return HashScriptClass.WrapHash(Global, LoadGenData.GetAppPackageByName(name));
    }

    /// <summary>
    /// Converts the C# result to a script boolean through the global's Boolean class. An empty
    /// argument array fails on e[0] before LoadGenData is reached.
    /// </summary>
    private DallaRen.Native.JsInstance HasAppPackage(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return Global.BooleanClass.CreateBoolean(LoadGenData.HasAppPackage(e[0].ToStringValue()));
    }

    /// <summary>
    /// Private, unlike the numbered handlers above, so a subclass cannot override these. Each runs
    /// the script function of its own registered name.
    /// </summary>
    private DallaRen.Native.JsInstance CallScript24(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyj());
    }

    private DallaRen.Native.JsInstance CallScript25(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxn());
    }

    private DallaRen.Native.JsInstance CallScript26(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkyp());
    }

    /// <summary>
    /// Runs ResourceKeys.bkzl() and forwards all four documented arguments.
    /// </summary>
    private DallaRen.Native.JsInstance CallScript27(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkzl());
    }

    private DallaRen.Native.JsInstance CallScript28(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bymm());
    }

    private DallaRen.Native.JsInstance CallScript29(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxy());
    }

    private DallaRen.Native.JsInstance CallScript30(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkxz());
    }

    private DallaRen.Native.JsInstance CallScript31(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkya());
    }

    /// <summary>
    /// Runs ResourceKeys.bkys(), the last name defined in Initialize.
    /// </summary>
    private DallaRen.Native.JsInstance CallScript32(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
    {
        return CallScriptFunction(c, e, ResourceKeys.bkys());
    }
}
