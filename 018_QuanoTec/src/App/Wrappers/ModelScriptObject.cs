/*
 * Wraps a ModelBase as a script object and moves the model, plus its TestExtData hash, into and
 * out of a ZmHash. CopyTo makes its copy by writing this object into a fresh ZmHash with
 * toJsonData and reading that hash into the target with FromJsonData. The copy therefore carries
 * exactly what those two methods write and read. The visitor field is only stored and read here.
 * ModelScriptConstructor.Construct sets it.
 */
using com.jalvanix.ixritec.appcom.common.framework;


namespace App.Wrappers
{
    // Discription: 客户端/服务端共用-测试模型
    class ModelScriptObject : DallaRen.Native.JsObject, Storage.IHashJsonWriter
    {
        private ModelBase model;
        private DallaRen.Expressions.IZmScriptVisitor visitor;
        internal ModelScriptObject(DallaRen.Native.JsObject c) : base(c) {
            // A virtual method is called from the constructor, so an override runs before any
            // derived constructor body.
            InitializeModel();
        }
        internal virtual void InitializeModel() {
            Model(new ModelBase());
        }
        public void toJsonData(ZmHash hash) {
            Model().toJsonData(hash);
            // The extra hash goes under its own key after the model's fields, and FromJsonData
            // reads back that same key.
            hash.SetValue(Core2.ResourceKeys.bqcg(), Model().TestExtData);           
        }
        // Summary: 从ZmHash对象中提取该对象所需要数据-对应打包数据
        public void FromJsonData(ZmHash c) {
            Model().fromJsonData(c);
            Model().TestExtData = c.GetHashValue(Core2.ResourceKeys.bqcg());
        }
        // Summary: 深拷贝 该对象配合ZmHash的toJsonData和fromJsonData实现自我的深拷贝
        public void CopyTo(ModelScriptObject c) {
            ZmHash e = new ZmHash();
            toJsonData(e);
            c.FromJsonData(e);
        }
        internal ModelScriptObject(ModelBase c, DallaRen.Native.JsObject e)
            : base(e) {
            Model(c);
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual ModelBase Model() {
            return model;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void Model(ModelBase c) {
            model = c;
        }
        public override void setValue(object val)
        {
            // A value that is not a ModelBase leaves the model null, because `as` yields null.
            Model(val as ModelBase);
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Expressions.IZmScriptVisitor Visitor() {
            return visitor;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Visitor(DallaRen.Expressions.IZmScriptVisitor c) {
            visitor = c;
        }
    }
}
