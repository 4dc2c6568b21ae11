/*
 * Exposes a MainModel to scripts and serializes it through a ZmHash. toJsonData writes the model's
 * own fields and then TestExtData under a separate key, and FromJsonData reads both back. CopyTo
 * uses that pair to move one wrapper's model data into another. The model comes from
 * InitializeModel, the constructor argument, or setValue.
 */
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers
{
    internal class MainModelObject : JsObject, Storage.IHashJsonWriter
    {
        private com.jalvanix.ixritec.appcom.common.framework.MainModel MainModel;
        private IZmScriptVisitor Visitor;

        internal MainModelObject(JsObject prototype) : base(prototype) {
            // Virtual, so a subclass can supply a different model; it runs before the subclass
            // constructor body.
            InitializeModel();
        }
        internal virtual void InitializeModel()
        {
            SetModel(new com.jalvanix.ixritec.appcom.common.framework.MainModel());
        }

        #region ZmHashBase接口实现
        public void toJsonData(ZmHash hash)
        {
            GetModel().toJsonData(hash);
            // TestExtData is stored under its own key after the model's fields, and FromJsonData
            // reads it back from that same key.
            hash.SetValue(Core2.ResourceKeys.bqcg(), GetModel().TestExtData);
        }

        public void FromJsonData(ZmHash hash)
        {
            GetModel().fromJsonData(hash);
            GetModel().TestExtData = hash.GetHashValue(Core2.ResourceKeys.bqcg());
        }

        public void CopyTo(MainModelObject model)
        {
            // Only what toJsonData writes reaches the target, through the target's own
            // FromJsonData; other model state is not carried over.
            ZmHash cloneData = new ZmHash();
            toJsonData(cloneData);
            model.FromJsonData(cloneData);
        }
        #endregion

        internal MainModelObject(com.jalvanix.ixritec.appcom.common.framework.MainModel MainModel, JsObject prototype) : base(prototype)
        {
            this.SetModel(MainModel);
        }

        internal virtual com.jalvanix.ixritec.appcom.common.framework.MainModel GetModel()
        {
            return MainModel;
        }
        internal virtual void SetModel(com.jalvanix.ixritec.appcom.common.framework.MainModel value)
        {
            MainModel = value;
        }
        public override void setValue(object val)
        {
            // Any value that is not a MainModel, including null, leaves the model null because the
            // as cast fails.
            SetModel(val as com.jalvanix.ixritec.appcom.common.framework.MainModel);
        }
        internal IZmScriptVisitor GetVisitor()
        {
            return Visitor;
        }
        internal void SetVisitor(IZmScriptVisitor value)
        {
            Visitor = value;
        }
    }
}
