/*
 * Exercises the script engine through QfTestUtil over named test scripts. Most tests take isRun:
 * when it is true they execute the file list and compare a result, either the SString value of the
 * returned hash or the result's ToString text; when it is false they generate code for
 * genLanguageType and only check that the output dictionary is not null. In each list the last
 * name is the entry script and earlier names are dependencies it can resolve. Tests without flags
 * fix the target language themselves. TestOrmMainSub instead runs a function on the entry class
 * with a fresh hash.
 */
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen;
using Dict = DallaRen.Native.JsDictionaryObject;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Global;
using Utilities;
using Binding;
using App.Caching;

namespace QuanoTec.TestLib
{
    public class TestScriptCommon
    {
        public void TestInt(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "Int_ZmProject" };
            if (isRun)
            {
                // RunListReturnHash gives null when the result is not a hash object, so
                // GetStringValue would then throw instead of failing the assertion.
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                // Code generation is only checked for a non-null dictionary; the contents of the
                // generated files are not compared.
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        public void TestLong(bool isRun, LanguageType genLanguageType)
        {
            // The same expected SString is used for every numeric-type script, so each of them
            // must produce identical text.
            var list = new[] { "Long_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        public void TestNullableDecimal(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "NullableDecimal_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        public void TestFloat(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "Float_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        public void TestDouble(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "Double_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        
        public void TestWhile(bool isRun, LanguageType genLanguageType)
        {
            // The While script is held to the same expected SString as the numeric-type scripts.
            var list = new[] { "While_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        /// <summary>
        /// 测试interface包的写法
        /// </summary>
        public void TestInterfaceWrite(bool isRun, LanguageType genLanguageType)
        {
            var file1 = "InterfaceWrite_ZmInterface1";
            var file2 = "InterfaceWrite_ZmInterface2";
            var file3 = "InterfaceWrite_ZmInterface3";
            // The three interface files come first and the project file last, because
            // LoadScriptFile treats the last name as the entry.
            var allFile = new[] { file1, file2, file3, "InterfaceWrite_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(allFile);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(allFile, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        /// <summary>
        /// 测试继承interface遍历
        /// </summary>
        public void TestInherit(bool isRun, LanguageType genLanguageType)
        {
            var file1 = "Inherit_ZmInterface1";
            var file2 = "Inherit_ZmInterface2";
            // The project file is last, so it is the entry that resolves both inherited interface
            // files.
            var allFile = new[] { file1, file2, "Inherit_ZmProject" };
            if (isRun)
            {
                var hash = QfTestUtil.RunListReturnHash(allFile);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(allFile, genLanguageType);
                Assert.IsNotNull(dic);

            }
        }
        /// <summary>
        /// 测试泛型
        /// </summary>
        public void TestGeneric(bool isRun, LanguageType genLanguageType)
        {
            var allFile = new[] { "Generic_ZmClass1", "Generic_ZmClass2", "Generic_ZmProject" };
            if (isRun)
            {
                // Here the raw result is compared through ToString rather than read from a hash.
                var result = QfTestUtil.RunListCommon(allFile);
                Assert.AreEqual(result.ToString(),"输出三遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(allFile, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }

        public void TestProperty(bool isRun, LanguageType genLanguageType)
        {
            var file1 = "Property_ZmClass1";
            // This test always executes the scripts, with the project file as the entry, and
            // expects the text "ttxt".
            var result = QfTestUtil.RunListCommon(new[] { file1, "Property_ZmProject" });
            Assert.AreEqual(result.ToString(), "ttxt");
        }

        /// <summary>
        /// 测试main函数注释
        /// </summary>
        public void TestComment(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] {"Comment_ZmProject" };
            list = new[] { "Comment_ZmProjectMain" };
            // The list passed on is this last assignment, so Comment_ZmProject2 is the script
            // under test.
            list = new[] { "Comment_ZmProject2" };
            if (isRun)
            {
                var result = QfTestUtil.RunListCommon(list);
                Assert.AreEqual(result.ToString(), "输出三遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }

        /// <summary>
        /// 测试main函数addtxt时运行到预编译类
        /// </summary>
        public void TestPreCompile(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "PreCompile_ZmProject" };
            // PreCompile_ZmProjectMain is the list actually used; the expected text matches the
            // generic and comment tests.
            list = new[] { "PreCompile_ZmProjectMain" };
            if (isRun)
            {
                var result = QfTestUtil.RunListCommon(list);
                Assert.AreEqual(result.ToString(), "输出三遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }

        /// <summary>
        /// 测试array和hash类型
        /// </summary>
        public void TestList(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "List_ZmProject" };
            if (isRun)
            {
                var result = QfTestUtil.RunListCommon(list);
                // The list test expects "输出二遍", unlike the tests above it that expect "输出三遍".
                Assert.AreEqual(result.ToString(), "输出二遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        /// <summary>
        /// 回调函数
        /// </summary>
        public void TestCallBack(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "CallBack_ZmProject" };
            if (isRun)
            {
                var result = QfTestUtil.RunListCommon(list);
                Assert.AreEqual(result.ToString(), "输出二遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
        /// <summary>
        /// 测试try和catch语法
        /// </summary>
        public void TestTryCatch(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] {"TryCatch_ZmProject"};
            if (isRun)
            {
                var result = QfTestUtil.RunListCommon(list);
                Assert.AreEqual(result.ToString(), "输出二遍");
            }
            else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }

        /// <summary>
        /// Every test reads Assert, so it must be set before any test method is called; otherwise
        /// the first assertion throws a null reference.
        /// </summary>
        public IAssertTest Assert { get; set; }

        /// <summary>
        /// 测试静态函数和静态变量
        /// </summary>
        public void TestStatic()
        {
            // This test both executes the scripts and generates WinCSharp code from the same file
            // list, so both paths must succeed.
            var fileList = new[] { "Static_ZmClass1", "Static_ZmProject" };
            var result = QfTestUtil.RunListCommon(fileList);
            Assert.AreEqual(result.ToString(), "输出三遍");
            
            var dic = QfTestUtil.OutPutList(fileList, LanguageType.WinCSharp);
            Assert.IsNotNull(dic);
        }

        /// <summary>
        /// 测试方法和变量多实例存储
        /// </summary>
        public void TestMethodMutiInstance()
        {
            // Like TestStatic, this checks execution output first and then C# generation for the
            // same two files.
            var fileList = new[] { "MutiInstance_ZmClass", "MutiInstance_ZmProject" };
            var result = QfTestUtil.RunListCommon(fileList);
            Assert.AreEqual(result.ToString(), "输出三遍");

            var dic = QfTestUtil.OutPutList(fileList, LanguageType.WinCSharp);
            Assert.IsNotNull(dic);
        }

        public void Initialize()
        {
        }

        public void TestDateTime()
        {
            // This is a generation-only check with a fixed target of WinCSharp; the script is
            // never executed.
            var dic = QfTestUtil.OutPutList(new[] { "Datetime_ZmProject" }, LanguageType.WinCSharp);
            Assert.IsNotNull(dic);
        }
        /// <summary>
        /// 测试注解
        /// </summary>
        public void TestAnnotations()
        {
            var file = "Annotations_ZmProject";
            // Annotations are checked only through WinJava output.
            var dic = QfTestUtil.OutPutList(new[] { file }, LanguageType.WinJava);
            Assert.IsNotNull(dic);
        }
        /// <summary>
        /// 测试orm
        /// </summary>
        public void TestOrm()
        {
            var exprFile = "OrmFrame_ZmExpression";
            var mainFile = "OrmFrame_ZmMain";
            // The expression file is listed before the main file, so the main file is the entry.
            var dic = QfTestUtil.OutPutList(new[] { exprFile, mainFile }, LanguageType.WinCSharp);
            Assert.IsNotNull(dic);
        }
        /// <summary>
        /// 测试file
        /// </summary>
        public void TestFile()
        {
            // The file script is checked only through WinPHP generation.
            var dic = QfTestUtil.OutPutList(new[] { "File_ZmProject" }, LanguageType.WinPHP);
            Assert.IsNotNull(dic);
        }
        /// <summary>
        /// 测试OrmServiceMapping
        /// </summary>
        public void TestOrmServiceMapping()
        {
            var list = serviceMappingFiles();
            // Files are first written under the relative path "source/takeaway/php", and then the
            // same list is generated again into a dictionary for the assertion.
            QfTestUtil.OutPutPath(list, LanguageType.WinPHP, "source/takeaway/php");
            var dic = QfTestUtil.OutPutList(list, LanguageType.WinPHP);
            Assert.IsNotNull(dic);
        }

        /// <summary>
        /// This is shared by TestOrmServiceMapping and TestOrmMainSub. The service main file is
        /// last, so it is the entry only when this list is used on its own.
        /// </summary>
        private string[] serviceMappingFiles()
        {
            var serviceMappingPipeLine = "OrmServiceMapping_ZmPipeline";
            var mainFile = "OrmServiceMapping_ZmMain";
            var modelType = "OrmServiceMapping_ZmModelType";
            var serviceSub = "OrmServiceMapping_ZmServiceSub";
            var servicMain = "OrmServiceMapping_ZmServiceMain";
            var list = new[] { serviceMappingPipeLine, mainFile, modelType, serviceSub, servicMain };
            return list;
        }

        public void TestOrmMainSub()
        {
            var testfile = "TestOrmMainSub_ZmProject";
            var testdbfile = "TestDB_ZmTestDB";
            var modelMainSub = "OrmMainSub_ZmModelMainSub";
            var modelMain = "OrmMainSub_ZmModelMain";
            var modelSub = "OrmMainSub_ZmModelSub";
            var onlyMainCustomerView = "OrmMainSub_ZmOnlyMainCustomerView";
            var onlyMainPageView = "OrmMainSub_ZmOnlyMainPageView";
            var MainSubView = "OrmMainSub_ZmMainSubView";
            var OnlyMainModel = "OrmMainSub_ZmOnlyMainModel";

            var serviceList = serviceMappingFiles();

            // These files follow the service-mapping list, so OnlyMainModel, as the final name,
            // becomes the entry script.
            var otherList = new[] { testdbfile, testfile, modelMainSub, modelMain, modelSub, onlyMainCustomerView, MainSubView, onlyMainPageView, OnlyMainModel };

            var allFile = new List<string>();
            allFile.AddRange(serviceList);
            allFile.AddRange(otherList);
            var list = allFile.ToArray();

            RunFileReturnHash(list);
        }

        private ZmHash RunFileReturnHash(string[] list)
        {
            var analyzeOption = new ScriptBinding();
            analyzeOption.Name = "<script-name>";
            analyzeOption.Path = "test";
            analyzeOption.IsEnabled = false;
            // Before execution, the executor replaces the binding's members with a single number
            // instance built from 3013.
            analyzeOption.Executor = (exeImp, visitor, thisVal, func, option) =>
            {
                option.Members = new JsInstance[] { visitor.Global.NumberClass.New(3013d) };
            };

            // The entry script must evaluate to a ClassObject; the as-cast otherwise yields null
            // and the next line throws.
            var test = QfTestUtil.RunScript(list, analyzeOption) as ClassObject;
            var executionVisitor = test.GetClassConstructor().Visitor as ExecutionVisitor;
            var descriptor = test.GetClassConstructor().GetDescriptor("<property-name>");
            // Reading the descriptor runs its getter only when it is an accessor; the value read
            // is discarded.
            if (descriptor is AccessorDescriptor)
            {
                descriptor.ReadValue(test);
            }
            JsInstance funcValue = null;
            test.GetClassConstructor().TryGetValue("<function-name>", out funcValue);
            var function = funcValue as JsFunction;
            // The script function fills this fresh hash through its wrapper, which is passed as
            // the only argument with the class object as this. The same hash is then serialized
            // and returned.
            var hash = new ZmHash();
            var hashObject = HashScriptClass.WrapHash(executionVisitor.Global, hash);
            executionVisitor.ExecuteFunction(function, test, new JsInstance[] { hashObject });
            var resultText = JsonHelper.HashToJson(hash);
            Assert.AreEqual(resultText, 6);
            return hash;
        }


        public void TestPlugin(bool isRun, LanguageType genLanguageType)
        {
            var list = new[] { "Plugin_ZmProject" };
            if (isRun)
            {
                // The plugin script shares the same expected SString as the numeric tests.
                var hash = QfTestUtil.RunListReturnHash(list);
                Assert.AreEqual(hash.GetStringValue("SString"), "0.033333333,0.033333333,0.033333333.");
            }else
            {
                var dic = QfTestUtil.OutPutList(list, genLanguageType);
                Assert.IsNotNull(dic);
            }
        }
    }
}
