/*
 * Script constructor for ConnectorBase2 wrappers around an IAiBigModelConnector. Initialize gives
 * the prototype six hidden accessor properties that read and write string fields of
 * ch.GetConnector(). It also adds six non-enumerable native functions with MemberNote metadata.
 * Construct ignores args, makes a wrapper on the prototype and stores the visitor and memTypes on
 * it. CreateConnectorFor instead wraps an existing connector, finding this constructor through the
 * global by ConnectorClassName.
 */
#nullable enable
namespace Constructors{using ResourceKeys=Core2.ResourceKeys;using ZmScript=DallaRen;class ConnectorClass
:ZmScript.Native.
JsConstructor{
/// <summary>
/// Built the same way as other class notes here: a fresh note on each call, with Name and Type both
/// set to ConnectorClassName, then the framework type package, then the note text.
/// </summary>
internal override ZmScript.Native.
ClassNote
GetClassNote(){var note=new
ZmScript.Native.ClassNote()
{Name=ConnectorClassName,Type
=
ConnectorClassName
};note.SetTypePackageFramework();
// ConnectorClassName reads the same key (bkrx) that the constructor passes to SetFunctionName.
// CreateConnectorFor looks the instance up by this name and applies ! after the as cast, so a
// missing instance, or one that is not a ConnectorClass, fails with NullReferenceException.
note.Note=ResourceKeys.byjj();return note;}internal static
string
ConnectorClassName=ResourceKeys.bkrx();internal
ConnectorClass
(ZmScript.Native.IGlobal h):base(h)
{SetFunctionName(ResourceKeys.bkrx())
;this.DefineProperty(ZmScript.Native.JsFunction.PrototypeKey, h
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
 h){var v=GetPrototype();
// All six properties follow one pattern: a TypedAccessorDescriptor typed on ConnectorBase2 with a
// getter and setter pair, then SetEnumerable(false), then DefineOwnProperty on the prototype v.
// Each getter wraps the connector's string field with Global.StringClass.CreateString. Each setter
// converts args[0] with ToStringValue.
var clientId=new DataAccess
.TypedAccessorDescriptor<App.Wrappers
.ConnectorBase2>(h,v
,ResourceKeys.
bmvl
(),GetClientId,
SetClientId);
// Because enumerable is false, enumerating a connector's keys leaves out clientId and the other
// five accessors, yet they can still be read and written by name.
clientId.SetEnumerable(
false
);v.DefineOwnProperty(clientId);var clientSecret=new DataAccess.TypedAccessorDescriptor<App.Wrappers.ConnectorBase2>(h,v,ResourceKeys.bmvn(),
GetClientSecret,SetClientSecret);clientSecret.SetEnumerable(false);v.
DefineOwnProperty(clientSecret);var baseUrl=new DataAccess.TypedAccessorDescriptor<App.Wrappers.ConnectorBase2>(h,v,
ResourceKeys.bahd(),
GetBaseUrl,
SetBaseUrl);
// Every setter returns this, which is the ConnectorClass constructor and not the wrapper ch passed
// in, so a script gets the constructor back from an assignment call.
baseUrl.SetEnumerable(false
);v.DefineOwnProperty(baseUrl);var modelName=new DataAccess.TypedAccessorDescriptor<App.Wrappers.ConnectorBase2>(h,v,ResourceKeys.byjk(),GetModelName,SetModelName
);modelName.SetEnumerable
(false);v.DefineOwnProperty(modelName);var connectorName=new DataAccess.TypedAccessorDescriptor<App.Wrappers.ConnectorBase2>(h,v,ResourceKeys.bxpu()
,GetConnectorName,SetConnectorName);connectorName.SetEnumerable
(false);v.DefineOwnProperty(connectorName);var subKey=new DataAccess.TypedAccessorDescriptor<App.Wrappers.ConnectorBase2>(h,v,ResourceKeys.bxpt(),GetSubKey,SetSubKey);subKey.SetEnumerable(false);v.DefineOwnProperty(subKey);
// Of the six functions, only the first, which uses CreateListInstance, builds anything. It ignores
// its arguments and passes a new empty ZmModelList<object> with Global to
// ModelListConstructor.CreateListInstance. The next uses GetStringValue and the last four use
// ReturnSelf; all five return the constructor itself and read no arguments. The first three
// document the same three parameters (bckg, aqxb, aniv). The fourth and fifth add bkvv and use the
// byjy note for the third, and the sixth documents only awuc and bkvv.
v
.DefineNamedProperty(ResourceKeys.byjl(),h.FunctionClass.CreateNativeFunction<
ZmScript.Native.JsDictionaryObject
>(
CreateListInstance),new
ZmScript.Native.MemberNote()
{Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note=ResourceKeys.byjm(),
Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.bckg(),
Type
=ResourceKeys.ajaw(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjn(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
aqxb
()
,Type
=ResourceKeys.
aipx
(),Note=ResourceKeys.byjo()},
new
 ZmScript.Native.ParameterNote(){Name
=ResourceKeys.
aniv
(),Type
=ResourceKeys.aipx(),Note
=
ResourceKeys.byjp
(
)}},
ReturnNote=
ResourceKeys.byjq
(
)},ZmScript.Native.PropertyAttributes.DontEnum);v.DefineNamedProperty(ResourceKeys.byjr(),h.FunctionClass.CreateNativeFunction<ZmScript.Native.JsDictionaryObject>(
GetStringValue),new
ZmScript.Native.MemberNote()
{Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note=ResourceKeys.byjs(),
Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.bckg(),
Type
=ResourceKeys.ajaw(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjn(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
aqxb
()
,Type
=ResourceKeys.
aipx
(),Note=ResourceKeys.byjo()},
new
 ZmScript.Native.ParameterNote(){Name
=ResourceKeys.
aniv
(),Type
=ResourceKeys.aipx(),Note
=
ResourceKeys.byjp
(
)}},
ReturnNote=
ResourceKeys.byjt
(
)},ZmScript.Native.PropertyAttributes.DontEnum);v.DefineNamedProperty(ResourceKeys.byju(),h.FunctionClass.CreateNativeFunction<ZmScript.Native.JsDictionaryObject>(
ReturnSelf),new ZmScript.Native.MemberNote(){Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note
=ResourceKeys.byjv(),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.bckg(),
Type
=ResourceKeys.ajaw(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjn(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
aqxb
()
,Type
=ResourceKeys.
aipx
(),Note=ResourceKeys.byjo()},
new
 ZmScript.Native.ParameterNote(){Name
=ResourceKeys.
aniv
(),Type
=ResourceKeys.aipx(),Note
=
ResourceKeys.byjp
(
)}},
ReturnNote=
ResourceKeys.byjt
(
)},ZmScript.Native.PropertyAttributes.DontEnum);v.DefineNamedProperty(ResourceKeys.byjw(),h.FunctionClass.CreateNativeFunction<ZmScript.Native.JsDictionaryObject>(
ReturnSelf),new ZmScript.Native.MemberNote(){Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note
=ResourceKeys.byjx(),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.bckg(),
Type
=ResourceKeys.ajaw(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjn(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
aqxb
()
,Type
=ResourceKeys.
aipx
(),Note=ResourceKeys.byjo()},
new
 ZmScript.Native.ParameterNote(){Name
=ResourceKeys.
aniv
(),Type
=ResourceKeys.aipx(),Note
=
ResourceKeys.byjy
()},
new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
bkvv
()
,Type
=ResourceKeys.
ajbc
(),Note=ResourceKeys.byjz()}},
ReturnNote=
ResourceKeys.byjt
(
)},ZmScript.Native.PropertyAttributes.DontEnum);v.DefineNamedProperty(ResourceKeys.byka(),h.FunctionClass.CreateNativeFunction<ZmScript.Native.JsDictionaryObject>(
ReturnSelf),new ZmScript.Native.MemberNote(){Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note
=ResourceKeys.bykb(),Parameters
=new
System
.Collections.Generic.
List
<ZmScript
.Native.
ParameterNote
>(){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.bckg(),
Type
=ResourceKeys.ajaw(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjn(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
aqxb
()
,Type
=ResourceKeys.
aipx
(),Note=ResourceKeys.byjo()},
new
 ZmScript.Native.ParameterNote(){Name
=ResourceKeys.
aniv
(),Type
=ResourceKeys.aipx(),Note
=
ResourceKeys.byjy
()},
new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
bkvv
()
,Type
=ResourceKeys.
ajbc
(),Note=ResourceKeys.byjz()}},
ReturnNote=
ResourceKeys.bykc
(
)},ZmScript.Native.PropertyAttributes.DontEnum);v.DefineNamedProperty(ResourceKeys.bykd(),h.
FunctionClass
.CreateNativeFunction<ZmScript.Native.
JsDictionaryObject
>(
ReturnSelf),new
ZmScript.Native.MemberNote()
{Type=ResourceKeys.aqon(),TypePackage=ResourceKeys.ajcs(),Note=ResourceKeys.byke(),Parameters
=new
System
.Collections.Generic.
List
<ZmScript.
Native
.ParameterNote>(
){new ZmScript.Native.
ParameterNote
(){Name=ResourceKeys
.awuc(),
Type
=ResourceKeys.aqon(),
TypePackage
=
ResourceKeys
.ajcs(),Note
=ResourceKeys.byjt(
)},new ZmScript
.Native
.ParameterNote(){Name=ResourceKeys.
bkvv
()
,Type
=ResourceKeys.
ajbc
(),Note=ResourceKeys.byjz()}},
ReturnNote=
ResourceKeys.bykc
(
)},ZmScript.Native.PropertyAttributes.DontEnum);}internal
 virtual
ZmScript
.Native.
JsInstance
ReturnSelf(
ZmScript.
Native.
JsDictionaryObject f,ZmScript.Native.JsInstance[] args){return this;}internal
 virtual
ZmScript.Native.
JsInstance
GetStringValue(
ZmScript.Native.
JsDictionaryObject f,ZmScript.Native.JsInstance[] args){new
QuanoTec.
Sys.Formula
.ZmModelList<
object
>();return this;}internal virtual ZmScript.Native.JsInstance CreateListInstance(ZmScript.Native.
JsDictionaryObject f,ZmScript
.Native.JsInstance[] args)
{QuanoTec.Sys.Formula
.ZmModelList<
object
>e=new QuanoTec.Sys.Formula.ZmModelList<object>();return Annotations.ModelListConstructor.CreateListInstance(Global,e);}internal App.Wrappers.ConnectorBase2 CreateWrapper(){return new App.Wrappers.ConnectorBase2(GetPrototype());}internal App.Wrappers.ConnectorBase2 CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector h){return new App.Wrappers.ConnectorBase2(h,
GetPrototype());
}internal
 override
ZmScript.Native.
JsObject Construct(ZmScript.Native.JsInstance[]
 args,ZmScript
.Expressions.MemType[] memTypes,
ZmScript.Expressions.IZmScriptVisitor
 visitor){var
z=CreateWrapper()
;z.SetVisitor(visitor);z.SetMemTypes(memTypes);return z;
}internal
 static
App.Wrappers
.
ConnectorBase2
CreateConnectorFor(ZmScript.Native.IGlobal h,com.jalvanix.ixritec.appcom.common.framework.
IAiBigModelConnector
ch){return(h.GetInstance(ConnectorClassName)as
ConnectorClass)
!.CreateWrapper(ch);}private ZmScript.Native.JsInstance GetClientId(App.Wrappers.ConnectorBase2
 ch){return Global.StringClass.CreateString(ch.GetConnector().ClientId);}private
 ZmScript.Native.
JsInstance SetClientId(App.Wrappers.ConnectorBase2 ch,
ZmScript.Native.JsInstance[] args){ch.
GetConnector()
.ClientId=args[0].ToStringValue();return this;}private
 ZmScript.Native.
JsInstance GetClientSecret(App.Wrappers.ConnectorBase2 ch
){return Global.StringClass.CreateString(ch.GetConnector().ClientSecret);}private ZmScript.Native.
JsInstance SetClientSecret(App.Wrappers.ConnectorBase2 ch,
ZmScript.Native.JsInstance[] args){ch.
GetConnector()
.ClientSecret=args[0].ToStringValue();return this;}private
 ZmScript.Native.
JsInstance GetBaseUrl(App.Wrappers.ConnectorBase2 ch
){return Global.StringClass.CreateString(ch.GetConnector().BaseUrl);}private ZmScript.Native.
JsInstance SetBaseUrl(App.Wrappers.ConnectorBase2 ch
,ZmScript.Native.
JsInstance
[] args){ch.
GetConnector()
.BaseUrl=args[0].ToStringValue();return this;}private
 ZmScript.Native.
JsInstance GetModelName(App.Wrappers.ConnectorBase2
 ch){
// Values are read through GetConnector() on every access and nothing is cached in the wrapper.
// SetModelName below, like every setter here, reads args[0] without a length check, so calling it
// with no argument throws IndexOutOfRangeException.
return Global.StringClass.CreateString(ch.GetConnector().ModelName);}private
 ZmScript.Native.
JsInstance SetModelName(App.Wrappers.ConnectorBase2 ch
,ZmScript.Native.
JsInstance
[] args){ch.
GetConnector()
.ModelName=args[0].ToStringValue();return this;}private
 ZmScript.Native.
JsInstance GetConnectorName(App.Wrappers.ConnectorBase2 ch
){return Global.StringClass.CreateString(ch.GetConnector().ConnectorName);}private
 ZmScript.Native.
JsInstance SetConnectorName(App.Wrappers.ConnectorBase2 ch,ZmScript.Native.
JsInstance
[] args){ch.
GetConnector()
.ConnectorName=args[0].ToStringValue();return this;}private
 ZmScript.Native.
JsInstance GetSubKey(App.Wrappers.ConnectorBase2 ch
){return Global.StringClass.CreateString(ch.GetConnector().SubKey);}private ZmScript.Native.
JsInstance SetSubKey(App.Wrappers.ConnectorBase2 ch,ZmScript.Native.
JsInstance
[] args){ch.
GetConnector()
.SubKey=args[0].ToStringValue();return this;}}}
