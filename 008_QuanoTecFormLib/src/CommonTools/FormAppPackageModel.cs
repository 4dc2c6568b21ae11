using CPF;
using CPF.Drawing;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Util;
using System.Diagnostics;
using QuanoTec.AppTools;
using QuanoTec.Sys.Model;
namespace QuanoTec.FormLib.CommonTools
{
internal class FormAppPackageModel:CpfObject
{
internal void InitSysAppPackageListModel()
{
List<string> pickList = new List<string>();
pickList.Add("全部");
pickList.AddRange(PickListUtil.GetPickTextArray(PickListUtil.Sys_AppPackageType));
PackageTypeDisplayList = pickList;
List<int> packageTypeList = new List<int>();
packageTypeList.Add(1000);
foreach (var s in PickListUtil.GetPickKeyArray(PickListUtil.Sys_AppPackageType))
{
packageTypeList.Add(Convert.ToInt32(s));
}
PackageTypeList = packageTypeList;
}
internal List<string> PackageTypeDisplayList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }
internal List<int> PackageTypeList { get { return this.GetValue<List<int>>(); } set { this.SetValue(value); } }
internal void Load()
{
InitSysAppPackageListModel();
SelectAppPackageList(1000);
}
private void FormAppPackageLoad()
{
SelectAppPackageList(1000);
}
internal CPF.Collection<SysAppPackageModel> AppPackageList { get { return this.GetValue<CPF.Collection<SysAppPackageModel>>(); } set { this.SetValue(value); } }
private void BindAppPackage(List<SysAppPackage> taskList)
{
CPF.Collection<SysAppPackageModel> model = new CPF.Collection<SysAppPackageModel>();
foreach (var t in taskList)
{
SysAppPackageModel p = new SysAppPackageModel()
{
IconTypeText = "",
Name = t.Name,
AppPackageParams = "",
PackageTypeText = PickListUtil.GetPickText(PickListUtil.Sys_AppPackageType, t.PackageType.ToString()),
AppPackageMsg = "",
CreateTime = "",
AppPackageId = 0,
};
p.sysAppPackage = t;
p.PackageType = t.PackageType;
p.IconType = t.IconType;
p.Alias = t.Alias;
model.Add(p);
}
if (model.Count > 0)
{
this.AppPackageList = model;
}
else
{
this.AppPackageList = null;
}
}
internal void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
{
int packageType = this.PackageTypeList[this.tabMainSelectedIndex];
SelectAppPackageList(packageType);
}
internal void RefreshAppPackageList()
{
int packageType = this.PackageTypeList[this.tabMainSelectedIndex];
SelectAppPackageList(packageType);
}
internal int tabMainSelectedIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }
private void SelectAppPackageList(int packageType)
{
TaskTool taskTool = new TaskTool();
List<SysAppPackage> appPackageList = taskTool.GetALLAppPackage(packageType);
BindAppPackage(appPackageList);
}
internal void btn_Detail_Click(SysAppPackageModel project, FormAppPackage win)
{
var child = new FormAppPackageDetail()
{
DataContext = project,
CommandContext = project
};
child.ShowDialog();
}
internal void btn_Down_Click(SysAppPackageModel project, FormAppPackage win)
{
var path = project.sysAppPackage.Alias;
string pfilename = path;
Process.Start("explorer.exe", pfilename);
}
internal void btn_Export_Click(SysAppPackageModel project, FormAppPackage win)
{
var selectAppPackage = project.sysAppPackage;
var taskTool = new TaskTool();
StringBuilder sbMsg = new StringBuilder();
TaskShowFormModel model = new TaskShowFormModel();
var taskShowForm = TaskShowForm.NewWin(model);
model.DelTaskshowProcess = (logWriter) =>
{
try
{
string zipPath = "";
if (taskTool.ExportAppPackage(selectAppPackage, ref zipPath, sbMsg, logWriter) == false)
{
CPF.Controls.MessageBox.Show(sbMsg.ToString());
}
else
{
taskShowForm.closeWin(win);
Process.Start("explorer.exe", zipPath);
}
}
catch (Exception exp)
{
sbMsg.AppendLine(exp.ToString());
CPF.Controls.MessageBox.Show(sbMsg.ToString());
}
};
taskShowForm.ShowDialogSync(win);
}
internal void btn_Delete_AppPackage_Click(SysAppPackageModel project, FormAppPackage win)
{
var ret = CPF.Controls.MessageBox.ShowSync("确定要删除当前功能模板吗？点击关闭为取消删除,OK为确定删除！");
if (ret != null && ret is bool && (bool)ret == true)
{
StringBuilder sbrMsg = new StringBuilder();
var taskTool = new TaskTool();
var selectAppPackage = project.sysAppPackage;
List<string> sbMsgList = new List<string>();
var hasOverWrite = taskTool.CheckAppPackageCanDelete(selectAppPackage, sbMsgList);
bool canDelete = true;
if (hasOverWrite || sbMsgList.Count > 0)
{
List<string> whyMsgList = new List<string>();
if (hasOverWrite)
{
whyMsgList.Add($"存在覆盖类型的功能");
}
if (sbMsgList.Count > 0)
{
whyMsgList.Add($"正在被其它功能模板使用中，使用的模板为：{string.Join("、", sbMsgList.ToArray())}");
}
var taskret = CPF.Controls.MessageBox.ShowSync($"该模板{string.Join("和", whyMsgList.ToArray())},一般这种情况不建议删除，会导致系统不能正常运行，如果你熟悉其中细节并能后续补上这种缺失，可以强制删除， 确定要强制删除该功能模板吗？点击关闭为取消删除,OK为确定强制删除！");
if (taskret != null && taskret is bool && (bool)taskret == true)
{
canDelete = true;
}
else
{
canDelete = false;
}
}
if (canDelete)
{
TaskShowFormModel taskShowModel = new TaskShowFormModel();
var taskShowForm = TaskShowForm.NewWin(taskShowModel);
taskShowModel.DelTaskshowProcess = (logWriter) =>
{
try
{
if (taskTool.DeleteAppPackage(selectAppPackage, sbrMsg, logWriter) == true)
{
CPF.Controls.MessageBox.Show("删除成功！");
taskShowForm.closeWin(win);
RefreshAppPackageList();
}
else
{
CPF.Controls.MessageBox.Show(sbrMsg.ToString());
}
}
catch (Exception exp)
{
sbrMsg.AppendLine(exp.ToString());
}
};
taskShowForm.ShowDialogSync(win);
}
}

}
private void btn_SearchNoSetTemplate_Click(object sender)
{
var taskTool = new TaskTool();
var noSetTemplateNameList = taskTool.GetUnSetAppPackageListString();
if (string.IsNullOrEmpty(noSetTemplateNameList))
{
CPF.Controls.MessageBox.Show($"都已经设置了");
return;
}
CPF.Controls.MessageBox.Show(noSetTemplateNameList);
}

