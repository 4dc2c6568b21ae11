/*
 * Fills a SysMaster template's layout settings and optional script text from a GenerateModel and a
 * MasterTemplateType. Generate creates a generator and gives it the init config, context and
 * master. BuildMaster then stores the template type before InitColumn, the header script and
 * InitMasterFlag read it. InitColumn chooses numeric settings for three cases: Portal, multi-page
 * templates of a non-default type, and everything else. For Portal or a multi-page ManageMaster it
 * also stores portal text, built by GetPortalForm with the static line writers.
 */
namespace CodeGeneration
{
    using System.Text;
    using Core;
    using Core2;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Sys.Model;
    using QuanoTec.Tools.SoftInit;

    /// <summary>
    /// 生成母版表子服务
    /// </summary>
    internal class MasterGenerator : SysSetupBuilder
    {
        private GenerateModel context;
        private MasterTemplateType templateType;
        private SysMaster master;

        /// <summary>
        /// 初始化母版表
        /// </summary>
        /// <param name="c">初始化配置</param>
        /// <param name="newCoreTemplate"></param>
        /// <param name="m">母版表</param>
        /// <param name="templateType"></param>
        /// <param name="sb"></param>
        internal static void Generate(InitConfig c, GenerateModel newCoreTemplate, SysMaster m,
           MasterTemplateType templateType, StringBuilder sb)
        {
            // TemplateType is not set here; BuildMaster stores it before anything reads it.
            var mf = new MasterGenerator();
            mf.SetInitConfig(c);
            mf.Context = newCoreTemplate;
            mf.Master = m;
            mf.BuildMaster(newCoreTemplate, templateType, sb);
        }

        internal GenerateModel Context { get => context; set => context = value; }

        /// <summary>
        /// 母版模版类型
        /// </summary>
        /// <value></value>
        internal MasterTemplateType TemplateType { get => templateType; set => templateType = value; }

        /// <summary>
        /// Mirrors the context's IsVisible, so Context must be set before this or IsScriptRequired
        /// is read.
        /// </summary>
        internal bool IsConfigured { get => Context.IsVisible; }

        /// <summary>
        ///生成模版类型
        /// </summary>
        internal GenerateTypeEnum GenerateType { get => Context.GenerateType; }

        /// <summary>
        /// 是否生成单页面
        /// </summary>
        /// <value></value>
        internal bool IsSinglePage { get => Context.GenerateType == GenerateTypeEnum.SinglePage; }

        /// <summary>
        /// 初始化母版
        /// </summary>
        /// <param name="c"></param>
        /// <param name="templateType"></param>
        /// <param name="sb"></param>
        internal void BuildMaster(GenerateModel c, MasterTemplateType templateType, StringBuilder sb)
        {
            Master.Subtitle = ResourceKeys.Empty();
            // The type must be stored before InitColumn and IsScriptRequired run, because both
            // read TemplateType rather than the parameter.
            this.TemplateType = templateType;
            this.InitColumn(c, sb);
            // The header script is written only in DB mode and when IsScriptRequired holds. It
            // goes to a separate builder, whose text is stored with SetFont.
            if (GetInitConfig().ModeType == ModeType.DB && IsScriptRequired)
            {
                var genCodesb = new StringBuilder();
                ScriptHeaderWriter.WriteFileHeader(GetInitConfig(), c, genCodesb, DefaultSortOrder, false, sb);
                Master.SetFont(genCodesb.ToString());
            }
            this.InitMasterFlag(c);
        }
        internal static void ApplyMasterDefaults(InitConfig c, GenerateModel newCoreTemplate, SysMaster m, StringBuilder sb)
        {
            // Sets level 1 and the system-master subtitle on m.
            m.SetLevel(1);
            m.Subtitle = ResourceKeys.系统母版();
        }

        /// <summary>
        /// True only for DefaultMaster or ManageMaster templates that are not single page and whose
        /// context is visible. A multi-page ManageMaster with IsVisible true gives true; any Portal
        /// or single-page template gives false.
        /// </summary>
        internal bool IsScriptRequired
        {
            get
            {
                if (this.TemplateType == MasterTemplateType.DefaultMaster || this.TemplateType == MasterTemplateType.ManageMaster)
                {
                    if (!this.IsSinglePage)
                    {
                        return this.IsConfigured;
                    }
                }
                return false;
            }
        }

