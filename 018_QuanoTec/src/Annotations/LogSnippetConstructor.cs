/*
 * Builds the script constructor for the log snippet class, giving it a function name and a
 * prototype that is read-only, non-enumerable and non-deletable. Property lookups fall back to
 * that prototype, and constructing returns the constructor itself.
 */
namespace Annotations {
    using DallaRen.Native;
    using DallaRen.Expressions;
    using Core2;

    internal class LogSnippetConstructor : SnippetClassConstructor {

        internal static string LogClassName = ResourceKeys.LogSnippetClassName();

        private object state;

        internal object State {
            get {
                return state;
            }
            set {
                state = value;
            }
        }

        internal LogSnippetConstructor(IGlobal global) : base(global) {
            SetFunctionName(ResourceKeys.LogSnippetClassName());
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global) {
            base.Initialize(global);
            GetPrototype();
        }

        /// <summary>
        /// A prototype hit is copied into properties, so the next lookup of that name is answered
        /// locally; a name found in neither place returns null and is not stored.
        /// </summary>
        internal override Descriptor GetDescriptor(string name) {
            Descriptor descriptor = base.GetDescriptor(name);
            if (descriptor == null) {
                descriptor = GetPrototype().GetDescriptor(name);
                if (descriptor != null) {
                    properties.Put(name, descriptor);
                }
            }
            return descriptor;
        }

        internal override JsObject Construct(JsInstance[] parameters, MemType[] memTypes, IZmScriptVisitor visitor) {
            // The base result is discarded, so every construct call yields this same object.
            base.Construct(parameters, memTypes, visitor);
            return this;
        }
    }
}
