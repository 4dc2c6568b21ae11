/*
 * Script constructor for a service class whose name, notes and method names all come from
 * ResourceKeys lookups. The constructor sets the function name and installs a prototype created
 * with this constructor, marked read-only, non-enumerable and non-deletable. Initialize then adds
 * three non-enumerable native functions to the prototype, each carrying MemberNote metadata, and
 * all three are bound to the same handler, GetStringValue.
 */
#nullable enable
namespace Constructors{using ResourceKeys=Core2.ResourceKeys;using ZmScript=DallaRen;class AiServiceClass
:ZmScript.Native.
JsConstructor{
/// <summary>
/// A new ClassNote is built on each call; Name and Type both use ServiceClassName, which reads the
/// same key (bamy) that the constructor passes to SetFunctionName, so the note and the function
/// name agree.
/// </summary>
internal override ZmScript.Native.
ClassNote
GetClassNote(){var note=new
ZmScript.Native.ClassNote()
{
Name=ServiceClassName,Type=ServiceClassName};
note.SetTypePackageFramework();
note.Note=ResourceKeys.bykf()
;return note;}internal
 static
string
ServiceClassName=ResourceKeys.bamy
();internal
 AiServiceClass
(ZmScript.Native.IGlobal h):base(h)
{SetFunctionName(ResourceKeys.bamy())
;DefineProperty(ZmScript.Native.JsFunction.PrototypeKey, h
.ObjectClass.
CreateWithConstructor(this), ZmScript.Native.PropertyAttributes.ReadOnly|ZmScript.Native.
PropertyAttributes
.DontEnum|ZmScript.
Native
.PropertyAttributes
.DontDelete);}internal
 override
void
Initialize(ZmScript.Native.IGlobal
 h){var
e=GetPrototype();
// The first function documents two parameters and has no ReturnNote. The other two document only
// the shared first parameter (aknj, aipx, avje) and add their own ReturnNote. The handler is the
// same for all three, so only the metadata tells them apart.
e.DefineNamedProperty(ResourceKeys.blox
(),
h.
FunctionClass
.CreateNativeFunction<
ZmScript
.Native.
JsDictionaryObject
>(
GetStringValue),new
ZmScript.Native.MemberNote()
{
Type
=ResourceKeys.ahxr(),
Note
=ResourceKeys
.bykg(
),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.
Native
.ParameterNote
(){Name
=ResourceKeys.aknj(
),Type
=
ResourceKeys.
aipx
(),Note=ResourceKeys.avje()},new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys.
akni
(
),Type
=ResourceKeys.ajaf()
,Note=ResourceKeys
.byiv()}}},ZmScript
.Native
.PropertyAttributes.
DontEnum
);e.DefineNamedProperty(ResourceKeys
.bupi
(),
h.
FunctionClass
.CreateNativeFunction<
ZmScript
.Native.
JsDictionaryObject
>(
GetStringValue),new
ZmScript.Native.MemberNote()
{
Type
=ResourceKeys.ajaf(),
Note
=ResourceKeys
.bykh(
),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.
Native
.ParameterNote
(){Name
=ResourceKeys.aknj(
),Type
=
ResourceKeys.
aipx
(),Note=ResourceKeys.avje()}},
ReturnNote
=ResourceKeys.
byki
(
)},ZmScript.Native
.PropertyAttributes.
DontEnum
);e.DefineNamedProperty(ResourceKeys.blov
(),
h.
FunctionClass
.CreateNativeFunction<
ZmScript
.Native.
JsDictionaryObject
>(
GetStringValue),new
ZmScript.Native.MemberNote()
{
Type
=ResourceKeys.aksv(),
Note
=ResourceKeys
.bykj(
),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.
Native
.ParameterNote
(){Name
=ResourceKeys.aknj(
),Type
=
ResourceKeys.
aipx
(),Note=ResourceKeys.avje()}},
ReturnNote
=ResourceKeys.
bykk
(
)},ZmScript.Native
.PropertyAttributes.
DontEnum
);}}}