        void InitColumn(GenerateModel c, StringBuilder sb)
        {
            // && binds tighter than ||, so this reads as Portal, or not single page with a
            // non-default type. A multi-page ManageMaster or any Portal gets index 0, and a
            // single-page ManageMaster gets 1. The count at the end uses the same test with the
            // same 0/1 split.
            if (this.TemplateType == MasterTemplateType.Portal || !this.IsSinglePage && this.TemplateType != default(MasterTemplateType))
            {
                Master.SetIndex(0);
            }
            else
            {
                Master.SetIndex(1);
            }

            if (this.IsScriptRequired)
            {
                StringBuilder swForm = new StringBuilder();
                swForm.AppendLine(ResourceKeys.一级菜单模式规划反映菜单主次关系());
                Master.SetMargin(swForm.ToString());
            }

            if (this.TemplateType == MasterTemplateType.Portal)
            {
                Master.SetDelay(0);
            }
            else
            {
                Master.SetDelay(1);
            }

            // This block runs for every Portal and for a multi-page ManageMaster. Width is set
            // only for Portal, and the config JSON comes from GetPortalForm.
            if (this.TemplateType == MasterTemplateType.Portal || !this.IsSinglePage && this.TemplateType == MasterTemplateType.ManageMaster)
            {
                Master.SetOrder(1);
                Master.SetScale(1);
                Master.SetHeight(1);
                Master.SetPadding(1);
                if (this.TemplateType == MasterTemplateType.Portal)
                {
                    Master.SetWidth(1);
                }
                Master.SetConfigJson(this.GetPortalForm(c, sb));
                Master.SetMode(0);
            }

            if (this.TemplateType == MasterTemplateType.Portal || !this.IsSinglePage && this.TemplateType != default(MasterTemplateType))
            {
                Master.SetCount(0);
            }
            else
            {
                Master.SetCount(1);
            }
        }

        /// <summary>
        /// Writes six prefixed lines, each closed with LineEnd. The count line is added only when
        /// count is above zero and the flag line only when flag is true, so GetPortalForm's call
        /// with 0 and false writes exactly six lines.
        /// </summary>
        internal static void AppendPageLines(StringBuilder sb, string first, string second, string third, string fourth, string fifth, string sixth, int count, bool flag)
        {
            sb.AppendLine(ResourceKeys.PageLine1() + first + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.PageLine2() + second + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.PageLine3() + third + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.PageLine4() + fourth + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.PageLine5() + fifth + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.PageLine6() + sixth + ResourceKeys.LineEnd());
            if (count > 0)
            {
                sb.AppendLine(ResourceKeys.PageCountLine() + count.ToString());
            }
            if (flag)
            {
                sb.AppendLine(ResourceKeys.PageFlagLine());
            }
        }

        /// <summary>
        /// Writes seven lines in a fixed order: the fifth line carries no value, kind fills the
        /// sixth, and the fifth argument fills the seventh.
        /// </summary>
        internal static void AppendFreePageLines(StringBuilder sb, string first, string second, string third, string fourth, string fifth, string kind = "freePage")
        {
            sb.AppendLine(ResourceKeys.FreePageLine1() + first + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.FreePageLine2() + second + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.FreePageLine3() + third + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.FreePageLine4() + fourth + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.FreePageLine5());
            sb.AppendLine(ResourceKeys.FreePageLine6() + kind + ResourceKeys.LineEnd());
            sb.AppendLine(ResourceKeys.FreePageLine7() + fifth + ResourceKeys.LineEnd());
        }

        internal static void AppendDefaultLines(StringBuilder sb)
        {
            AppendFreePageLines(sb, ResourceKeys.Empty(), ResourceKeys.Empty(), ResourceKeys.Empty(), ResourceKeys.Empty(), ResourceKeys.Empty(), ResourceKeys.FreePageKind());
        }

        string GetPortalForm(GenerateModel newCoreTemplate, StringBuilder sb)
        {
            StringBuilder swForm = new StringBuilder();
            swForm.AppendLine(ResourceKeys.菜单列表区样式());
            GenerateModel c = newCoreTemplate;
            swForm.AppendLine(ResourceKeys.回车());
            AppendPageLines(swForm, c.GetShortPrefix, ResourceKeys.PortalPageTitle(), ResourceKeys.PortalPagePath(), this.UsesFontAwesome ? ResourceKeys.FontAwesomeIcon() : ResourceKeys.DefaultIcon(), !this.UsesFontAwesome ? ResourceKeys.DefaultIconClass() : ResourceKeys.FontAwesomeIconClass(), !this.UsesFontAwesome ? ResourceKeys.DefaultIconStyle() : ResourceKeys.FontAwesomeIconStyle(), 0, false);
            swForm.AppendLine(ResourceKeys.就近原则());
            AppendFreePageLines(swForm, c.GetTypeName, c.ParentCategory.ResolvedName, c.ResolveDirectory, ResourceKeys.PageIcon(), ZmNameSpace.JoinNotEmpty(ResourceKeys.PageCss(), new string[] { c.Alias, c.ParentCategory.Name, c.ResolveDirectory }), ResourceKeys.FreePageKind());
            swForm.AppendLine(ResourceKeys.BlockEnd());
            swForm.AppendLine(ResourceKeys.PortalFooter());
            swForm.AppendLine(ResourceKeys.BlockEnd());
            // Every single quote in the finished text becomes a double quote, including any inside
            // model values such as Alias or the directory.
            return swForm.ToString().Replace('\'', '"');
        }

        public SysMaster Master { get => master; set => master = value; }

        /// <summary>
        /// 初始化母版相关的参数
        /// </summary>
        /// <param name="c"></param>
        void InitMasterFlag(GenerateModel c)
        {
            // The color is set only for non-default, non-Portal templates and is built around the
            // model's ResolveDirectory.
            if (TemplateType != default(MasterTemplateType) && TemplateType != MasterTemplateType.Portal)
            {
                Master.SetColor(ResourceKeys.MasterColorPrefix() + c.ResolveDirectory + ResourceKeys.MasterColorSuffix());
            }
        }
    }
}
