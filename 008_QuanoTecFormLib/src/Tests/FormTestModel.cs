/*
 * Backs the test window. Load builds two test harnesses, each with an AssertTest, fills the list
 * of test names and preselects TestList. The Run button and the three Gen buttons all go through
 * GenOrRunScript. It reads the name at the selected index and calls the matching TestScriptCommon
 * method with a run flag and a target language. Load must run before any click, since the
 * harnesses and the list are null until then.
 */
using System;

using CPF;
using CPF.Controls;
using CPF.Shapes;

using QuanoTec.TestLib;
using DallaRen;
using System.Collections.Generic;

namespace QuanoTec.FormLib.Tests
{
    public class FormTestModel : CpfObject
    {
		#region thisText
		#region Var
		/// <summary>
		/// Status text bound to the window's TextBlock; GenOrRunScript and btn_Razor_Click set it
		/// to Start! before their call and Finish! after it.
		/// </summary>
		internal string thisText
		{
			get{ return GetValue<string>(); }
			set{ SetValue(value); }
		}
		#endregion
		#endregion
		#region cb_FunDisplayList
		#region Var
		/// <summary>
		/// Names shown in the function combo box; a name's position here is the index that
		/// GenOrRunScript reads back.
		/// </summary>
		public List<string> cb_FunDisplayList
		{
			get{ return GetValue<List<string>>(); }
			set{ SetValue(value); }
		}
		#endregion
		#endregion
		#region cb_FunSelectIndex
		#region Var
		/// <summary>
		/// Bound to the combo's SelectedIndex and first set by SetDefaultSelectIndex;
		/// GenOrRunScript indexes the list with it directly, so it must be in range when a button
		/// is clicked.
		/// </summary>
		public Int32 cb_FunSelectIndex
		{
			get{ return GetValue<Int32>(); }
			set{ SetValue(value); }
		}
		#endregion
		#endregion
        #region Test Script
        /// <summary>
        /// Harness behind every case in GenOrRunScript; null until Load runs InitTest.
        /// </summary>
        public TestScriptCommon CommonTest { get; set; } = null;
        private void InitTestScriptCommon()
        {
        	 CommonTest = new TestScriptCommon();
        	 CommonTest.Assert = new QuanoTec.FormLib.Tests.AssertTest();
        	 CommonTest.Initialize();
        }
        /// <summary>
        /// The harnesses are built first and the list is filled next; only then is the default
        /// chosen, since SetDefaultSelectIndex looks the name up in that list.
        /// </summary>
        private void InitTest()
        {
        	InitTestScriptCommon();
        	InitTestrazor();
        	cb_FunDisplayList = new List<string>()
        	{
        		"TestNullableDecimal",
        		"TestFloat",
        		"TestInt",
        		"TestLong",
        		"TestDouble",
        		"TestProperty",
        		"TestInherit",
        		"TestGeneric",
        		"TestComment",
        		"TestPlugin",
        		"TestWhile",
        		"TestInterfaceWrite",
        		"TestPreCompile",
        		"TestTryCatch",
        		"TestCallBack",
        		"TestList"
        	};
        	SetDefaultSelectIndex("TestList");
        }
        
        /// <summary>
        /// Example: TestList is the sixteenth name, so the index becomes 15; a name not in the list
        /// makes IndexOf return -1, which falls back to 0, the first entry.
        /// </summary>
        private void SetDefaultSelectIndex(string funName)
        {
        	int index = cb_FunDisplayList.IndexOf(funName);
        	if(index < 0)
        	{
        		index = 0;
        	}
        	cb_FunSelectIndex = index;
        }
        #endregion
        #region Razor
        public QuanoTec.TestLib.TestRazor Testrazor { get; set; } = null;
        private void InitTestrazor()
        {
        	 Testrazor = new QuanoTec.TestLib.TestRazor();
        	 Testrazor.Assert = new AssertTest();
        	 Testrazor.Initialize();
        }
        #endregion
		#region Event 
        /// <summary>
        /// Run Script executes the selected test as C#; the Gen buttons below pass false with Java,
        /// C# or PHP.
        /// </summary>
        private void btn_Start_Click(object sender)
        {
			GenOrRunScript(true,LanguageType.CSharp);
        }
        