private async void btn_Import_Click(Window win)
{
OpenFileDialog open = new OpenFileDialog();
FileDialogFilter txt = new FileDialogFilter();
txt.Name = "zip压缩包";
txt.Extensions = "zip";
open.Filters.Add(txt);
var ret = await open.ShowAsync(win);
if (ret != null && ret.Length > 0)
{
var path = ret[0];
ImportDataByPath(path, win);
}
}
/// <summary>
/// 根据文件导入数据
/// </summary>
private void ImportDataByPath(string path, Window win)
{
var taskTool = new TaskTool();
StringBuilder sbMsg = new StringBuilder();
TaskShowFormModel model = new TaskShowFormModel();
var taskShowForm = TaskShowForm.NewWin(model);
model.DelTaskshowProcess = (logWriter) =>
{
try
{
if (taskTool.ImportAppPackage(path, sbMsg, logWriter) == false)
{
CPF.Controls.MessageBox.Show(sbMsg.ToString());
RefreshAppPackageList();
}
else
{
CPF.Controls.MessageBox.Show($"导入成功！");
taskShowForm.closeWin(win);
tabMain_SelectedIndexChanged(null, null);
}
}
catch (Exception exp)
{
sbMsg.Append(exp.ToString());
CPF.Controls.MessageBox.Show(sbMsg.ToString());
}
};
taskShowForm.ShowDialogSync(win);
}

}
}
namespace QuanoTec.FormLib.CommonTools
{
using CPF;
using CPF.Controls;
using System;
using QuanoTec.Util;
using System.Text;
using System.Linq;
using System.Diagnostics;
using CPF.Drawing;
using QuanoTec.AppTools;
internal class FormCodeConvert : CPF.Controls.Window {

