/*
 * Wraps a native file database as a script object using the prototype of the clone passed in. The
 * database-class constructor creates these wrappers, and its methods read the database through
 * GetDataBase to list, drop or obtain collections. The visitor is held here for later retrieval by
 * callers.
 */
namespace App.Wrappers
{
    using System;
    internal class FileDbDataBaseObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.db.FileDbDataBase dataBase;
        private DallaRen.Expressions.IZmScriptVisitor visitor;
        internal FileDbDataBaseObject(DallaRen.Native.JsObject clone) : base(clone)
        {
            SetDataBase(new com.jalvanix.ixritec.appcom.common.db.FileDbDataBase());
        }
        internal FileDbDataBaseObject(com.jalvanix.ixritec.appcom.common.db.FileDbDataBase value, DallaRen.Native.JsObject clone) : base(clone)
        {
            SetDataBase(value);
        }
        internal virtual com.jalvanix.ixritec.appcom.common.db.FileDbDataBase GetDataBase()
        {
            return dataBase;
        }
        internal virtual void SetDataBase(com.jalvanix.ixritec.appcom.common.db.FileDbDataBase value)
        {
            dataBase = value;
        }
        internal DallaRen.Expressions.IZmScriptVisitor GetVisitor()
        {
            return visitor;
        }
        internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor value)
        {
            visitor = value;
        }
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            DallaRen.Native.JsInstance value;
            // Whether or not the property exists, anything that is not a ClassObject, including a
            // missing value, ends in the exception below.
            this.TryGetValue(Core2.ResourceKeys.bryq(), out value);
            DallaRen.Native.ClassObject classObject = value as DallaRen.Native.ClassObject;
            if (classObject == null)
            {
                throw new Exception(Core2.ResourceKeys.bryr());
            }
            return classObject;
        }
    }
}
