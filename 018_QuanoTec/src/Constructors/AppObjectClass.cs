/*
 * Defines a script constructor for a list-like object type. The constructor builds the prototype
 * and a host object. Initialize then fills that prototype with many non-enumerable native
 * functions, and most of them carry a MemberNote that describes the return type, the parameters
 * and the help text. Construct returns a ModelListObject that stores the caller's MemTypes and
 * visitor, and ReadFirstArgument and ReadSecondArgument later read those MemTypes back from the
 * receiver by index. Many registered names share one handler, and many handlers ignore their
 * arguments and return either the constructor itself or a new empty list. A few handlers call
 * LoadGenData and wrap its results as script hash, list or boolean values.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;




namespace Constructors
{
    /// <summary>
    /// A JsConstructor that also implements two IClassConstructor interfaces. The constructor must
    /// run before Initialize, because Initialize uses the prototype and host object the constructor
    /// sets up. GetWrapper finds the instance of this class registered in a global under TypeName,
    /// so that registration and TypeName must name the same thing.
    /// </summary>
    internal class AppObjectClass : DallaRen.Native.JsConstructor, App.Localization.IClassConstructor, DataAccess2.IClassConstructor
    {
        /// <summary>
        /// Used as both Name and Type in GetClassNote and as the lookup key in GetWrapper. The
        /// constructor sets the function name from the same NoteStrings call, so the script-visible
        /// name and the lookup key match.
        /// </summary>
        internal static string TypeName = Core2.NoteStrings.auzy();

        /// <summary>
        /// The host object is created in the constructor with this constructor as its owner, and
        /// Initialize registers it against the prototype. It stays null only if SetHostObject is
        /// later given null.
        /// </summary>
        private App.Localization.AppLogPrototype hostObject;
        [System.Runtime.CompilerServices.SpecialName]
        internal App.Localization.AppLogPrototype GetHostObject()
        {
            return this.hostObject;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetHostObject(App.Localization.AppLogPrototype value)
        {
            this.hostObject = value;
        }
        /// <summary>
        /// Builds the metadata note for this type. Name and Type carry the same TypeName value,
        /// SetTypePackageFramework is applied to the note, and Note is assigned after that from a
        /// separate NoteStrings entry.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote classNote = new DallaRen.Native.ClassNote()
            {
                Name = TypeName,
                Type = TypeName,

            };
            classNote.SetTypePackageFramework();

            classNote.Note = Core2.NoteStrings.byij();
            return classNote;
        }

        /// <summary>
        /// DataAccess2.IClassConstructor member: the receiver itself when it is a JsArray, otherwise
        /// the fallback object of its ClassObject wrapper, as in AppGlobalConstructor.
        /// </summary>
        public DataAccess2.IDbProviderHolder GetHolder(DallaRen.Native.JsDictionaryObject c)
        {
            // A JsArray receiver is returned as is. Any other receiver is cast to ClassObject and
            // its fallback object is tried instead, so such a receiver must be a ClassObject, and
            // a fallback that is not a JsArray yields null.
            return c as App.Wrappers.JsArray ?? (c as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.JsArray;
        }

        /// <summary>
        /// Order matters here. The function name is set first, then the prototype property is
        /// defined, and only then is the host object created. That way the host object is handed a
        /// constructor that already has its prototype.
        /// </summary>
        internal AppObjectClass(DallaRen.Native.IGlobal global)
            : base(global)
        {
            this.SetFunctionName(Core2.NoteStrings.auzy());
            // The prototype comes from ObjectClass.CreateWithConstructor(this), so it is tied back
            // to this constructor. It is read-only, non-enumerable and cannot be deleted, so
            // scripts cannot replace or remove it.
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
            // Passes this constructor to the new host object. Initialize later registers that host
            // object with the global and the prototype.
            this.SetHostObject(new App.Localization.AppLogPrototype(this));
        }

        /// <summary>
        /// Fills the prototype with native functions. The host object registers first, then every
        /// named function follows, and each is defined with DontEnum so it stays out of property
        /// enumeration. The delegates bind virtual methods on this, so a subclass override takes
        /// effect here.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            // Every DefineNamedProperty below targets this prototype, so all instances built on it
            // share these functions.
            var proto = this.GetPrototype();

            // The host object registers against the same global and prototype before any native
            // function is added here.
            GetHostObject().Register(global, proto);
            // The only registration without a MemberNote. It maps to ReadFirstArgument, which
            // needs the receiver to be a ModelListObject with at least one MemType.
            proto.DefineNamedProperty(Core2.NoteStrings.bykl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReadFirstArgument)), PropertyAttributes.DontEnum);
            // This name and the next two all map to ReadSecondArgument, and their MemberNotes list
            // the same single parameter; only the Note text differs. Each one needs a JsArray
            // receiver with at least two MemTypes.
            proto.DefineNamedProperty(Core2.NoteStrings.bykm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReadSecondArgument)), new MemberNote() { Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bykn(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() } }, ReturnNote = Core2.NoteStrings.bkxa() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.awus(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReadSecondArgument)), new MemberNote() { Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.byko(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() } }, ReturnNote = Core2.NoteStrings.bkxa() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReadSecondArgument)), new MemberNote() { Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bykp(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() } }, ReturnNote = Core2.NoteStrings.bkxa() }, PropertyAttributes.DontEnum);
            // ReturnSelfD serves this name and a later one that documents an extra second
            // parameter. Whatever arguments are given, the call yields the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.aiij(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfD)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bykq(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // ReturnSelfE serves this name and two later ones whose MemberNotes list two and three
            // parameters. All three calls yield the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.aiji(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfE)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bykr(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // Same handler and Note string as the earlier ReturnSelfD entry. The MemberNote adds a
            // second parameter, which the handler ignores.
            proto.DefineNamedProperty(Core2.NoteStrings.bkym(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfD)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bykq(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfE)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bykr(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // Its MemberNote lists three parameters, the most of any ReturnSelfE name, but the
            // handler reads none of them.
            proto.DefineNamedProperty(Core2.NoteStrings.bles(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfE)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.byks(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() }, new ParameterNote() { Name = Core2.NoteStrings.bykt(), Type = Core2.NoteStrings.aqhd(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byku() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // ReturnSelfG serves this name with two documented parameters and a later name with
            // one. Both calls yield the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.bkyu(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfG)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bykv(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // The only name bound to ReturnSelfF. Its MemberNote documents one parameter, and the
            // handler ignores it.
            proto.DefineNamedProperty(Core2.NoteStrings.bykw(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfF)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.byip(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bykx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfG)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.byir(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // This name and the next both map to WrapEmptyAqgList, whose MemberNotes document
            // three and five parameters. Every call wraps a new empty PagedResult, so no list is
            // shared between calls.
            proto.DefineNamedProperty(Core2.NoteStrings.aqfp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyAqgList)), new MemberNote() { Type = Core2.NoteStrings.blrd(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byky(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.amnd() }, new ParameterNote() { Name = Core2.NoteStrings.bepk(), Type = Core2.NoteStrings.banq(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkzb() }, new ParameterNote() { Name = Core2.NoteStrings.bkpp(), Type = Core2.NoteStrings.bann(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkza() } }, ReturnNote = Core2.NoteStrings.bykz() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkyx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyAqgList)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byla(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bbnl(), Type = Core2.NoteStrings.blrd(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bykz() }, new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.amnd() }, new ParameterNote() { Name = Core2.NoteStrings.bepk(), Type = Core2.NoteStrings.banq(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkzb() }, new ParameterNote() { Name = Core2.NoteStrings.bkpp(), Type = Core2.NoteStrings.bann(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylb() }, new ParameterNote() { Name = Core2.NoteStrings.bkzc(), Type = Core2.NoteStrings.ajbc(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylc() } }, ReturnNote = Core2.NoteStrings.ahpr() }, PropertyAttributes.DontEnum);
            // This name and the next two map to WrapEmptyModelListB, with five, two and three
            // documented parameters. Each call wraps a new empty ZmModelList and ignores the
            // arguments.
            proto.DefineNamedProperty(Core2.NoteStrings.bkxm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyModelListB)), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiu(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkxj(), Type = Core2.NoteStrings.byld(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.awuu(), Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bkzn() }, new ParameterNote() { Name = Core2.NoteStrings.awuw(), Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bkzo() } }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyModelListB)), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiu(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() } }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.byle(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyModelListB)), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylf(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkxj(), Type = Core2.NoteStrings.byld(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiv() } }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            // WrapEmptyModelList is bound only here, and its MemberNote lists no parameters. It
            // returns the same kind of new empty list wrapper as WrapEmptyModelListB.
            proto.DefineNamedProperty(Core2.NoteStrings.bpxd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(WrapEmptyModelList)), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiy(), Parameters = new List<ParameterNote>() { }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            // CreateModelList serves this name and four more, with two, five and then two
            // documented parameters each. Every call ends by returning the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.bylg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CreateModelList)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.byja(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.byjb(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byjc() }, new ParameterNote() { Name = Core2.NoteStrings.byjd(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byje() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CreateModelList)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bylh(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.byjb(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byjc() }, new ParameterNote() { Name = Core2.NoteStrings.byjd(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byje() }, new ParameterNote() { Name = Core2.NoteStrings.byli(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylj() }, new ParameterNote() { Name = Core2.NoteStrings.bylk(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byll() }, new ParameterNote() { Name = Core2.NoteStrings.bkxw(), Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylm() } } }, PropertyAttributes.DontEnum);
            // ReturnSelfC serves this name and the next two. The first documents three parameters
            // and the other two document one, and every call returns the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.bkws(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfC)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bkwx(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkwt(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.awuu(), Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bkwv() }, new ParameterNote() { Name = Core2.NoteStrings.awuw(), Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bkww() } }, ReturnNote = Core2.NoteStrings.ahpr() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkwy(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfC)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bkxb(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajua(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() } }, ReturnNote = Core2.NoteStrings.ahpr() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkwz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(ReturnSelfC)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bkxi(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajua(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() } }, ReturnNote = Core2.NoteStrings.ahpr() }, PropertyAttributes.DontEnum);
            // The first of three consecutive CreateModelList names. Each MemberNote documents the
            // same two parameters, and only the Note text differs.
            proto.DefineNamedProperty(Core2.NoteStrings.bkyb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CreateModelList)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.byln(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkyc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CreateModelList)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bylo(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkyd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CreateModelList)), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bylp(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // This name and the next map to GetStringValue with identical MemberNotes, each
            // documenting two parameters. The call yields the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.bylq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(GetStringValue)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byji(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkyt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(GetStringValue)), new MemberNote() { Type = Core2.NoteStrings.ahxr(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byji(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() } } }, PropertyAttributes.DontEnum);
            // ReturnSelfA serves this name and the six that follow. Their MemberNotes document
            // between one and four parameters, and none of them is read.
            proto.DefineNamedProperty(Core2.NoteStrings.bylr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.ahwb(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byls(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() } }, ReturnNote = Core2.NoteStrings.bylu() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bylv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylw(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() } }, ReturnNote = Core2.NoteStrings.bylx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.byly(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bylz(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() }, new ParameterNote() { Name = Core2.NoteStrings.bkxj(), Type = Core2.NoteStrings.banq(), Note = Core2.NoteStrings.byma() } }, ReturnNote = Core2.NoteStrings.bylx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bymb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byls(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.amhl(), Type = Core2.NoteStrings.ahwb(), Note = Core2.NoteStrings.bymc() }, new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() } }, ReturnNote = Core2.NoteStrings.bylx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bymd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byme(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.akmh(), Type = Core2.NoteStrings.ahwb(), Note = Core2.NoteStrings.bxvb() }, new ParameterNote() { Name = Core2.NoteStrings.auhi(), Type = Core2.NoteStrings.ahwb(), Note = Core2.NoteStrings.bymf() }, new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() } }, ReturnNote = Core2.NoteStrings.bylx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bymg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bymh(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.akmh(), Type = Core2.NoteStrings.ahwb(), Note = Core2.NoteStrings.bxvb() }, new ParameterNote() { Name = Core2.NoteStrings.auhi(), Type = Core2.NoteStrings.ahwb(), Note = Core2.NoteStrings.bymf() }, new ParameterNote() { Name = Core2.NoteStrings.bkor(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() }, new ParameterNote() { Name = Core2.NoteStrings.bkxj(), Type = Core2.NoteStrings.banq(), Note = Core2.NoteStrings.byma() } }, ReturnNote = Core2.NoteStrings.bylx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bymi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.ReturnSelfA), new MemberNote() { Type = Core2.NoteStrings.ahwb(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byls(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.bank(), Note = Core2.NoteStrings.bylt() } }, ReturnNote = Core2.NoteStrings.bylu() }, PropertyAttributes.DontEnum);
            // From here the handlers are private methods that load data through LoadGenData. These
            // two take no arguments and wrap a hash result for the script.
            proto.DefineNamedProperty(Core2.NoteStrings.bxlc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetWorkflowData), new MemberNote() { Type = Core2.NoteStrings.ajbc(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkoc(), Parameters = new List<ParameterNote>() { }, ReturnNote = Core2.NoteStrings.bwmb() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bxld(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetPointAppData), new MemberNote() { Type = Core2.NoteStrings.ajbc(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bknn(), Parameters = new List<ParameterNote>() { }, ReturnNote = Core2.NoteStrings.bwmb() }, PropertyAttributes.DontEnum);
            // The only list-returning loader. It wraps LoadAppPackageData through HashListClass
            // instead of HashScriptClass.
            proto.DefineNamedProperty(Core2.NoteStrings.bknm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.LoadAppPackages), new MemberNote() { Type = Core2.NoteStrings.ajaw(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bxle(), Parameters = new List<ParameterNote>() { }, ReturnNote = Core2.NoteStrings.bxlf() }, PropertyAttributes.DontEnum);
            // This name and the next both take the package name as their first argument. One wraps
            // the package hash and the other answers with a boolean.
            proto.DefineNamedProperty(Core2.NoteStrings.bxlg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetAppPackageByName), new MemberNote() { Type = Core2.NoteStrings.ajbc(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bxlh(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bxli(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bxlj() } }, ReturnNote = Core2.NoteStrings.bxlk() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bxll(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.HasAppPackage), new MemberNote() { Type = Core2.NoteStrings.aksv(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bxlm(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bxli(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bxlj() } }, ReturnNote = Core2.NoteStrings.bxln() }, PropertyAttributes.DontEnum);
            // Takes a bill code as its only documented argument and wraps the hash that
            // LoadGenData returns for it.
            proto.DefineNamedProperty(Core2.NoteStrings.bxlx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetAppBillCodeData), new MemberNote() { Type = Core2.NoteStrings.ajbc(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bxly(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.avbd(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bxlv() } }, ReturnNote = Core2.NoteStrings.bxlz() }, PropertyAttributes.DontEnum);
            // The nine Dispatch entries from here on each pass their own registration name to
            // Dispatch, so the shared method receives the name it was called under.
            proto.DefineNamedProperty(Core2.NoteStrings.bkyj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchA), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bkyk(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkwg() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchB), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bymj(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.ajss(), Note = Core2.NoteStrings.bkxa() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkwg() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkyp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchC), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bymk(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajwg(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.aljg() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkwg() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // DispatchD and DispatchE carry the longest Dispatch MemberNotes, with four and five
            // parameters. The shared Dispatch method still ignores all of them.
            proto.DefineNamedProperty(Core2.NoteStrings.bkzl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchD), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byml(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkwg() } }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bymm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchE), new MemberNote() { Type = Core2.NoteStrings.byit(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bymn(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkxj(), Type = Core2.NoteStrings.byld(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bkwg() } }, ReturnNote = Core2.NoteStrings.byiw() }, PropertyAttributes.DontEnum);
            // DispatchF, DispatchG and DispatchH have identical parameter lists, and each one
            // differs only in its registration name and Note text.
            proto.DefineNamedProperty(Core2.NoteStrings.bkxy(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchF), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bymo(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkxz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchG), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bymp(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.NoteStrings.bkya(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchH), new MemberNote() { Type = Core2.NoteStrings.aksv(), Note = Core2.NoteStrings.bymq(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.apys(), Type = Core2.NoteStrings.byit(), Note = Core2.NoteStrings.bkwu() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } }, ReturnNote = Core2.NoteStrings.bxgx() }, PropertyAttributes.DontEnum);
            // DispatchI is the last registration, and its MemberNote has no ReturnNote. Like the
            // other Dispatch entries, it returns the constructor object.
            proto.DefineNamedProperty(Core2.NoteStrings.bkys(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.DispatchI), new MemberNote() { Type = Core2.NoteStrings.ahxr(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bymr(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.bkzg(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.avje() }, new ParameterNote() { Name = Core2.NoteStrings.akni(), Type = Core2.NoteStrings.awut(), Note = Core2.NoteStrings.byiv() }, new ParameterNote() { Name = Core2.NoteStrings.bkwd(), Type = Core2.NoteStrings.aslr(), TypePackage = Core2.NoteStrings.ajct(), Note = Core2.NoteStrings.bkwf() }, new ParameterNote() { Name = Core2.NoteStrings.awuc(), Type = Core2.NoteStrings.aqon(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.bnjp() } } }, PropertyAttributes.DontEnum);

        }

        /// <summary>
        /// Shared target of DispatchA through DispatchI. It receives the receiver, the arguments
        /// and the registration name, and returns the constructor object without reading any of
        /// them.
        /// </summary>
        private JsInstance Dispatch(JsDictionaryObject paramsObject, JsInstance[] args, string jsCode)
        {

            return this;
        }

        /// <summary>
        /// The bodies from here on are virtual. Initialize binds delegates to them on this, so a
        /// subclass override changes what the matching script names do.
        /// </summary>
        internal virtual JsInstance ReturnSelfA(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        internal virtual JsInstance GetStringValue(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        /// <summary>
        /// Ends by returning the constructor object, the same result as the ReturnSelf handlers.
        /// </summary>
        internal virtual JsInstance CreateModelList(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            new QuanoTec.Sys.Formula.ZmModelList<object>();
            return this;
        }
        internal virtual JsInstance ReturnSelfC(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        /// <summary>
        /// Returns a script wrapper around a new empty ZmModelList built through
        /// ModelListConstructor for this constructor's global. The arguments are not read.
        /// </summary>
        internal virtual JsInstance WrapEmptyModelList(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            return Annotations.ModelListConstructor.CreateListInstance(Global, new QuanoTec.Sys.Formula.ZmModelList<object>());
        }
        /// <summary>
        /// Same body as WrapEmptyModelList; the two handlers are bound to different names in
        /// Initialize.
        /// </summary>
        internal virtual JsInstance WrapEmptyModelListB(JsDictionaryObject paramsObject, JsInstance[] args) => Annotations.ModelListConstructor.CreateListInstance(Global, new QuanoTec.Sys.Formula.ZmModelList<object>());
        /// <summary>
        /// Wraps a new empty PagedResult through ListConstructor.GetListFromSource, so the script
        /// receives an empty list for each call.
        /// </summary>
        internal virtual JsInstance WrapEmptyAqgList(JsDictionaryObject paramsObject, JsInstance[] args) => Annotations.ListConstructor.GetListFromSource(Global, new App.Wrappers.PagedResult<object>());
        /// <summary>
        /// ReturnSelfD through ReturnSelfG all return the constructor object, and Initialize binds
        /// each to a different group of names.
        /// </summary>
        internal virtual JsInstance ReturnSelfD(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        internal virtual JsInstance ReturnSelfE(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        internal virtual JsInstance ReturnSelfF(JsDictionaryObject paramsObject, JsInstance[] args) => this;
        internal virtual JsInstance ReturnSelfG(JsDictionaryObject paramsObject, JsInstance[] args) => this;

        /// <summary>
        /// Despite its name, this reads no call argument. It instantiates the receiver's second
        /// MemType using the receiver's visitor.
        /// </summary>
        internal virtual JsInstance ReadSecondArgument(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            // The receiver must be a JsArray. Any other receiver makes the cast give null, and the
            // next line then fails.
            App.Wrappers.JsArray arrayIterator1 = paramsObject as App.Wrappers.JsArray;
            // Index 1 needs at least two MemTypes. For example, a receiver whose MemTypes are [K,
            // V] yields a new instance of V.
            return arrayIterator1.InstantiateType(arrayIterator1.GetMemTypes()[1], arrayIterator1.GetVisitor());
        }

        /// <summary>
        /// Instantiates the receiver's first MemType with the receiver's visitor. For example,
        /// after Construct has stored MemTypes [T], calling this on that instance yields a new T.
        /// </summary>
        internal virtual JsInstance ReadFirstArgument(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            // Construct produces ModelListObject instances, so receivers created by Construct pass
            // this cast.
            App.Wrappers.ModelListObject arrayIterator1 = paramsObject as App.Wrappers.ModelListObject;
            return arrayIterator1.InstantiateType(arrayIterator1.GetMemTypes()[0], arrayIterator1.GetVisitor());
        }

        /// <summary>
        /// The wrapper starts empty and shares this constructor's prototype, so it picks up every
        /// function that Initialize defined.
        /// </summary>
        internal App.Wrappers.ModelListObject CreateWrapper() { return new App.Wrappers.ModelListObject(this.GetPrototype()); }
        /// <summary>
        /// Wraps an existing ModelList with the same prototype, so the script can call the
        /// prototype's functions on that data.
        /// </summary>
        internal App.Wrappers.ModelListObject CreateWrapperFrom(DataAccess.ModelList<object> value)
        {
            return new App.Wrappers.ModelListObject(value, this.GetPrototype());
        }

        /// <summary>
        /// Ignores the value arguments. It returns an empty wrapper that records the visitor and
        /// MemTypes, which ReadFirstArgument later reads back by index.
        /// </summary>
        internal override JsObject Construct(JsInstance[] value, DallaRen.Expressions.MemType[] memTypes, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            var jsArray = this.CreateWrapper();
            // The visitor is stored before the MemTypes. Both must be set before InstantiateType
            // is called on this instance.
            jsArray.SetVisitor(visitor);
            jsArray.SetMemTypes(memTypes);
            return jsArray;
        }

        /// <summary>
        /// Lets code that has only a global wrap a ModelList. It works only if the instance stored
        /// under TypeName is an AppObjectClass; otherwise the cast gives null.
        /// </summary>
        internal static App.Wrappers.ModelListObject GetWrapper(DallaRen.Native.IGlobal global, DataAccess.ModelList<object> value)
        {
            return (global.GetInstance(TypeName) as AppObjectClass).CreateWrapperFrom(value);
        }

        /// <summary>
        /// Takes no arguments. It wraps the workflow data from LoadGenData as a script hash bound
        /// to this constructor's global.
        /// </summary>
        private JsInstance GetWorkflowData(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetWfData());
        }
        /// <summary>
        /// Mirrors GetWorkflowData, but wraps the point-app data from LoadGenData instead.
        /// </summary>
        private JsInstance GetPointAppData(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetPointAppData());
        }
        /// <summary>
        /// Wraps the app package data as a script list. This is the only loader that does not
        /// produce a hash.
        /// </summary>
        private JsInstance LoadAppPackages(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            return App.Caching.HashListClass.WrapListIn(Global, QuanoTec.Sys.Core.LoadGenData.LoadAppPackageData());
        }
        /// <summary>
        /// Needs at least one argument, and its string value is used as the package name for the
        /// lookup.
        /// </summary>
        private JsInstance GetAppPackageByName(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            string packageName = args[0].ToStringValue();
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppPackageByName(packageName));
        }
        /// <summary>
        /// Converts the first argument to a string, as GetAppPackageByName does, and returns the
        /// answer as a script boolean instead of a hash.
        /// </summary>
        private JsInstance HasAppPackage(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            string packageName = args[0].ToStringValue();
            return Global.BooleanClass.CreateBoolean(QuanoTec.Sys.Core.LoadGenData.HasAppPackage(packageName));
        }
        /// <summary>
        /// Needs at least one argument, whose string value is the bill code passed to LoadGenData.
        /// </summary>
        private JsInstance GetAppBillCodeData(JsDictionaryObject paramsObject, JsInstance[] args)
        {
            string billCode = args[0].ToStringValue();
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(billCode));
        }

        /// <summary>
        /// Forwards to Dispatch with this entry's own registration name. DispatchB through
        /// DispatchI below follow the same pattern with their own names.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchA(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkyj());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchB.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchB(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkxn());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchC.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchC(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkyp());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchD.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchD(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkzl());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchE.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchE(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bymm());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchF.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchF(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkxy());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchG.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchG(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkxz());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchH.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchH(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkya());
        }

        /// <summary>
        /// Uses the same NoteStrings key that Initialize used to register DispatchI, which is the
        /// last registration.
        /// </summary>
        private DallaRen.Native.JsInstance DispatchI(DallaRen.Native.JsDictionaryObject paramsObject, DallaRen.Native.JsInstance[] args)
        {
            return this.Dispatch(paramsObject, args, Core2.NoteStrings.bkys());
        }
    }
}