    protected override void InitializeComponent() {
        this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
        this.Title = "代码转换";
        this.Width = 750F;
        this.Height = 400F;
        this.Background = null;
        this.Children.Add(new CPF.Controls.WindowFrame(this, new CPF.Controls.Panel {
                    Width = "100%",
                    Height = "100%",
                    Children = {
                        new CPF.Controls.Panel {
                            MarginLeft = 19F,
                            MarginTop = 20F,
                            Classes = "oneLine",
                            IsGroup = true,
                            Children = {
                                new CPF.Controls.TextBlock {
                                    Classes = "label",
                                    MarginLeft = 7F,
                                    Text = "当前项目"
                                },
                                new CPF.Controls.TextBlock {
                                    Width = 258F,
                                    MarginLeft = 107F,
                                    Bindings = { { "Text", "lb_dbText" } }
                                }
                            },
                            Height = 38F,
                            Width = 650F
                        },
                        new CPF.Controls.Panel {
                            MarginLeft = 19F,
                            MarginTop = 60F,
                            Classes = "oneLine",
                            IsGroup = true,
                            Children = {
                                new CPF.Controls.TextBlock {
                                    Classes = "label",
                                    MarginLeft = 7F,
                                    Text = "转换方式"
                                },
                                new CPF.Controls.TextBlock {
                                    Width = 258F,
                                    MarginLeft = 107F,
                                    Bindings = { { "Text", "ConvertTypeText" } }
                                }
                            },
                            Height = 38F,
                            Width = 650F
                        },
                        new CPF.Controls.TextBox {
                            Height = 190F,
                            MarginTop = 100F,
                            Width = 650F,
                            WordWarp = true,
                            MarginLeft = 19F,
                            Bindings = { { "Text", "CodeText" } }
                        },
                        new CPF.Controls.Button {
                            Commands = { { "Click", "saveWin", this } },
                            Classes = "primary",
                            Height = 34F,
                            Width = 89F,
                            MarginLeft = 67F,
                            MarginTop = 310F,
                            Content = "转换"
                        },
                        new CPF.Controls.Button {
                            Commands = { { "Click", "toConstructor", this } },
                            Classes = "primary",
                            Height = 34F,
                            Width = 89F,
                            MarginLeft = 311F,
                            MarginTop = 310F,
                            Content = "构造器"
                        },
                        new CPF.Controls.Button {
                            Commands = { { "Click", "closeWin", this } },
                            MarginLeft = 556F,
                            MarginTop = 310F,
                            Height = 34F,
                            Width = 89F,
                            Content = "关闭"
                        }
                    }
                }));
        var temp__ = DesignMode;
    }
    protected override void OnInitialized() {
        base.OnInitialized();
    }
internal static FormCodeConvert NewWin(CodeConvertType codeConvertType)
{
    var model = new FormCodeConvertModel();
    model.ConvertType = codeConvertType;
    model.Load();
    return new FormCodeConvert
    {
        DataContext = model,
        CommandContext = model
    };
}

}
}
