/*
 * Script constructor whose property lookup falls back to its prototype object, so names missing
 * from the constructor itself resolve to members defined on the prototype.
 */
using System;
using DallaRen.Native;

namespace AndroidWriting
{
    [Serializable]
    abstract class ConstructorBase : JsConstructor
    {
        internal ConstructorBase(IGlobal global)
            : base(global)
        {
            
        }
        protected ConstructorBase(IGlobal global, JsObject pt)
            : base(global,pt)
        {
           
        }
        internal override Descriptor GetDescriptor(string name)
        {
            Descriptor desc = base.GetDescriptor(name);
            if (desc == null)
            {
                // Consulted only on a miss, so an own entry shadows a prototype entry of the same
                // name.
                desc = GetPrototype().GetDescriptor(name);
            }
            return desc;
        }
    }


}
