#nullable enable
namespace DataAccess{using
com.jalvanix.ixritec.appcom.common.db;class ModelList<T0>:
System.
Collections.Generic.
List<T0
>,App.Localization.
IAccessControl,DataAccess2.IDbProvider{public
 BaseProvider GetCurDb(){throw new
System.NotSupportedException();}public
 string ResolveKey(string s){throw new
System.NotSupportedException();}public
 string ResolveKeyWithDefault(string s,object o){throw
new System.NotSupportedException();}}}
