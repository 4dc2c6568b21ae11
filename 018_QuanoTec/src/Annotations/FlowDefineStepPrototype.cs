/*
 * Registers a script constructor for flow-define line wrappers and gives their shared prototype
 * eight string accessors that read and write fields of the wrapped FlowDefineLine model. The
 * constructor installs a fixed prototype object, and Initialize then defines the accessors on it,
 * so Initialize must run before scripts use those properties. Script code gets new objects from
 * Construct, which stores the caller's visitor and MemType list on a fresh wrapper. Host code
 * turns an existing line into a script object through ResolveInstance, which finds the registered
 * instance by TypeName2 and wraps the line on the same prototype.
 */
namespace Annotations
{
    using System;
    using DallaRen.Expressions;
    using DallaRen.Native;
    using Containers;
    using DataAccess;
    using a = Core2;

    internal class FlowDefineStepPrototype: Constructors.ModelScriptConstructor
    {
        /// <summary>
        /// Describes the type to the scripting layer: Name and Type are both TypeName2,
        /// SetTypePackageFramework marks its package, and Note takes a text from NativeStrings.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote classNote;
            classNote = new ClassNote { Name = TypeName2, Type = TypeName2 };
            classNote.SetTypePackageFramework();
            classNote.Note = a.NativeStrings.bzwf();
            return classNote;
        }
        internal FlowDefineStepPrototype(IGlobal global) :base(global)
        {
            // Uses the same NativeStrings call as TypeName2, so the function name is the same
            // string as the ClassNote name and the key that ResolveInstance looks up.
            SetFunctionName(a.NativeStrings.bktf());
            // The prototype property is read-only, non-enumerable and non-deletable, so scripts
            // can't replace or remove the object that Initialize later fills with accessors;
            // ObjectClass creates it with this constructor passed in.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }
        
        internal override void Initialize(IGlobal global)
        {
            // Base initialization runs first, and the accessors below are then added to the
            // prototype that the constructor installed.
            base.Initialize(global);
            JsObject prototype = GetPrototype();
            JsObject snoTarget = prototype;  
            // Each accessor pairs a getter and a setter whose signatures take the
            // FlowDefineLineWrapper, so they act on that wrapper's model. The same three steps
            // repeat for all eight properties: build the descriptor, mark it non-enumerable, and
            // define it on the prototype.
            TypedAccessorDescriptor<FlowDefineLineWrapper> snoDescriptor = new(global, prototype, a.NativeStrings.axkh(), new Func<FlowDefineLineWrapper , JsInstance>(GetSno), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetSno) );            
            // Non-enumerable, so the property is left out when a script enumerates an instance's
            // keys but can still be read and written by name.
            snoDescriptor.SetEnumerable(false);            
            snoTarget.DefineOwnProperty(snoDescriptor);
                    
            JsObject nameTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> nameDescriptor = new(global, prototype, a.NativeStrings.akez(), new Func<FlowDefineLineWrapper , JsInstance>(GetName), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetName) );            
            nameDescriptor.SetEnumerable(false);            
            nameTarget.DefineOwnProperty(nameDescriptor);
                    
