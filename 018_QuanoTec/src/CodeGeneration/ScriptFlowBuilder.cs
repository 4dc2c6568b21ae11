/*
 * Generates the script text that PageCodeWriter stores as a controller's ControllerKey.
 * GenerateScript saves the model, config and output buffer on the instance and resets a
 * ScriptBuilder. BuildFlow then fills the builder's class definition with one method holding two
 * steps and a string node. The whole class is finally rendered as ZmScript, and the saved values
 * remain readable afterwards through GetContext, GetConfig and GetOutput.
 */
using ActionModels;
using App.Export;
using Core;
using Core2;
using Nodes;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using DallaRen;

namespace CodeGeneration
{
    class ScriptFlowBuilder : ScriptHelper
    {
        #region 实例属性

        /// <summary>
        /// 模块生成器
        /// </summary>
        private GenerateModel m_controller;

        /// <summary>
        /// 模块生成器
        /// </summary>
        public GenerateModel GetContext
        {
            get { return this.m_controller; }
            private set { this.m_controller = value; }
        }

        /// <summary>
        /// 生成工具
        /// </summary>
        private InitConfig m_gen;

        /// <summary>
        /// 生成工具
        /// </summary>
        public InitConfig GetConfig
        {
            get { return this.m_gen; }
            private set { this.m_gen = value; }
        }

        /// <summary>
        /// 脚本构建 - 构建过程中的异常信息输出
        /// </summary>
        private StringBuilder m_sb;

        /// <summary>
        /// 脚本构建 - 构建过程中的异常信息输出
        /// </summary>
        public StringBuilder GetOutput
        {
            get { return this.m_sb; }
            private set { this.m_sb = value; }
        }

        #endregion

        #region 属性构造

        /// <summary>
        /// 输出普遍配置
        /// </summary>
        /// <param name="model">模块生成器</param>
        /// <param name="config">生成工具</param>
        /// <param name="output">脚本构建 - 构建过程中的异常信息输出</param>
        internal string GenerateScript(GenerateModel model, InitConfig config, StringBuilder output)
        {
            // These fields are overwritten on every call, so an instance reflects only its most
            // recent GenerateScript call.
            GetContext = model;
            GetConfig = config;
            GetOutput = output;

            ScriptBuilder builder = new ScriptBuilder();
            builder.Reset();

            ClassDef classDef = builder.ClassDef;
            SysGlobal global = config.GetSysGlobal();
            BuildFlow(classDef, global);

            // Rendering uses the same language type that BuildFlow passes to EmitStep.
            return builder.BuildScript(LanguageType.ZmScript);
        }

        /// <summary>
        /// 构建脚本流程
        /// </summary>
        /// <param name="classDef">脚本构建 - 脚本类定义</param>
        /// <param name="global">应用全局 - SysGlobal</param>
        private void BuildFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            // The catalog and registry created here are the same ones later passed to EmitStep.
            TypeRegistry registry = CreateFlow(catalog);

            // The method's third key, blxa, is also the value given to the string node below.
            MethodDef method = classDef.CreateMethod(ResourceKeys.blwz(), ResourceKeys.ahxr(), ResourceKeys.blxa());
            AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.aipx(), ResourceKeys.blxb());
            AppendStep(registry, method, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.blxc());
            // Base imports are added only after both steps have been appended through the
            // registry.
            registry.AddBaseImports();

            // The shape is created from the registry and cast with as; its value is then set to
            // the method's third key before it is emitted.
            SingleStringNode node = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
            node.SetValue(ResourceKeys.blxa());

            EmitStep(method, catalog, node, registry, global, LanguageType.ZmScript);
        }

        #endregion
    }
}
