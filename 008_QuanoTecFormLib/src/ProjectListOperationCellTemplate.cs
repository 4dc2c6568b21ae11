/*
 * Defines a project-list grid cell with edit, delete and deploy buttons, plus a dialog and model
 * for a project's local settings. Each cell button handler reads the row's ProjectModel from the
 * button's DataContext, the MainModel from its CommandContext and the cell's root as MainWin, then
 * passes them to MainModel. ProjectLocalEdit binds its controls by name to ProjectLocalModel
 * properties and routes its buttons to the model's methods. The model copies CurProjectLocal into
 * those properties on Load and copies them back on save.
 */
using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib
{
    [CPF.Design.DesignerLoadStyle("res://QuanoTec.FormLib/Stylesheet1.css")]
    class ProjectListOperationCellTemplate : DataGridCellTemplate
    {
        /// <summary>
        /// The cell gets a right border only, so cells read as separated columns; button bindings
        /// reuse the column's binding mode and converters.
        /// </summary>
        protected override void InitializeComponent()
        {
 this.Classes = "DataGridCell";
this.BorderType = CPF.Controls.BorderType.BorderThickness;
;float tmp_BorderThickness_Left_38 = 0;float tmp_BorderThickness_Top_39 = 0;float tmp_BorderThickness_Right_40 = 1;float tmp_BorderThickness_Bottom_41 = 0;this.BorderThickness = new Thickness(ref tmp_BorderThickness_Left_38, ref tmp_BorderThickness_Top_39, ref tmp_BorderThickness_Right_40, ref tmp_BorderThickness_Bottom_41);
if (this.IsRootInDesignMode)
{
this.Width ="200";
this.Height ="30";
}
else
{
this.Width ="100%";
this.Height ="100%";
}
Button tmp_46 = null;this.Children.Add(tmp_46 = new Button() { 
Commands = { { "Click", "EditClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } },
Classes = "primary",
Width =38,
MarginLeft =10,
Content ="编辑",
});
Button tmp_39 = null;this.Children.Add(tmp_39 = new Button() { 
Bindings = { { "Visibility", "DeleteBtnVisibility", null, this.Cell.Column.Binding.BindingMode, this.Convert(this.Cell.Column.Binding.Convert), this.ConvertBack(this.Cell.Column.Binding.ConvertBack), this.Error, this.Error } },
Commands = { { "Click", "DeleteProject", this, CommandParameter.EventSender, CommandParameter.EventArgs } },
Width =35,
MarginLeft =65,
Content ="删除",
});
Button tmp_42 = null;this.Children.Add(tmp_42 = new Button() { 
Bindings = {
{ "Content", "DeployBtnContent", null, this.Cell.Column.Binding.BindingMode, this.Convert(this.Cell.Column.Binding.Convert), this.ConvertBack(this.Cell.Column.Binding.ConvertBack), this.Error, this.Error },
{ "Visibility", "DeployBtnVisibility", null, this.Cell.Column.Binding.BindingMode, this.Convert(this.Cell.Column.Binding.Convert), this.ConvertBack(this.Cell.Column.Binding.ConvertBack), this.Error, this.Error },
},
Commands = { { "Click", "DeployOrUnDeployClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } },
Classes = "primary",
Width =38,
MarginLeft =120,
});
Commands.Add("MouseDown", (s,e)=>{this.Focus();
});
        }
        /// <summary>
        /// The casts use as, so a wrong DataContext or CommandContext yields null.
        /// </summary>
        internal void EditClick(Button obj,CPF.RoutedEventArgs eventArgs)
        {ProjectModel pm = obj.DataContext as ProjectModel;MainModel bll = obj.CommandContext as MainModel;MainWin MainWin = this.Cell.Root as MainWin;bll.EditClick(pm,MainWin);}
        internal void DeployOrUnDeployClick(Button obj,CPF.RoutedEventArgs eventArgs)
        {ProjectModel pm = obj.DataContext as ProjectModel;MainModel bll = obj.CommandContext as MainModel;MainWin MainWin = this.Cell.Root as MainWin;bll.DeployOrUnDeployClick(pm,MainWin);}
    /// <summary>
    /// 删除项目
    /// </summary>
    private void DeleteProject(CPF.CpfObject obj,CPF.RoutedEventArgs eventArgs)
        {ProjectModel pm = obj.DataContext as ProjectModel;MainModel bll = obj.CommandContext as MainModel;MainWin MainWin = this.Cell.Root as MainWin;bll.btn_DeleteProject_Click(pm,MainWin);}
    }
}

namespace QuanoTec.FormLib
{
    internal class ProjectLocalEdit : Window
    {
        protected override void InitializeComponent()
        {
 this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
this.Title ="项目本地设置";
this.Width =750;
this.Height =400;
this.Background = null;
this.Children.Add(new WindowFrame(this, new Panel() { 
Width ="100%",
Height ="100%",
Children = {
new Panel() { 
MarginLeft =19,
MarginTop =20,
Classes = "oneLine",
IsGroup = true,
Children = {
new TextBlock() { 
Classes = "label",
MarginLeft =7,
Text ="本地监听",
},
new CheckBox() { 
Bindings = { { "IsChecked", "IsListen", null, CPF.BindingMode.TwoWay, null, null, null, null } },
MarginLeft =107,
Content ="本地监听",
},
new TextBlock() { 
Classes = "label",
MarginLeft =380,
Text ="决定该项目是否监听本地端口",
},
},
Height =38,
Width =650,
},
new Panel() { 
MarginLeft =19,
MarginTop =60,
Classes = "oneLine",
IsGroup = true,
Children = {
new TextBlock() { 
Classes = "label",
MarginLeft =7,
Text ="自定义资源路径",
},
new CheckBox() { 
Bindings = { { "IsChecked", "StartLocalPath", null, CPF.BindingMode.TwoWay, null, null, null, null } },
MarginLeft =107,
Content ="自定义资源路径",
},
new TextBlock() { 
Classes = "label",
MarginLeft =380,
Text ="是否启用资源路径",
},
},
Height =38,
Width =650,
},
new Panel() { 
MarginLeft =19,
MarginTop =100,
Classes = "oneLine",
IsGroup = true,
Children = {
new TextBlock() { 
Classes = "label",
MarginLeft =7,
Text ="资源路径",
},
new TextBox() { 
Height =30,
Classes = "singleLine,textBox",
Width =258,
MarginLeft =107,
Bindings = { { "Text", "LocalPath", null, CPF.BindingMode.TwoWay, null, null, null, null } },
},
new Button() { 
MarginLeft =380,
Content ="选择目录",
Width =100,
Height =30,
Commands = { { "Click", "selectDic", null, this } },
},
},
Height =38,
Width =650,
},
new Button() { 
Commands = { { "Click", "saveWin", null, this } },
Classes = "primary",
Height =34,
Width =89,
MarginLeft =411,
MarginTop =310,
Content ="保存",
},
new Button() { 
Commands = { { "Click", "closeWin", null, this } },
MarginLeft =556,
MarginTop =310,
Height =34,
Width =89,
Content ="关闭",
},
},
}));
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
    internal class ProjectLocalModel: CpfObject
    {
        internal AppTools.FormStatus Formstatus;
[NotCpfProperty]
        internal Sys.Model.SysProjectLocal CurProjectLocal { get; set; }
        internal bool IsListen
        {
            // These values are stored under the same names the window's bindings use, such as
            // IsListen.
            get { return this.GetValue<bool>("IsListen"); }
            set { this.SetValue(value, "IsListen"); }
        }
        internal bool StartLocalPath
        {
            get { return this.GetValue<bool>("StartLocalPath"); }
            set { this.SetValue(value, "StartLocalPath"); }
        }
        internal string LocalPath
        {
            get { return this.GetValue<string>("LocalPath"); }
            set { this.SetValue(value, "LocalPath"); }
        }
        internal void saveWin(ProjectLocalEdit win)
        {
            // A path is required only when custom paths are on; an empty one shows a message and
            // leaves the window open.
            if (StartLocalPath && !NotNull(LocalPath, "本地路径"))
                return;
            SaveControls(CurProjectLocal);
            // DialogResult carries this model back to whoever opened the window.
            win.DialogResult = this;
            closeWin(win);
        }
        internal void closeWin(ProjectLocalEdit win)
        {
           win.Close();
        }

        private bool NotNull(string txt, string title)
        {
            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show($"{title}不能为空！");
                return false;
            }
            return true;
        }

        internal void Load()
        {
            // CurProjectLocal must be set before Load, which reads its fields.
            LoadControls(CurProjectLocal);
        }

        private void SaveControls(Sys.Model.SysProjectLocal rolePoint)
        {
            CurProjectLocal.IsListen = IsListen;
            CurProjectLocal.StartLocalPath = StartLocalPath;
            CurProjectLocal.LocalPath = LocalPath;
        }
        private void LoadControls(Sys.Model.SysProjectLocal CurProjectLocal)
        {
            IsListen = CurProjectLocal.IsListen;
            StartLocalPath = CurProjectLocal.StartLocalPath;
            LocalPath = CurProjectLocal.LocalPath;
        }

        internal async void selectDic(Window win)
        {
            OpenFolderDialog folder = new OpenFolderDialog();
            string exelName = await folder.ShowAsync(win);
            // On a null result, LocalPath keeps its previous value.
            if (exelName != null)
            {
                LocalPath = exelName;
            }
        }
    }
}