            JsObject defineSnoTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> defineSnoDescriptor = new(global, prototype, a.NativeStrings.blga(), new Func<FlowDefineLineWrapper , JsInstance>(GetDefineSno), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetDefineSno) );            
            defineSnoDescriptor.SetEnumerable(false);            
            defineSnoTarget.DefineOwnProperty(defineSnoDescriptor);
                    
            JsObject fromStepTarget = prototype;  
            // The script-side name comes from blgb, but the accessor reads and writes the model's
            // FmDeStepSno; keep this pairing when renaming either side, and likewise for the
            // ToDeStepSno accessor below.
            TypedAccessorDescriptor<FlowDefineLineWrapper> fromStepDescriptor = new(global, prototype, a.NativeStrings.blgb(), new Func<FlowDefineLineWrapper , JsInstance>(GetFmDeStepSno), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetFmDeStepSno) );            
            fromStepDescriptor.SetEnumerable(false);            
            fromStepTarget.DefineOwnProperty(fromStepDescriptor);
                    
            JsObject toStepTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> toStepDescriptor = new(global, prototype, a.NativeStrings.blgc(), new Func<FlowDefineLineWrapper , JsInstance>(GetToDeStepSno), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetToDeStepSno) );            
            toStepDescriptor.SetEnumerable(false);            
            toStepTarget.DefineOwnProperty(toStepDescriptor);
                    
            JsObject fromPortTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> fromPortDescriptor = new(global, prototype, a.NativeStrings.blgd(), new Func<FlowDefineLineWrapper , JsInstance>(GetFromPort), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetFromPort) );            
            fromPortDescriptor.SetEnumerable(false);            
            fromPortTarget.DefineOwnProperty(fromPortDescriptor);
                    
            JsObject toPortTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> toPortDescriptor = new(global, prototype, a.NativeStrings.blge(), new Func<FlowDefineLineWrapper , JsInstance>(GetToPort), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetToPort) );            
            toPortDescriptor.SetEnumerable(false);            
            toPortTarget.DefineOwnProperty(toPortDescriptor);
                    
            JsObject cusFieldTarget = prototype;  
            TypedAccessorDescriptor<FlowDefineLineWrapper> cusFieldDescriptor = new(global, prototype, a.NativeStrings.bldd(), new Func<FlowDefineLineWrapper , JsInstance>(GetCusField), new Func<FlowDefineLineWrapper , JsInstance[] , JsInstance>(SetCusField) );            
            cusFieldDescriptor.SetEnumerable(false);            
            cusFieldTarget.DefineOwnProperty(cusFieldDescriptor);
        }
        /// <summary>
        /// Setters convert only the first argument with ToStringValue and store it on the wrapper's
        /// model, and any extra arguments are ignored. An empty args array makes args[0] throw
        /// IndexOutOfRangeException. The value returned is this constructor, not the wrapper.
        /// </summary>
        JsInstance SetSno(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().Sno = args[0].ToStringValue();
            return this;
        }
        /// <summary>
        /// Each read builds a fresh script string from the model's current value, so changes that
        /// host code makes to the model show up on the next read.
        /// </summary>
        JsInstance GetSno(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().Sno);
        }
        /// <summary>
        /// Casts the target with as, so a target that is not a FlowDefineLineWrapper becomes null
        /// and the next line throws NullReferenceException. It instantiates the first MemType
        /// stored by Construct with the wrapper's visitor, so that list must hold at least one
        /// entry.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target , JsInstance[] args)
        {
            var wrapper=target as FlowDefineLineWrapper;
            return wrapper.InstantiateType(wrapper.GetMemTypes()[0] ,wrapper.GetVisitor() );
        }
        /// <summary>
        /// Creates a wrapper on the shared prototype without passing a line, so the accessors
        /// defined in Initialize apply to it.
        /// </summary>
        internal FlowDefineLineWrapper NewInstance()
        {
            return new FlowDefineLineWrapper(GetPrototype());
        }
        /// <summary>
        /// Wraps an existing line on the same prototype, so script accessors read and set that
        /// line's fields.
        /// </summary>
        internal FlowDefineLineWrapper WrapLine(QuanoTec.Sys.Formula.FlowDefineLine line)
        {
            return new FlowDefineLineWrapper(line, GetPrototype());
        }
        /// <summary>
        /// Gets a fresh wrapper from NewInstance, then stores the visitor and MemType list that
        /// GetStringValue later reads.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args , MemType[] memTypes , IZmScriptVisitor visitor)
        {
            FlowDefineLineWrapper jsObject = NewInstance();              
            jsObject.SetVisitor( visitor);
            jsObject.SetMemTypes(memTypes );
            return jsObject;
        }
        /// <summary>
        /// If no instance is registered under TypeName2, or the registered instance is another
        /// type, the as cast yields null and the call to WrapLine throws NullReferenceException.
        /// </summary>
        internal static FlowDefineLineWrapper ResolveInstance(IGlobal global , QuanoTec.Sys.Formula.FlowDefineLine line)
        {
            return (global.GetInstance(TypeName2) as FlowDefineStepPrototype).WrapLine(line);
        }
        /// <summary>
        /// Static string read once when the type is initialized; it serves as the lookup key for
        /// ResolveInstance and as the ClassNote name and type.
        /// </summary>
        internal static string TypeName2=a.NativeStrings.bktf();
        JsInstance GetName(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().Name);
        }
        JsInstance SetName(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().Name = args[0].ToStringValue();
            return this;
        }
        JsInstance GetDefineSno(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().DefineSno);
        }
        JsInstance SetDefineSno(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().DefineSno = args[0].ToStringValue();
            return this;
        }
        JsInstance GetFmDeStepSno(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().FmDeStepSno);
        }
        JsInstance SetFmDeStepSno(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().FmDeStepSno = args[0].ToStringValue();
            return this;
        }
        JsInstance GetToDeStepSno(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().ToDeStepSno);
        }
        JsInstance SetToDeStepSno(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().ToDeStepSno = args[0].ToStringValue();
            return this;
        }
        JsInstance GetFromPort(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().FromPort);
        }
        JsInstance SetFromPort(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().FromPort = args[0].ToStringValue();
            return this;
        }
        JsInstance GetToPort(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().ToPort);
        }
        JsInstance SetToPort(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().ToPort = args[0].ToStringValue();
            return this;
        }
        JsInstance GetCusField(FlowDefineLineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetModel().CusField);
        }
        /// <summary>
        /// As with every setter here, ToStringValue converts the argument before it is stored, so
        /// the model field always receives a string.
        /// </summary>
        JsInstance SetCusField(FlowDefineLineWrapper wrapper , JsInstance[] args)
        {
            wrapper.GetModel().CusField = args[0].ToStringValue();
            return this;
        }
    }
}
