/*
 * Holds the editable state of one role point in bindable CPF properties and moves it to and from a
 * SysRolePoint entity kept in RolePoint. RolePoint must be set first, either by the caller or by
 * InsertDefault. Load then copies the entity into the properties, and saveWin validates them,
 * writes them back through SaveControls and hands this model to the window as its dialog result.
 * The level type selection index drives most behaviour: SaveLevelType maps it to ProjectLevelType,
 * it decides whether AppKey is editable and what it defaults to, it picks which AppKey rules
 * CheckSaved applies, and it gates which data flags are saved. The three item lists filled in the
 * constructor supply the text stored beside each selected index.
 */
using CPF;
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using QuanoTec.AppTools;
using CPF.Controls;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.FormLib
{
    internal class RolePointModel : CpfObject
    {
        internal int PointId
        {
            get { return this.GetValue<int>("PointId"); }
            set { this.SetValue(value, "PointId"); }
        }

        internal int ProjectId
        {
            get { return this.GetValue<int>("ProjectId"); }
            set { this.SetValue(value, "ProjectId"); }
        }

        internal string Name
        {
            get { return this.GetValue<string>("Name"); }
            set { this.SetValue(value, "Name"); }
        }

        internal int FunType
        {
            get { return this.GetValue<int>("FunType"); }
            set { this.SetValue(value, "FunType"); }
        }

        internal List<string> FunTypeItemList
        {
            get { return this.GetValue<List<string>>("FunTypeItemList"); }
            set { this.SetValue(value, "FunTypeItemList"); }
        }
        internal int FunTypeSelectIndex
        {
            get { return this.GetValue<int>("FunTypeSelectIndex"); }
            set { this.SetValue(value, "FunTypeSelectIndex"); }
        }

        internal string FunType_text
        {
            get { return this.GetValue<string>("FunType_text"); }
            set { this.SetValue(value, "FunType_text"); }
        }

        internal string Title
        {
            get { return this.GetValue<string>("Title"); }
            set { this.SetValue(value, "Title"); }
        }

        internal int LevelType
        {
            get { return this.GetValue<int>("LevelType"); }
            set { this.SetValue(value, "LevelType"); }
        }

        internal int LevelTypeSelectIndex
        {
            get { return this.GetValue<int>("LevelTypeSelectIndex"); }
            set { this.SetValue(value, "LevelTypeSelectIndex"); }
        }
        /// <summary>
        /// Visible only when the level selection is index 3 or 1, which SaveLevelType maps to leaf
        /// and common. These are the same indices for which SaveControls keeps the type, category
        /// and level data flags.
        /// </summary>
        [ComputedAttribute(nameof(LevelTypeSelectIndex))]
        internal Visibility CommonOrLeafPointVisibility
        {
            get
            {
                if (LevelTypeSelectIndex != 3 && LevelTypeSelectIndex != 1) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Visible only for level indices 0 and 1; every other index, including 2 and 3, hides it.
        /// </summary>
        [ComputedAttribute(nameof(LevelTypeSelectIndex))]
        internal Visibility RootOrLeafPointVisibility
        {
            get
            {
                if (LevelTypeSelectIndex != 0 && LevelTypeSelectIndex != 1) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }

        internal string LevelType_text
        {
            get { return this.GetValue<string>("LevelType_text"); }
            set { this.SetValue(value, "LevelType_text"); }
        }

        internal List<string> LevelTypeItemList
        {
            get { return this.GetValue<List<string>>("LevelTypeItemList"); }
            set { this.SetValue(value, "LevelTypeItemList"); }
        }

        internal int GenType
        {
            get { return this.GetValue<int>("GenType"); }
            set { this.SetValue(value, "GenType"); }
        }

        internal int GenTypeSelectIndex
        {
            get { return this.GetValue<int>("GenTypeSelectIndex"); }
            set { this.SetValue(value, "GenTypeSelectIndex"); }
        }

        internal string GenType_text
        {
            get { return this.GetValue<string>("GenType_text"); }
            set { this.SetValue(value, "GenType_text"); }
        }

        internal List<string> GenTypeItemList
        {
            get { return this.GetValue<List<string>>("GenTypeItemList"); }
            set { this.SetValue(value, "GenTypeItemList"); }
        }

        internal string AppKey
        {
            get { return this.GetValue<string>("AppKey"); }
            set { this.SetValue(value, "AppKey"); }
        }
        internal string InitJsonConfig
        {
            get { return this.GetValue<string>("InitJsonConfig"); }
            set { this.SetValue(value, "InitJsonConfig"); }
        }

        internal bool AppKeyEnabled
        {
            get { return this.GetValue<bool>("AppKeyEnabled"); }
            set { this.SetValue(value, "AppKeyEnabled"); }
        }

        internal string Note
        {
            get { return this.GetValue<string>("Note"); }
            set { this.SetValue(value, "Note"); }
        }

        internal bool IsComplicated
        {
            get { return this.GetValue<bool>("IsComplicated"); }
            set { this.SetValue(value, "IsComplicated"); }
        }

        internal bool HasCategoryData
        {
            get { return this.GetValue<bool>("HasCategoryData"); }
            set { this.SetValue(value, "HasCategoryData"); }
        }


        internal bool HasTypeData
        {
            get { return this.GetValue<bool>("HasTypeData"); }
            set { this.SetValue(value, "HasTypeData"); }
        }
        internal bool HasLevelData
        {
            get { return this.GetValue<bool>("HasLevelData"); }
            set { this.SetValue(value, "HasLevelData"); }
        }
        internal bool HasUcHome
        {
            get { return this.GetValue<bool>("HasUcHome"); }
            set { this.SetValue(value, "HasUcHome"); }
        }
        internal bool HasModifyPwd
        {
            get { return this.GetValue<bool>("HasModifyPwd"); }
            set { this.SetValue(value, "HasModifyPwd"); }
        }


        internal FormStatus Formstatus;

        /// <summary>
        /// The lists are filled here so their positions line up with the select indices. Gen type
        /// has 2 entries, level type 4 (read in the index order SaveLevelType maps) and fun type 5.
        /// </summary>
        internal RolePointModel()
        {
            GenTypeItemList = new List<string> { "单页应用", "多页应用" };
            LevelTypeItemList = new List<string> { "根终端", "普通终端", "唯一终端", "叶终端" };
            FunTypeItemList = new List<string> { "基本用户", "用户角色权限", "角色权限部门", "工作流", "空" };
        }

        /// <summary>
        /// Shown only when the global useAi switch is on and InitJsonConfig is non-empty. It is
        /// declared as depending on InitJsonConfig, so it follows edits such as the one aiModify
        /// makes.
        /// </summary>
        [ComputedAttribute(nameof(InitJsonConfig))]
        internal Visibility UseAiReserveTextVisibility
        {
            get
            {
                if (!Sys.Global.AppEnvironment.useAi || string.IsNullOrEmpty(InitJsonConfig)) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Copies the bound properties into the entity. Each select index must be a valid position
        /// in its item list, otherwise the list indexer throws; the text saved beside each type is
        /// the list entry at that index.
        /// </summary>
        void SaveControls(SysRolePoint rolePoint)
        {
            rolePoint.setName(Name);
            rolePoint.setTitle(Title);
            rolePoint.setFunType(FunTypeSelectIndex);
            rolePoint.setFunType_text(FunTypeItemList[FunTypeSelectIndex]);
            rolePoint.ProjectLevelType = SaveLevelType(LevelTypeSelectIndex);
            rolePoint.setLevelType_text(LevelTypeItemList[LevelTypeSelectIndex]);
            // Gen type is stored one-based: index 0 saves 1 and index 1 saves 2. LoadControls
            // subtracts 1 to reverse this.
            rolePoint.setGenType(GenTypeSelectIndex + 1);
            rolePoint.setGenType_text(GenTypeItemList[GenTypeSelectIndex]);
            rolePoint.setAppKey(AppKey);
            rolePoint.setNote(Note);
            rolePoint.ComplicatedType = IsComplicated ? 1 : 0;

            // Data flags are kept only for common (1) and leaf (3) levels; for root or main they
            // are forced to 0 whatever the check boxes show.
            if (LevelTypeSelectIndex == 3 || LevelTypeSelectIndex == 1)
            {
                rolePoint.TypeDataType = HasTypeData ? 1 : 0;
                rolePoint.CategoryDataType = HasCategoryData ? 1 : 0;
                rolePoint.LevelDataType = HasLevelData ? 1 : 0;
            }
            else
            {
                rolePoint.TypeDataType = 0;
                rolePoint.CategoryDataType = 0;
                rolePoint.LevelDataType = 0;
            }
            rolePoint.InitJsonConfig = InitJsonConfig;
            rolePoint.UcHomeType = HasUcHome ? 1 : 0;
            rolePoint.ModifyPwdType = HasModifyPwd ? 1 : 0;
        }

        /// <summary>
        /// The entity edited by this model, held as a plain auto-property outside the
        /// GetValue/SetValue store. It must be non-null before Load or saveWin runs.
        /// </summary>
        [NotCpfProperty]
        internal SysRolePoint RolePoint { get; set; }

        /// <summary>
        /// Opens the quick-create window seeded with the current InitJsonConfig and waits for it
        /// modally over win. Only a result of type Util.InitDataContent is taken, and it is
        /// serialized back to JSON into InitJsonConfig; any other result leaves the config
        /// unchanged.
        /// </summary>
        internal void aiModify(FormRolePointEdit win)
        {
           var s= Tests.FastCreateFun.NewWin();
            s.SetModify(this.InitJsonConfig);
            var ls = s.ShowDialogSync(win);
            if (ls!=null && ls is Util.InitDataContent dd)
            {
                var jj= dd.ToJson();
                InitJsonConfig = jj;
            }

        }
        /// <summary>
        /// Order matters here. An empty name or title stops first, then CheckSaved runs the format
        /// rules, and only after all pass is the entity overwritten, so a failed check leaves
        /// RolePoint untouched. The window receives this model as its DialogResult before closing.
        /// </summary>
        internal void saveWin(FormRolePointEdit win)
        {
            if (!NotNull(Name, "终端名称")) return;
            if (!NotNull(Title, "终端标题")) return;
            //检查名称和appkey
            if (!CheckSaved()) return;
            SaveControls(RolePoint);
            win.DialogResult = this;
            closeWin(win);
        }
        /// <summary>
        /// Validates the name, then the AppKey according to the level type, then the title, showing
        /// a message box and returning false at the first failure.
        /// </summary>
        bool CheckSaved()
        {
            if (!FormStartUtil.checkOnlyLowAndShow(Name, "名称")) return false;
            var levelType = SaveLevelType(LevelTypeSelectIndex);
            // Common and leaf points need an AppKey; root and main points must leave it empty.
            if (levelType == ProjectLevelType.levelLeaf || levelType == ProjectLevelType.levelCommon)
            {
                //条件非法
                var at = AppKey;
                if (string.IsNullOrEmpty(at)
                    || at.Length <2
                    )
                {
                    MessageBox.Show("终端字段不能为空且不少于两个字符！");
                    return false;
                }
                //首字母不能是小写
                if (at[0].ToString().ToUpper() != at[0].ToString())
                {
                    MessageBox.Show("终端字段首字母需要大写！");
                    return false;
                }
                //只能包含字母
                if (!FormStartUtil.checkOnlyEnLetters(at))
                {
                    MessageBox.Show("终端字段中只能包含英文字母！");
                    return false;
                }
                //不能出现连续的大写字母
                var isFirstBig = true;
                for (int i = 1; i < at.Length; i++)
                {
                    var isBig = false;
                    if (at[i].ToString().ToUpper() == at[i].ToString())
                    {
                        isBig = true;
                    }
                    if (isBig && isFirstBig)
                    {
                        MessageBox.Show("终端字段中不能出现连续的大写字母！");
                        return false;
                    }
                    isFirstBig = isBig;
                }
            }
            else
            {
                //关系可以为空的条件不满足
                if (!string.IsNullOrEmpty(AppKey))
                {
                    MessageBox.Show("根终端或者唯一终端时候不需要填写终端字段");
                    return false;
                }
            }
            if (!FormStartUtil.checkLetterAndChinese(Title))
            {
                MessageBox.Show("标题中不能包含特殊字符，只能包括汉字，下划线，字母和数字");
                return false;
            }

            return true;
        }

        internal void closeWin(FormRolePointEdit win)
        {
            win.Close();
        }

        private bool CheckAppKey(string txt, string title)
        {
            var levelType = SaveLevelType(LevelTypeSelectIndex);
            if (levelType == ProjectLevelType.levelLeaf || levelType == ProjectLevelType.levelCommon)
            {
                //条件非法
                if (string.IsNullOrEmpty(txt)
                    )
                {
                    MessageBox.Show(title + "不能为空！");
                    return false;
                }
            }

            return true;
        }

        private bool NotNull(string txt, string title)
        {
            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show(title + "不能为空！");
                return false;
            }
            return true;
        }

        internal void Load()
        {
            LoadControls(RolePoint);
        }

        /// <summary>
        /// Reads the current LevelTypeSelectIndex rather than selectedIndex. AppKey is editable
        /// only for common and leaf levels, and its default is then recomputed from Name.
        /// </summary>
        private void ChangeLevelType(int selectedIndex)
        {
            var ss = SaveLevelType(LevelTypeSelectIndex);
            if (ss == ProjectLevelType.levelLeaf || ss == ProjectLevelType.levelCommon) AppKeyEnabled = true;
            else AppKeyEnabled = false;
            ChangeLevelTypeOrName(ss, Name);
        }

        /// <summary>
        /// For common or leaf levels, an empty AppKey is filled with FirstUpper of the name
        /// followed by Id, while an AppKey that already has a value is kept. For root or main
        /// levels, AppKey is cleared.
        /// </summary>
        private void ChangeLevelTypeOrName(ProjectLevelType levelType, string name)
        {
            if (levelType == ProjectLevelType.levelLeaf || levelType == ProjectLevelType.levelCommon)
            {
                //条件非法
                if (string.IsNullOrEmpty(AppKey))
                {
                    AppKey = name.FirstUpper() + "Id";
                }
            }
            else
            {
                //关系可以为空的条件不满足
                AppKey = "";
            }
        }
        /// <summary>
        /// Reverse of SaveControls: integer flags become true when greater than 0, and gen type is
        /// shifted back to zero-based. ChangeLevelType runs last so AppKeyEnabled and AppKey are
        /// derived from the loaded level and name, which means a stored AppKey on a root or main
        /// point is cleared here.
        /// </summary>
        void LoadControls(SysRolePoint rolePoint)
        {
            Name = rolePoint.getName();
            Title = rolePoint.getTitle();
            FunTypeSelectIndex = rolePoint.getFunType();
            LevelTypeSelectIndex = SetLevelType(rolePoint.ProjectLevelType);
            GenTypeSelectIndex = rolePoint.getGenType() - 1;
            AppKey = rolePoint.getAppKey();
            Note = rolePoint.getNote();
            InitJsonConfig = rolePoint.InitJsonConfig;
            IsComplicated = rolePoint.ComplicatedType > 0;
            HasTypeData = rolePoint.TypeDataType > 0;
            HasCategoryData = rolePoint.CategoryDataType > 0;
            HasLevelData = rolePoint.LevelDataType > 0;
            HasUcHome = rolePoint.UcHomeType > 0;
            HasModifyPwd = rolePoint.ModifyPwdType > 0;

            ChangeLevelType(LevelTypeSelectIndex);
        }

        /// <summary>
        /// Maps the level selection index to ProjectLevelType: 1 is common, 2 is main, 3 is leaf,
        /// and any other value, such as 0 or -1, is root.
        /// </summary>
        private ProjectLevelType SaveLevelType(int selectedIndex)
        {
            switch (selectedIndex)
            {
                case 1:
                    return ProjectLevelType.levelCommon;
                case 2:
                    return ProjectLevelType.levelMain;
                case 3:
                    return ProjectLevelType.levelLeaf;
                default:
                    return ProjectLevelType.levelRoot;
            }
        }

        /// <summary>
        /// Inverse of SaveLevelType; any level type not listed, including root, gives index 0.
        /// </summary>
        private int SetLevelType(ProjectLevelType projectLevelType)
        {
            switch (projectLevelType)
            {
                case ProjectLevelType.levelMain:
                    return 2;
                case ProjectLevelType.levelCommon:
                    return 1;
                case ProjectLevelType.levelLeaf:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Creates a new entity for project projid under the current app id, with an empty AppKey,
        /// fun type 0, gen type 2 (index 1 once loaded) and every flag set to 0. It only fills
        /// RolePoint; the bound properties change when Load runs afterwards.
        /// </summary>
        internal void InsertDefault(int projid)
        {
            RolePoint = new SysRolePoint();
            RolePoint.setAppId(Sys.Global.AppEnvironment.CurAppId);
            RolePoint.setAppKey("");
            RolePoint.setFunType(0);
            RolePoint.setGenType(2);
            RolePoint.setLevelType(2);

            RolePoint.setName("admin");
            RolePoint.setNote("");
            RolePoint.setProjectId(projid);
            RolePoint.setTitle("管理端");
            RolePoint.ComplicatedType = 0;
            RolePoint.TypeDataType = 0;
            RolePoint.CategoryDataType = 0;
            RolePoint.LevelDataType = 0;
            RolePoint.UcHomeType = 0;
            RolePoint.ModifyPwdType = 0;
            RolePoint.RegisterType = 0;

            RolePoint.InitJsonConfig = "";
        }

        /// <summary>
        /// Recomputes whether AppKey is editable, and its default value, from the current level
        /// selection.
        /// </summary>
        private void cb_levelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeLevelType(this.LevelTypeSelectIndex);
        }

        /// <summary>
        /// Skips the AppKey refresh when the name fails the checkOnlyLowAndShow check. Otherwise an
        /// empty AppKey on a common or leaf point is filled from the new name.
        /// </summary>
        private void Name_TextChanged(object sender, EventArgs e)
        {
            if (!FormStartUtil.checkOnlyLowAndShow(Name, "名称")) return;
            var ss = SaveLevelType(LevelTypeSelectIndex);
            ChangeLevelTypeOrName(ss, Name);
        }
    }
}
