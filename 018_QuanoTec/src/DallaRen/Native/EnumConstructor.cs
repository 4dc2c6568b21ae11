/*
 * Constructor for script enums. Its prototype gets toString and valueOf, which read an
 * EnumValueObject, and its factories create values that share this prototype. SetDeclaration must
 * be called before InitializeEnum and EnsureStaticInit, because both of them read Declaration.
 */
namespace DallaRen.Native
{
    public class EnumConstructor : JsConstructor
    {
        internal bool staticInitialized = false;
        private DallaRen.Expressions.EnumDeclaration declaration;

        internal EnumConstructor(IGlobal global) : base(global)
        {
        }

        internal override void Initialize(IGlobal global)
        {
            JsObject o = GetPrototype();

            // Both functions are DontEnum, so they do not show up when the prototype's properties
            // are enumerated.
            o.DefineProperty(Core2.ResourceKeys.ToStringFunctionName(), global.FunctionClass.CreateEmptyFunctionObject<JsDictionaryObject>(GetStringValue), PropertyAttributes.DontEnum);
            o.DefineProperty(Core2.ResourceKeys.ValueOfFunctionName(), global.FunctionClass.CreateEmptyFunctionObject<JsDictionaryObject>(GetValue), PropertyAttributes.DontEnum);
        }

        internal virtual JsInstance GetValue(JsDictionaryObject this_obj, JsInstance[] args)
        {
            // The receiver must be an EnumValueObject. For any other object the as-cast gives null
            // and the call throws.
            int value = (this_obj as Bindings.EnumValueObject).GetIntValue();
            return Global.NumberClass.CreateInstance(value);
        }

        internal virtual JsInstance GetStringValue(JsDictionaryObject this_obj, JsInstance[] args)
        {
            string text = (this_obj as Bindings.EnumValueObject).ToString();
            return Global.StringClass.CreateInstance(text);
        }

        internal Bindings.EnumValueObject CreateEnumValue(int value)
        {
            return new Bindings.EnumValueObject(value, GetPrototype());
        }

        internal Bindings.EnumValueObject CreateNamedEnumValue(int value, string raw)
        {
            return new Bindings.EnumValueObject(value, raw, GetPrototype());
        }

        internal Bindings.EnumValueObject CreateEmptyEnumValue()
        {
            return new Bindings.EnumValueObject(GetPrototype());
        }

        internal DallaRen.Expressions.EnumDeclaration Declaration
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return declaration; }
        }

        internal void SetDeclaration(DallaRen.Expressions.EnumDeclaration value)
        {
            declaration = value;
        }

        internal void InitializeEnum()
        {
            SetFunctionName(Declaration.GetName());
            DefineProperty(JsFunction.PrototypeKey, Global.ObjectClass.CreateInstance(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// The flag is set only after InitStaticCore returns, so an exception leaves it false and
        /// the next call retries.
        /// </summary>
        internal void EnsureStaticInit(DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            if (!staticInitialized)
            {
                InitStaticCore(visitor);
                staticInitialized = true;
            }
        }

        protected virtual void InitStaticCore(DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            //静态属性初始化
            int defaultId = 0;
            foreach (DallaRen.Expressions.EnumConstant item in this.Declaration.Constants)
            {
                ExecutionVisitor enumitem_initor = visitor as ExecutionVisitor;
                if (enumitem_initor != null)
                    enumitem_initor.ExecuteEnumConstantDecl(item, this, ref defaultId);
            }
        }
    }
}
