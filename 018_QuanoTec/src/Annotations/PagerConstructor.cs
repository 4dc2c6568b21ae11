/*
 * Publishes a pager to the script runtime as a native class whose instances are PagerObject
 * wrappers around a ZmPager. The constructor registers a read-only prototype. Initialize then
 * attaches three non-enumerable accessors (page number, record count, page size) and two
 * non-enumerable native functions to it. Script construction yields a wrapper around a new pager,
 * while host code uses WrapPager to expose an existing pager through the same prototype. Each
 * accessor and function reaches the data through the Pager property of the PagerObject it is
 * called on.
 */
using DallaRen.Expressions;
using DallaRen.Native;

namespace Annotations
{
    internal class PagerConstructor : AndroidWriting.ConstructorBase
    {
        /// <summary>
        /// Uses ClassName as both name and type, marks the class as a framework package type, and
        /// attaches a note text taken from the native string table.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote
                {
                    Name = ClassName,
                    Type = ClassName
                };
            note.SetTypePackageFramework();
            note.Note = Core2.NativeStrings.bzwn();
            return note;
        }

        /// <summary>
        /// The prototype property is read-only, non-enumerable and non-deletable, so script code
        /// cannot replace the object that Initialize attaches the accessors and functions to.
        /// </summary>
        internal PagerConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
            SetFunctionName(ClassName);
            DefineProperty(DallaRen.Native.JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly |
                                              DallaRen.Native.PropertyAttributes.DontEnum |
                                              DallaRen.Native.PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Each accessor descriptor is typed to PagerObject and pairs a getter with a setter from
        /// this class; SetEnumerable(false) keeps all three out of property enumeration, matching
        /// the DontEnum flag on the two functions.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            DallaRen.Native.JsObject prototype = GetPrototype();
            DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject> pageNumberDescriptor =
                new DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject>(global, prototype,
                    Core2.NativeStrings.bzwo(), GetPageNumber, SetPageNumber);
            pageNumberDescriptor.SetEnumerable(false);
            prototype.DefineOwnProperty(pageNumberDescriptor);
            prototype.DefineNamedProperty(Core2.NativeStrings.bzwp(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CallPageCount),
                DallaRen.Native.PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NativeStrings.bzwq(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
                DallaRen.Native.PropertyAttributes.DontEnum);
            DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject> recordCountDescriptor =
                new DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject>(global, prototype,
                    Core2.NativeStrings.bzwr(), GetRecordCount, SetRecordCount);
            recordCountDescriptor.SetEnumerable(false);
            prototype.DefineOwnProperty(recordCountDescriptor);
            DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject> pageSizeDescriptor =
                new DataAccess.TypedAccessorDescriptor<App.Wrappers.PagerObject>(global, prototype,
                    Core2.NativeStrings.azmo(), GetPageSize, SetPageSize);
            pageSizeDescriptor.SetEnumerable(false);
            prototype.DefineOwnProperty(pageSizeDescriptor);
        }

        /// <summary>
        /// Writes the first argument into the wrapped pager's PageNumber and returns this
        /// constructor, not the pager object. The (int) cast unboxes, so it succeeds only when
        /// NativeValue yields a boxed int. A target that is not a PagerObject, or an empty argument
        /// array, throws.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject target,
            DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.PagerObject pagerObject = target as App.Wrappers.PagerObject;
            int pageNumber = (int)arguments[0].NativeValue();
            pagerObject.Pager
                .PageNumber = pageNumber;
            return this;
        }

        /// <summary>
        /// Returns the wrapped pager's current PageNumber as a script number; the arguments are not
        /// read.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance CallPageCount(DallaRen.Native.JsDictionaryObject target,
            DallaRen.Native.JsInstance[] arguments)
        {
            return Global
                .NumberClass.CreateNumber((target as App.Wrappers.PagerObject).Pager
                    .PageNumber);
        }

        internal App.Wrappers.PagerObject NewPagerObject()
        {
            return new App.Wrappers.PagerObject(GetPrototype());
        }

        /// <summary>
        /// Ignores the arguments, types and visitor, so every script construction starts from a new
        /// ZmPager rather than from values passed in.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] arguments,
            DallaRen.Expressions.MemType[] types, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            return NewPagerObject();
        }

        /// <summary>
        /// Finds the constructor registered in the global under ClassName and delegates to the
        /// instance overload; if that entry is missing or is not a PagerConstructor, the call
        /// throws.
        /// </summary>
        internal static App.Wrappers.PagerObject WrapPager(DallaRen.Native.IGlobal global,
            com.jalvanix.ixritec.appcom.common.framework.ZmPager pager)
        {
            return (global.GetInstance(ClassName) as PagerConstructor).WrapPager(pager);
        }

        internal App.Wrappers.PagerObject WrapPager(com.jalvanix.ixritec.appcom.common.framework.ZmPager pager)
        {
            return new App.Wrappers.PagerObject(pager, GetPrototype());
        }

        /// <summary>
        /// Static and shared by all instances: it names the function, fills the class note, and is
        /// the key the static WrapPager looks up.
        /// </summary>
        internal static string ClassName = Core2.NativeStrings.bann();

        /// <summary>
        /// The three getters return the pager's int values through the int class; the setters
        /// convert the first argument with ToInt32 and each returns this constructor.
        /// </summary>
        private DallaRen.Native.JsInstance GetPageNumber(App.Wrappers.PagerObject pagerObject)
        {
            return Global
                .IntClass.CreateInstance(pagerObject.Pager
                    .PageNumber);
        }

        /// <summary>
        /// Reads the first argument with ToInt32. A call with no arguments throws.
        /// </summary>
        private DallaRen.Native.JsInstance SetPageNumber(App.Wrappers.PagerObject pagerObject, DallaRen.Native.JsInstance[] arguments)
        {
            pagerObject.Pager
                .PageNumber = arguments[0].ToInt32();
            return this;
        }

        private DallaRen.Native.JsInstance GetRecordCount(App.Wrappers.PagerObject pagerObject)
        {
            return Global
                .IntClass.CreateInstance(pagerObject.Pager
                    .RecordCount);
        }

        private DallaRen.Native.JsInstance SetRecordCount(App.Wrappers.PagerObject pagerObject, DallaRen.Native.JsInstance[] arguments)
        {
            pagerObject.Pager
                .RecordCount = arguments[0].ToInt32();
            return this;
        }

        private DallaRen.Native.JsInstance GetPageSize(App.Wrappers.PagerObject pagerObject)
        {
            return Global
                .IntClass.CreateInstance(pagerObject.Pager
                    .PageSize);
        }

        private DallaRen.Native.JsInstance SetPageSize(App.Wrappers.PagerObject pagerObject, DallaRen.Native.JsInstance[] arguments)
        {
            pagerObject.Pager
                .PageSize = arguments[0].ToInt32();
            return this;
        }
    }
}
