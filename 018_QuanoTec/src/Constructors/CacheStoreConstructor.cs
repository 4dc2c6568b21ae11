/*
 * Sets up a script-visible constructor: it takes its function name, installs a prototype built
 * from the global object class, and describes itself through a class note.
 */
using System;
using System.Security;
using DallaRen.Native;
using Core2;

namespace Constructors
{
    partial class CacheStoreConstructor : JsConstructor
    {
        internal override ClassNote GetClassNote()
        {
            ClassNote c = new ClassNote();
            c.Name = ClassName;
            c.Type = ClassName;
            c.SetTypePackageDb();
            c.Note = NoteStrings.CacheStoreNote();
            return c;
        }

        internal CacheStoreConstructor(IGlobal c)
            : base(c)
        {
            this.SetFunctionName(ClassName);

            // These flags stop scripts from replacing, listing or deleting the prototype.
            DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }
    }
}