        private void btn_GenPhpCode_Click(object sender)
        {
        	GenOrRunScript(false,LanguageType.PHP);
        }
        
        private void btn_GenCSharpCode_Click(object sender)
        {
        	GenOrRunScript(false,LanguageType.CSharp);
        }
        
        private void btn_GenJavaCode_Click(object sender)
        {
        	GenOrRunScript(false,LanguageType.Java);
        }
        
        private void GenOrRunScript(bool isRun,LanguageType genLanguageType)
        {
        	this.thisText = "Start!";
        	// Example: with index 15 this reads TestList and calls CommonTest.TestList(isRun,
        	// genLanguageType).
        	string currentDoFun = this.cb_FunDisplayList[cb_FunSelectIndex];
            switch (currentDoFun)
            {
                case "TestNullableDecimal":
                    {
                        CommonTest.TestNullableDecimal(isRun,genLanguageType);
                        break;
                    }
                case "TestFloat":
                    {
                        CommonTest.TestFloat(isRun,genLanguageType);
                        break;
                    }
				case "TestWhile":
                    {
                        CommonTest.TestWhile(isRun,genLanguageType);
                        break;
                    }
                case "TestInterfaceWrite":
                    {
                        CommonTest.TestInterfaceWrite(isRun,genLanguageType);
                        break;
                    }
                case "TestInt":
                    {
                        CommonTest.TestInt(isRun,genLanguageType);
                        break;
                    }
                case "TestLong":
                    {
                        CommonTest.TestLong(isRun,genLanguageType);
                        break;
                    }
                case "TestDouble":
                    {
                        CommonTest.TestDouble(isRun, genLanguageType);
                        break;
                    }

                case "TestProperty":
                    {
                        CommonTest.TestProperty(isRun, genLanguageType);
                        break;
                    }

                case "TestInherit":
                    {
                        CommonTest.TestInherit(isRun, genLanguageType);
                        break;
                    }

                case "TestGeneric":
                    {
                        CommonTest.TestGeneric(isRun, genLanguageType);
                        break;
                    }

                case "TestComment":
                    {
                        CommonTest.TestComment(isRun, genLanguageType);
                        break;
                    }

                case "TestPreCompile":
                    {
                        CommonTest.TestPreCompile(isRun, genLanguageType);
                        break;
                    }

                case "TestPlugin":
                    {
                        CommonTest.TestPlugin(isRun, genLanguageType);
                        break;
                    }

                case "TestTryCatch":
                    {
                        CommonTest.TestTryCatch(isRun, genLanguageType);
                        break;
                    }

                case "TestCallBack":
                    {
                        CommonTest.TestCallBack(isRun, genLanguageType);
                        break;
                    }
                case "TestList":
                    {
                        CommonTest.TestList(isRun, genLanguageType);
                        break;
                    }
                // Each name in cb_FunDisplayList has a case above, so this message only appears if
                // a name is added to the list without one.
                default:
                    {
                    	CPF.Controls.MessageBox.Show("没有找到方法 "+ currentDoFun);
                        break;
                    }
            }
        	// Written only after the dispatched call returns.
        	this.thisText = "Finish!";
        }

        /// <summary>
        /// The same Start!/Finish! bracketing, around the razor harness's TestRazorHello.
        /// </summary>
        private void btn_Razor_Click(object sender)
        {
			this.thisText = "Start!";
        	Testrazor.TestRazorHello();
        	this.thisText = "Finish!";
        }
		#endregion
		/// <summary>
		/// Called by FormTest.NewWin before the model becomes the window's data and command
		/// context.
		/// </summary>
		internal void Load()
		{
			InitTest();
		}
	}
}
