/*
 * Builds the icon-picker reply for the folder COM/Ctrl/AIImg under the web root. Icons first calls
 * LoadFonts, which reads every .css file in each subfolder. For each file, LoadFont adds entries
 * to one shared dictionary that maps a subfolder name to its "ai-" class names and hex character
 * codes. That map is serialized as the Font part. Icons then lists each subfolder's files as
 * relative paths under items and writes the whole text through JSON.WriteResponseFlagged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using Newtonsoft.Json;
using QuanoTec.Sys.Model;

namespace QuanoTec.WebApp.Service;

/// <summary>
/// 字体图标管理
/// </summary>

[DesignRoute("SysAUXIcon/[action].aspx")]
public class SysAUXIconController : WebAppServiceBase
{
	void Icons()
	{
		string iconDir = AppEnvironment.WebRootDir();
		string relavatePath = "COM/Ctrl/AIImg";
		// The forward-slash form goes into the returned paths, while this backslash form is used
		// only to build the path on disk.
		string checkPath = relavatePath.Replace('/', '\\');

		DirectoryInfo dir = new DirectoryInfo(System.IO.Path.Combine(iconDir, checkPath));
		StringBuilder dirSb = new StringBuilder();


		//可用字体列表
		Dictionary<string, Dictionary<string, string>> icondics = new Dictionary<string, Dictionary<string, string>>();
		// Filled in place, with one inner dictionary for each subfolder that holds at least one
		// .css file.
		LoadFonts(iconDir, icondics);


		//
		//将循环处理的字体集合，格式化到数据Json中，作为实体返回AJX请求方法
		//
		string fontiConjson = JsonConvert.SerializeObject(icondics);
		dirSb.Append("\"Font\":" + fontiConjson + ",");


		//
		//遍历格式化字体图标文件
		//
		if (dir.Exists)
		{
			dirSb.Append("\"items\":[");

			DirectoryInfo[] subDirs = dir.GetDirectories();

			// Each subfolder becomes one entry keyed by its name, and each file inside it becomes
			// a path made of relavatePath, the subfolder name and the file name, joined with
			// AppCFCenter.FilePath.Slash.
			for (int i = 0, count = subDirs.Length; i < count; i++)
			{
				StringBuilder subDirSb = new StringBuilder();
				FileInfo[] files = subDirs[i].GetFiles();
				for (int j = 0, count2 = files.Length; j < count2; j++)
				{
					if (j > 0)
					{
						subDirSb.Append(BasicMessageSchema.LineSymbol);
					}

					subDirSb.Append("{\"path\":\"");
					subDirSb.Append(relavatePath);
					subDirSb.Append(AppCFCenter.FilePath.Slash);
					subDirSb.Append(subDirs[i].Name);
					subDirSb.Append(AppCFCenter.FilePath.Slash);
					subDirSb.Append(files[j].Name);
					subDirSb.Append(BasicMessageSchema.Quotes);
				}

				// The separator goes only before the second and later subfolders, so nothing
				// trails the last entry.
				if (i > 0)
				{
					dirSb.Append(BasicMessageSchema.LineSymbol);
				}

				dirSb.Append(BasicMessageSchema.Quotes);
				dirSb.Append(subDirs[i].Name);
				dirSb.Append(BasicMessageSchema.QuotesHead);
				dirSb.Append(subDirSb);
				dirSb.Append(BasicMessageSchema.End);
			}
		}

		dirSb.Append(BasicMessageSchema.LastEnd);
		//
		//遍历格式化字体图标文件结束

		JSON.WriteResponseFlagged(Context, true, string.Empty, dirSb.ToString(), false, string.Empty);
	}

	public void LoadFonts(string baseDirectory, Dictionary<string, Dictionary<string, string>> icondics)
	{
		// Directory.GetDirectories throws DirectoryNotFoundException when the folder does not
		// exist.
		string[] fonts = Directory.GetDirectories(
			System.IO.Path.Combine(baseDirectory, "COM\\Ctrl\\AIImg"));

		foreach (string font in fonts)
		{
			DirectoryInfo fontDir = new DirectoryInfo(font);
			string[] cs_arr = Directory.GetFiles(font, "*.css");
			foreach (string cs in cs_arr)
			{
				// Every .css file in one subfolder uses that subfolder's name as its key, so their
				// icons merge into one inner dictionary.
				LoadFont(fontDir.Name, cs, icondics);
			}
		}
	}


	private static void LoadFont(string clsname, string sub_cs, Dictionary<string, Dictionary<string, string>> i)
	{
		// The regex runs over the whole file text, so a matching rule may span several lines.
		string csstxt = System.IO.File.ReadAllText(sub_cs);
		//提取无前缀的继承类样式的图标对应的字符
		string pat = @"\.(?<name>.[^:]+)\s*\{\s*@extend[^\}]*content:\s*'\\(?<content>[^']+)'";

		Dictionary<string, string> dic = new Dictionary<string, string>();

		if (i.ContainsKey(clsname))
		{
			dic = i[clsname];
		}
		else
		{
			i.Add(clsname, dic);
		}

		foreach (Match m in Regex.Matches(csstxt, pat))
		{
			string csname = m.Groups["name"].Value;
			string csval = m.Groups["content"].Value;
			// The first stylesheet that defines a name wins, and later duplicates in the same
			// subfolder are skipped, which also keeps Dictionary.Add from throwing.
			if (!dic.ContainsKey("ai-" + csname))
			{
				// After trimming &, # and ; the code must be decimal, or Convert.ToInt32 throws.
				// It is rewritten as lowercase hex, e.g. "&#59;" becomes "&#3b;".
				string _ = csval.Trim('&', '#', ';');
				int value = Convert.ToInt32(_);
				csval = $"&#{value.ToString("x")};";

				dic.Add("ai-" + csname, csval.ToLower());
			}
		}
	}
}
