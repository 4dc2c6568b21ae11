/*
 * Exposes a ModelList of objects to scripts as an array-like JsObject. Keys that parse as integers
 * map to list positions for reads and writes, and EnumerateKeys yields "0" up to Count-1 as
 * strings. EnumerateValues yields each element as a JsObject, and keys that are not indices fall
 * back to the base object's properties. ProvideDb hands out the list itself as the IDbProvider.
 */
#nullable enable
namespace App.Wrappers{
using
System.Collections.Generic;
using
System.Runtime.CompilerServices;
using
DallaRen.Native
;using
ModelList=DataAccess.ModelList<object>;using
O=DallaRen.Native.JsObject;using ZmScript=DallaRen;
/// <summary>
/// The first constructor starts with an empty list, and the second adopts the list passed in; the !
/// only silences the nullable warning, so a null argument is stored as null.
/// </summary>
[System.Reflection.DefaultMember("Item")]
class ModelListObject:
O,
DataAccess2.IDbProviderHolder,
App.Localization.IBridgeContext
{private ModelList modelList;[SpecialName]
internal virtual ModelList GetModelList(){return modelList;}[SpecialName]
internal virtual void SetModelList(ModelList value){modelList=value;}internal ModelListObject(O p):base(p){SetModelList(new ModelList());}internal
 ModelListObject(ModelList?
own
,O
p)
:base(p)
{SetModelList(own
!);}internal
 void
AddItem(
O json
)=>GetModelList().Add(json);[SpecialName]
internal
 int GetCount
(){
// In GetByValue, key 2 gives num 2.0 and intNum 2, so GetItem(2) runs; key 1.5 truncates to 1,
// which is not equal to 1.5, so it reads the base property named by key.ToString().
return
GetModelList
().Count;
}private
 ZmScript.Expressions.
IZmScriptVisitor visitor;[SpecialName]
internal
 ZmScript.Expressions.
IZmScriptVisitor GetVisitor(){return visitor;}[SpecialName]
internal
 void
SetVisitor(
ZmScript.Expressions.
IZmScriptVisitor h
){visitor=h;}internal
 override
System
.Collections.Generic.
IEnumerable<string
>EnumerateKeys()
{for(var
i=0;
i<
GetModelList
().Count;
i++){yield
return
i.ToString();}}internal
 override
System
.Collections.Generic.
IEnumerable<ZmScript.Native.JsInstance
>EnumerateValues()
{foreach
(JsObject
c in
GetModelList
())
{yield
return c;}
}[SpecialName]
internal
 override
JsInstance GetProperty(string
name)
{int
i;if(int.TryParse
(name,out i)&&i>=0&&i<GetModelList().Count)
{return
GetItem(i);}
// int.TryParse also accepts a sign and surrounding spaces, so the parsed index is checked against
// the list bounds before GetItem. The JsInstance path checks for negative values first.
return base
.GetProperty(name);}[SpecialName]
internal
 override
void
SetProperty(
string
s,
JsInstance
value)
{int
i;if(int.TryParse
(s,out i))
{SetItem(i,value);
}else
{base.SetProperty(s,
value);
}}internal
 void
SetItem(int
index,
JsInstance
value)
{
// A null value, or one that is not a JsObject (for which as yields null), is stored as null.
JsObject?
v=null;
if(value!=null){v=value
as JsObject;
}
// The List indexer only replaces an existing element and never appends, so index must lie in
// 0..Count-1.
GetModelList
()[index]=v!;
}internal
 JsObject
GetItem(
int num)
=>
(GetModelList
()[num]
as
O)!;public DataAccess2.IDbProvider
ProvideDb
(
)=>
GetModelList
();[SpecialName]
internal
 override
JsInstance
GetByValue(
JsInstance key)
{double num=key.
ToNumber
();int intNum=(int)num;if(intNum==
num
&&intNum>=0)
{return
GetItem(intNum);}
else{return
base
.GetProperty(key.ToString());}}[SpecialName]
internal
 override
void
SetByValue(
JsInstance key,
JsInstance
value)
{double num=key.
ToNumber
();int intNum=(int)num;if(intNum==
num
&&intNum>=0)
{SetItem(intNum,value);
}else
{base.SetProperty(key.ToString(),
value);}
}}}
