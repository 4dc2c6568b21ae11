/*
 * Builds one generated script for an init configuration. A fresh ScriptBuilder is reset, a base
 * method is added to its class definition, and the virtual WriteScript hook can add more methods
 * to the same class. The class is then rendered as ZmScript text.
 */
namespace CodeGeneration
{
    class ScriptGenerator2 : Core.ScriptHelper
    {
        internal string GenerateScript(QuanoTec.Tools.SoftInit.InitConfig initConfig)
        {
            App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
            // ClassDef is read only after Reset, so the definition used below belongs to the reset
            // builder.
            builder.Reset();
            Nodes.ClassDef classDef = builder.ClassDef;

            QuanoTec.Sys.Model.SysGlobal sysGlobal = initConfig.GetSysGlobal();
            //添加基础Bean
            AddBaseBean(classDef, sysGlobal);
            //添加配置bean
            WriteScript(classDef, sysGlobal);

            // Rendering happens after both the base method and any WriteScript additions are on
            // classDef.
            return builder.BuildScript(DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Empty here; an override adds its own methods to the same class definition after the base
        /// one.
        /// </summary>
        internal virtual void WriteScript(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        { }
        //基础Bean
        void AddBaseBean(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            // Each method gets its own catalog, and CreateFlow binds the registry to that
            // catalog's field sets.
            Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
            App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
            Nodes.MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.blwz(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.blxa());
            // Each AppendStep declares one method parameter and registers the matching type, so
            // the method ends up with two parameters.
            Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.akeu(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.blxb());
            Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.blxc());
            registry.AddBaseImports();
            // The root shape is filled with blxa, the same value passed as the method's third
            // argument. EmitStep then adds the root to the catalog and renders the method body.
            var root = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), registry) as ActionModels.SingleStringNode;
            root.SetValue(Core2.ResourceKeys.blxa()); //初始化组装
            Core.ScriptHelper.EmitStep(method, catalog, root, registry, sysGlobal);
        }
    }
}
