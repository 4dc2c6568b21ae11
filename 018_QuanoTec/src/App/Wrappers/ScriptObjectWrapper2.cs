/*
 * Formula object used by the script engine: it holds a DataService and a visitor, and through
 * IDbProviderHolder it hands the DataService out as the database provider.
 */
using System;
using System.Web;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using QuanoTec;
using Newtonsoft.Json;
 
 
namespace App.Wrappers
{
    /// <summary>
    /// 公式对象，引擎使用
    /// </summary>
    internal class ScriptObjectWrapper2 : JsObject, IDbProviderHolder
    {

        App.Localization.DataService dataService;
        internal virtual App.Localization.DataService GetDataService()
        {
            return dataService;
        }
        internal virtual void SetDataService(App.Localization.DataService value)
        {
            dataService = value;
        }

        internal ScriptObjectWrapper2(JsObject prototype) : base(prototype)
        {
            // Without a supplied service the object gets its own new DataService.
            SetDataService(new App.Localization.DataService());
        }


        internal ScriptObjectWrapper2(App.Localization.DataService v, JsObject prototype)
            : base(prototype)
        {
           SetDataService(v);
        }

         IZmScriptVisitor visitor;
        internal IZmScriptVisitor  GetVisitor()
        {
            return visitor;
        }
        internal void SetVisitor(IZmScriptVisitor  value)
        {
            visitor =value;
        }
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            JsInstance rv = null;
            // Reads the property keyed by bryq. If it is absent or not a ClassObject, an Exception
            // with the bryr message is thrown, so a returned value is never null.
            TryGetValue(Core2.ResourceKeys.bryq(), out rv);
            DallaRen.Native.ClassObject co = rv as DallaRen.Native.ClassObject;
            if (co == null)
                throw new Exception(Core2.ResourceKeys.bryr());
            return co;
        }

        public DataAccess2.IDbProvider ProvideDb()
        {
            // Returns whatever SetDataService last stored, including null.
            return this.GetDataService();
        }
    }
}
