/*
 * Wraps a native file-database collection as a script object whose prototype comes from the clone
 * passed in. The collection-class constructor creates these wrappers, and its native methods reach
 * the collection through GetCollection. The visitor is held here so that callers can retrieve it
 * later.
 */
namespace App.Wrappers
{
    using System;
    internal class FileDbCollectionObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.db.FileDbCollection collection;
        private DallaRen.Expressions.IZmScriptVisitor visitor;
        internal FileDbCollectionObject(DallaRen.Native.JsObject clone) : base(clone)
        {
            SetCollection(new com.jalvanix.ixritec.appcom.common.db.FileDbCollection());
        }
        internal FileDbCollectionObject(com.jalvanix.ixritec.appcom.common.db.FileDbCollection value, DallaRen.Native.JsObject clone) : base(clone)
        {
            SetCollection(value);
        }
        internal virtual com.jalvanix.ixritec.appcom.common.db.FileDbCollection GetCollection()
        {
            return collection;
        }
        internal virtual void SetCollection(com.jalvanix.ixritec.appcom.common.db.FileDbCollection value)
        {
            collection = value;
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
            // The lookup result is not checked, so a missing property leaves value null and ends
            // in the exception below, as does a value of any other type.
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
