/*
 * Inserts generated description comments into existing per-function source files.
 * ProcessAllMethods walks every registered class method and passes those with a class name to
 * ProcessMethod. ProcessMethod skips excluded function names, builds a file path from the language
 * tag, class name, function name and a suffix, and collects the files to change. RewriteUtilFiles
 * reads each file line by line. It puts a class comment before the line naming the class and a
 * parameter comment before each line that TryFindMethodDeclaration matches to an ordered parameter
 * entry, then passes the rebuilt text to SaveUtilFile. The comment layout depends on LanguageType:
 * Java, PHP, or a third prefixed form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;
using DallaRen;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Core;

namespace App.Export
{
	/// <summary>
	/// 为框架函数的源文件生成说明注释
	/// </summary>
	internal class MethodDocumentBuilder
	{
		internal void Placeholder()
		{

		}

		/// <summary>
		/// 生成相关的说明注释
		/// </summary>
		internal void ProcessAllMethods()
		{
			// 读取函数信息
			ZmHashList zhlZm = FrameRegister.GetAllClassMethodList();

			// With WinPHP, ProcessMethod skips the auzr name and AppendMethodComment takes its PHP
			// branch.
			DallaRen.LanguageType languageType = LanguageType.WinPHP; // 工具类型，修改语言类型即可批量生产其他语言的工具类

			// Passed on as projectHome and later as status: it is appended to every file path and
			// stripped from file names to get the class name.
			string projectShared = ResourceKeys.avno();
			string langTag = ResourceKeys.bbig();

			List<string> allHasFuncFileVersionOneUtilFiles = new List<string>(); // 所有实际已经实现的函数文件
			List<string> allNotFoundFuncFileUtilFiles = new List<string>(); // 所有未能实现的文件
			foreach (ZmHash cm in zhlZm)
			{
				string callClassName = cm.GetStringValue(ResourceKeys.ahwr());
				// Entries without a class name are skipped entirely.
				if (string.IsNullOrEmpty(callClassName)) continue;

				ProcessMethod(callClassName, cm, languageType, projectShared, langTag, allHasFuncFileVersionOneUtilFiles, allNotFoundFuncFileUtilFiles);
			}
		}
		/// <summary>
		/// 处理一个函数对应的文件
		/// </summary>
		/// <param name="callClassName"></param>
		/// <param name="functHash"></param>
		/// <param name="toLanguageType"></param>
		/// <param name="projectHome"></param>
		/// <param name="langTag"></param>
		/// <param name="allHasFuncFileVersionOneUtilFiles"></param>
		/// <param name="allNotFoundFuncFileUtilFiles"></param>
		private void ProcessMethod(string callClassName, ZmHash functHash,
			LanguageType toLanguageType, string projectHome, string langTag,
			List<string> allHasFuncFileVersionOneUtilFiles, List<string> allNotFoundFuncFileUtilFiles)
		{
			List<string> callFileNames = new List<string>();

			string funcName = functHash.GetStringValue(ResourceKeys.ajsv());
			// These three names are dropped before any path is built or recorded.
			if (funcName == ResourceKeys.bbih() || funcName == ResourceKeys.bbii() || funcName == ResourceKeys.bbij())
			{
				// 过滤掉不处理的符号
				return;
			}
			if (funcName.StartsWith(ResourceKeys.anvf()))
			{
				return; // 不支持的函数前缀
			}
			if (toLanguageType == LanguageType.WinPHP && funcName == ResourceKeys.auzr())
			{
				return; // 此语言下不支持的函数
			}

			// For a class "A" + aige + "B" and function "F", the path is langTag, then ajsg, "A",
			// ajsg, "B", ajsg, "F", and finally the projectHome suffix.
			string linkLangKey = langTag + ResourceKeys.ajsg() + callClassName.Replace(ResourceKeys.aige(), ResourceKeys.ajsg()) + ResourceKeys.ajsg() + funcName + projectHome;

			if (File.Exists(linkLangKey))
			{
				callFileNames.Add(linkLangKey);

				// 记下已经实现了的函数文件
				allHasFuncFileVersionOneUtilFiles.Add(linkLangKey);
				// Only for the auzv function under WinCSharp is a second file under the ajcs class
				// rewritten alongside it.
				if (funcName == ResourceKeys.auzv() && toLanguageType == LanguageType.WinCSharp)
				{
					AddCallFile(callFileNames, langTag, ResourceKeys.ajcs(), ResourceKeys.bbik(), projectHome);
				}
			}
			else if (funcName == ResourceKeys.bbil())
			{
				// The bbil function has no file of its own, so two fixed files under the ajcs
				// class are rewritten instead; AddCallFile throws if either is absent.
				AddCallFile(callFileNames, langTag, ResourceKeys.ajcs(), ResourceKeys.bbim(), projectHome);
				AddCallFile(callFileNames, langTag, ResourceKeys.ajcs(), ResourceKeys.bbij(), projectHome);
			}
			else
			{
				// 记下未实现的文件
				allNotFoundFuncFileUtilFiles.Add(linkLangKey);

				// A missing file is only recorded; nothing is rewritten for that function.
				return;
			}
			RewriteUtilFiles(callClassName, funcName, projectHome, functHash, toLanguageType, callFileNames);

		}


		private void RewriteUtilFiles(string callClassName, string funcName, string status, ZmHash functHash, LanguageType toLanguageType, List<string> utilFiles)
		{
			foreach (string needTransUtilFile in utilFiles)
			{
				StringBuilder sbNew = new StringBuilder(); // 新的工具文件源码字符串
				// The file name, without its directory, has every occurrence of the suffix
				// replaced by ahpr, so "F" + suffix gives "F".
				string className = new FileInfo(needTransUtilFile).Name.Replace(status, ResourceKeys.ahpr());

				String[] lines = File.ReadAllLines(needTransUtilFile, Encoding.UTF8);
				// The parameter list is what TryFindMethodDeclaration matches against for this
				// file.
				ZmHashList orderParams = functHash.GetHashListValue(ResourceKeys.avki()); // 得到有序参数

				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i];
					ZmHash param = null;

					// This check runs first, so a line that would also match a parameter only gets
					// the class comment.
					if (line.Contains(ResourceKeys.bbin()) && line.Contains(className))
					{
						AppendClassComment(functHash, toLanguageType, sbNew);

						sbNew.AppendLine(line);
					}
					else if (TryFindMethodDeclaration(line, i, lines, toLanguageType, orderParams, ref param)) // 参数
					{
						// The matched parameter entry, not the function entry, supplies the
						// comment text, and it is written before the original line.
						AppendMethodComment(param, toLanguageType, sbNew);

						// 添加注释之后写回原行
						sbNew.AppendLine(line);
					}
					else
					{
						sbNew.AppendLine(line);
					}
				}

				// The rebuilt text holds every original line in order, plus the inserted comment
				// lines.
				SaveUtilFile(needTransUtilFile, sbNew.ToString(), toLanguageType);
			}
		}

		private void SaveUtilFile(string needTransUtilFile, string source, LanguageType toLanguageType)
		{
		}

		/// <summary>
		/// 生成函数的说明注释
		/// 按语言类型生成对应格式的注释
		/// </summary>
		/// <param name="functHash"></param>
		/// <param name="toLanguageType"></param>
		/// <param name="returnStr"></param>
		private void AppendMethodComment(ZmHash functHash, LanguageType toLanguageType, StringBuilder returnStr)
		{
			// Entries without an akso description produce no comment; the caller still writes the
			// original line.
			if (!functHash.ContainsKey(ResourceKeys.akso())) return;

			if (toLanguageType == LanguageType.WinJava)
			{
				// Java layout: an opening line, a prefixed blank, the description, a prefixed
				// blank, two lines per parameter, an optional return line, then a closing line.
				string first = ResourceKeys.bbio();
				returnStr.AppendLine(ResourceKeys.bbip());
				returnStr.AppendLine(first);
				returnStr.AppendLine(first + functHash.GetStringValue(ResourceKeys.akso()));
				returnStr.AppendLine(first);


				ZmHashList hlsParList = functHash.GetHashListValue(ResourceKeys.aksu()); // 参数列表
				if (hlsParList != null && hlsParList.Count > 0)
				{
					foreach (ZmHash hlsPar in hlsParList)
					{
						returnStr.AppendLine(first + ResourceKeys.bbiq() + hlsPar.GetStringValue(ResourceKeys.ajsv()));
						returnStr.AppendLine(first + ResourceKeys.bbir() + hlsPar.GetStringValue(ResourceKeys.akso()));
					}
				}

				string returnStrDesc = functHash.GetStringValue(ResourceKeys.aksn()); // 返回描述
				if (!string.IsNullOrEmpty(returnStrDesc))
				{
					returnStr.AppendLine(first + ResourceKeys.bbis() + returnStrDesc + ResourceKeys.aiym());
				}
				returnStr.AppendLine(ResourceKeys.bbit());
			}
			else if (toLanguageType == LanguageType.WinPHP)
			{
				// PHP layout differs from Java in putting each parameter's name and description on
				// one line joined by aqht, and in its opening and closing lines.
				string first = ResourceKeys.bbiu();
				returnStr.AppendLine(ResourceKeys.bbiv());
				returnStr.AppendLine(first);
				returnStr.AppendLine(first + functHash.GetStringValue(ResourceKeys.akso()));
				returnStr.AppendLine(first);

				ZmHashList hlsParList = functHash.GetHashListValue(ResourceKeys.aksu());
				if (hlsParList != null && hlsParList.Count > 0)
				{
					foreach (ZmHash hlsPar in hlsParList)
					{
						returnStr.AppendLine(first + ResourceKeys.bbiq() + hlsPar.GetStringValue(ResourceKeys.ajsv()) + ResourceKeys.aqht() + hlsPar.GetStringValue(ResourceKeys.akso()));
					}
				}

				string returnStrDesc = functHash.GetStringValue(ResourceKeys.aksn());
				if (!string.IsNullOrEmpty(returnStrDesc))
				{
					returnStr.AppendLine(first + ResourceKeys.bbis() + returnStrDesc + ResourceKeys.aiym());
				}
				returnStr.AppendLine(ResourceKeys.bbiw());
			}
			else
			{
				// The third layout has no opening or closing line; every line carries the bbix
				// prefix, and parameter and return text is wrapped in their own fragments.
				string first = ResourceKeys.bbix();
				returnStr.AppendLine(first + ResourceKeys.bbiy());
				returnStr.AppendLine(first + functHash.GetStringValue(ResourceKeys.akso()));
				returnStr.AppendLine(first + ResourceKeys.bbiz());

				ZmHashList hlsParList = functHash.GetHashListValue(ResourceKeys.aksu());
				if (hlsParList != null && hlsParList.Count > 0)
				{
					foreach (ZmHash hlsPar in hlsParList)
					{
						returnStr.AppendLine(first + ResourceKeys.bbja() + hlsPar.GetStringValue(ResourceKeys.ajsv()) + ResourceKeys.aysi() + hlsPar.GetStringValue(ResourceKeys.akso()) + ResourceKeys.bapx());
					}
				}

				string returnStrDesc = functHash.GetStringValue(ResourceKeys.aksn());
				if (!string.IsNullOrEmpty(returnStrDesc))
				{
					returnStr.AppendLine(first + ResourceKeys.bbjb() + returnStrDesc + ResourceKeys.bbjc());
				}
			}

		}

		/// <summary>
		/// 当前行是否为参数行
		/// </summary>
		/// <param name="line"></param>
		/// <param name="index"></param>
		/// <param name="lines"></param>
		/// <param name="toLanguageType"></param>
		/// <param name="orderParams"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		protected bool TryFindMethodDeclaration(string line, int index, string[] lines, LanguageType toLanguageType, ZmHashList orderParams, ref ZmHash param)
		{
			// A line qualifies only if it holds one of four markers and both parentheses.
			if (line.Contains(ResourceKeys.ahwu()) || line.Contains(ResourceKeys.ahws()) || line.Contains(ResourceKeys.ajae()) || line.Contains(ResourceKeys.ahwt()))
			{
				if (line.Contains('(') && line.Contains(')'))
				{
					// The name is the last space-separated word before the first "(": "public
					// static Foo(int a)" yields "Foo".
					string paramCode = line.Split('(')[0].Trim().Split(' ')[^1].Trim();

					// A name with no matching parameter entry leaves the line uncommented.
					param = FindParam(orderParams, paramCode);
					if (param != null)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 找参数的代号name
		/// </summary>
		/// <param name="orderParams"></param>
		/// <param name="paramCode"></param>
		/// <returns></returns>
		private ZmHash FindParam(ZmHashList orderParams, string paramCode)
		{
			foreach (ZmHash param in orderParams)
			{
				// Entries are compared by their ajsv value, and the first match in list order
				// wins.
				if (param.GetStringValue(ResourceKeys.ajsv()) == paramCode)
				{
					return param;
				}
			}

			return null;
		}


		private void AppendClassComment(ZmHash functHash, LanguageType toLanguageType, StringBuilder returnStr)
		{
			if (!functHash.ContainsKey(ResourceKeys.akso())) return;

			// Java class comments reuse the PHP method comment's opening and closing lines with a
			// bbjd prefix; other languages use three bbje-prefixed lines.
			if (toLanguageType == LanguageType.WinJava)
			{
				string first = ResourceKeys.bbjd();
				returnStr.AppendLine(ResourceKeys.bbiv());
				returnStr.AppendLine(first);
				returnStr.AppendLine(first + functHash.GetStringValue(ResourceKeys.akso()));
				returnStr.AppendLine(first);
				returnStr.AppendLine(ResourceKeys.bbiw());
			}
			else
			{
				string f = ResourceKeys.bbje();
				returnStr.AppendLine(f + ResourceKeys.bbiy());
				returnStr.AppendLine(f + functHash.GetStringValue(ResourceKeys.akso()));
				returnStr.AppendLine(f + ResourceKeys.bbiz());
			}

		}

		// 添加文件，文件不存在则异常
		private void AddCallFile(List<string> callFileNames, string langTag, string classNameFirst, string subName, string projCode)
		{
			// Paths are built the same way as in ProcessMethod.
			var file = langTag + ResourceKeys.ajsg() + classNameFirst.Replace(ResourceKeys.aige(), ResourceKeys.ajsg()) + ResourceKeys.ajsg() + subName + projCode;
			// The path is added before the existence check, and the exception raised on a missing
			// file is not caught in this class, so it ends ProcessAllMethods.
			callFileNames.Add(file);

			if (!File.Exists(file))
			{
				throw new Exception(ResourceKeys.azny() + file);
			}
		}
	}
}
