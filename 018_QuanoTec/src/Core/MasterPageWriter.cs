/*
 * Builds the text of a master page from a SysMaster's settings and returns it as one string. Build
 * creates a fresh writer, stores the master and the scroller choice, and calls BuildMasterCode.
 * BuildMasterCode first picks a code type (Portal, ManageMaster or DefaultMaster), which every
 * later step reads. It then fills a single StringBuilder in a fixed order: start marker, main
 * layout (head, styles, container), optional side and top bars, scripts, end marker, and finally a
 * footer with two sections. Text comes from ResourceKeys fragments mixed with master values, and
 * the derived flags RequiresScripts, IsSupportedMaster and HasScroller decide which steps write
 * anything.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using ResourceKeys = Core2.ResourceKeys;

namespace Core;

internal class MasterPageWriter
{
	/// <summary>
	/// The master being rendered, which Build sets before generation starts. Every flag property
	/// reads it through Master, so it must be non-null before any of them is used.
	/// </summary>
	private SysMaster currentMaster;

	/// <summary>
	/// Holds the enum's default until BuildMasterCode assigns it. RequiresScripts,
	/// IsSupportedMaster, HasScroller and all the append steps read it, so they are meaningful only
	/// after that assignment.
	/// </summary>
	private MasterToCodeType currentCodeType;

	/// <summary>
	/// Set by BuildMasterCode and written out only in the ManageMaster branch of the order block in
	/// AppendContainer.
	/// </summary>
	private string currentPageName;

	/// <summary>
	/// HasScroller and NoScroller force the answer of HasScroller. Any other value lets HasScroller
	/// derive its result from the page type.
	/// </summary>
	private RootScrollerType rootScroller;

	/// <summary>
	/// A new writer per call keeps one build's code type, page name and master out of the next
	/// build. The caller's script builder is passed straight through.
	/// </summary>
	internal static string Build(SysMaster master, string pageName, RootScrollerType scrollerType, StringBuilder script)
	{
		MasterPageWriter masterPageWriter = new MasterPageWriter();
		masterPageWriter.Master = master;
		masterPageWriter.rootScroller = scrollerType;
		return masterPageWriter.BuildMasterCode(master, pageName, script);
	}

	internal SysMaster Master
	{
		get
		{
			return currentMaster;
		}
		set
		{
			currentMaster = value;
		}
	}

	internal MasterToCodeType CodeType
	{
		get
		{
			return currentCodeType;
		}
		set
		{
			currentCodeType = value;
		}
	}

	internal string PageName
	{
		get
		{
			return currentPageName;
		}
		set
		{
			currentPageName = value;
		}
	}

	internal bool IsVueServer
	{
		get
		{
			return Master.GetViewCodeType() == ViewCodeTypeEnum.VueServer;
		}
	}

	internal bool IsMultiPageNoVue
	{
		get
		{
			return Master.GenerateType == GenerateTypeEnum.MutiPageNoVue;
		}
	}

	/// <summary>
	/// True for MutiPageNoVue generation, or for a Manage master generated as MutiPage. For
	/// example, a Portal master with MutiPage generation gives false.
	/// </summary>
	internal bool IsMultiPageLayout
	{
		get
		{
			return IsMultiPageNoVue || (Master.MasterType == MasterPageType.Manage && Master.GenerateType == GenerateTypeEnum.MutiPage);
		}
	}

	internal bool IsManage
	{
		get
		{
			return Master.MasterType == MasterPageType.Manage;
		}
	}

	internal GenerateTypeEnum GetGenerateType
	{
		get
		{
			return Master.GenerateType;
		}
	}

	internal bool IsSinglePage
	{
		get
		{
			return Master.GenerateType == GenerateTypeEnum.SinglePage;
		}
	}

	/// <summary>
	/// All three conditions must hold. When true, it overrides the code-type tests in
	/// RequiresScripts, IsSupportedMaster and HasScroller, and it suppresses two elements in
	/// AppendContainer.
	/// </summary>
	public bool IsOnlineMultiPage
	{
		get
		{
			if (Master.GenerateType == GenerateTypeEnum.MutiPage && Master.MasterType == MasterPageType.Portal && Master.GetDesignType() == DesignTypeEnum.OnLine)
			{
				return true;
			}
			return false;
		}
	}

	internal string BuildMasterCode(SysMaster master, string pageName, StringBuilder script)
	{
		PageName = pageName;
		// The order sets precedence. MutiPageNoVue generation wins over the master type, so a
		// Manage master generated that way becomes Portal.
		if (IsMultiPageNoVue)
		{
			CodeType = MasterToCodeType.Portal;
		}
		else if (IsManage)
		{
			CodeType = MasterToCodeType.ManageMaster;
		}
		else
		{
			CodeType = MasterToCodeType.DefaultMaster;
		}
		// A master with a level above zero skips generation and returns its Subtitle as is.
		// CodeType and PageName are still assigned before this return.
		if (master.GetLevel() > 0)
		{
			return master.Subtitle;
		}
		StringBuilder stringBuilder = new StringBuilder();
		AppendStartMarker(stringBuilder);
		AppendMainLayout(master, stringBuilder, script);
		// Font, background, label and hint are raw text hooks from the master, appended verbatim
		// and only when non-empty.
		if (!string.IsNullOrEmpty(master.GetFont()))
		{
			stringBuilder.AppendLine(master.GetFont());
		}
		// Border below 1 opens the bar region, and each bar has its own extra gate. For example,
		// border 0, opacity 0 and shadow 1 writes the side bar and skips the top bar.
		if (master.GetBorder() < 1)
		{
			if (master.GetOpacity() < 1)
			{
				AppendSideBar(master, stringBuilder, script);
			}
			if (!string.IsNullOrEmpty(master.GetBackground()))
			{
				stringBuilder.AppendLine(master.GetBackground());
			}
			if (master.GetShadow() < 1)
			{
				AppendTopBar(master, stringBuilder, script);
			}
			if (!string.IsNullOrEmpty(master.GetLabel()))
			{
				stringBuilder.AppendLine(master.GetLabel());
			}
		}
		if (!string.IsNullOrEmpty(master.GetHint()))
		{
			stringBuilder.AppendLine(master.GetHint());
		}
		AppendScripts(master, stringBuilder, script);
		// Closes the section that AppendStartMarker opened. Both steps check IsSupportedMaster, so
		// the start and end markers always appear together or not at all.
		AppendEndMarkerIfSupported(stringBuilder);
		AppendFooterSection(master, stringBuilder);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes only for DefaultMaster and ManageMaster, so a Portal code type adds nothing here. The
	/// header and toggle fragments start with the manage values and switch when the code type is
	/// DefaultMaster.
	/// </summary>
	private void AppendTopBar(SysMaster master, StringBuilder code, StringBuilder script)
	{
		if (CodeType == MasterToCodeType.DefaultMaster || CodeType == MasterToCodeType.ManageMaster)
		{
			string headerValue = ResourceKeys.awsu();
			string toggleValue = ResourceKeys.ayse();
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				headerValue = ResourceKeys.aysf();
				toggleValue = ResourceKeys.aysg();
			}
			code.AppendLine(ResourceKeys.aysh() + headerValue + ResourceKeys.aysi());
			// The toggle block needs a positive Scale and is left out for single-page generation.
			// ManageMaster adds one extra line inside it.
			if (master.GetScale() > 0 && !IsSinglePage)
			{
				code.AppendLine(ResourceKeys.aysj());
				code.AppendLine(ResourceKeys.aysk() + toggleValue + ResourceKeys.aysl());
				code.AppendLine(ResourceKeys.aysm());
				if (CodeType == MasterToCodeType.ManageMaster)
				{
					code.AppendLine(ResourceKeys.aysn());
				}
				code.AppendLine(ResourceKeys.ayso());
				code.AppendLine(ResourceKeys.aysp());
				code.AppendLine(ResourceKeys.ayqy());
			}
			code.AppendLine(ResourceKeys.aysq());
			code.AppendLine(ResourceKeys.aysr());
			code.AppendLine(ResourceKeys.ayss());
			if (CodeType != MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ayst());
			}
			else
			{
				code.AppendLine(ResourceKeys.aysu());
				code.AppendLine(ResourceKeys.aysv());
				code.AppendLine(ResourceKeys.aysw());
			}
			code.AppendLine(ResourceKeys.ayqy());
			code.AppendLine(ResourceKeys.ahpr());
			code.AppendLine(ResourceKeys.ahpr());
			code.AppendLine(ResourceKeys.ayqy());
			code.AppendLine(ResourceKeys.ayqy());
			code.AppendLine(ResourceKeys.ahpr());
			code.AppendLine(ResourceKeys.ahpr());
		}
	}

	/// <summary>
	/// Writes only for DefaultMaster and ManageMaster. ManageMaster adds one more fragment before
	/// the closing lines.
	/// </summary>
	private void AppendSideBar(SysMaster master, StringBuilder code, StringBuilder script)
	{
		if (CodeType == MasterToCodeType.DefaultMaster || CodeType == MasterToCodeType.ManageMaster)
		{
			code.AppendLine(ResourceKeys.aysx());
			code.AppendLine(ResourceKeys.ayss());
			if (CodeType != MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ayst());
			}
			code.AppendLine(ResourceKeys.ayqy());
			code.AppendLine(ResourceKeys.ayqy());
			code.AppendLine(ResourceKeys.ahpr());
			code.AppendLine(ResourceKeys.ahpr());
		}
	}

	/// <summary>
	/// Gated by RequiresScripts, so it writes either both this block and the main layout or
	/// neither.
	/// </summary>
	private void AppendScripts(SysMaster master, StringBuilder code, StringBuilder script)
	{
		if (RequiresScripts)
		{
			code.AppendLine(ResourceKeys.aysy());
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.aysz());
			}
			code.AppendLine(ResourceKeys.anha());
			code.AppendLine(ResourceKeys.anhb());
		}
	}

	/// <summary>
	/// RequiresScripts gates the whole layout. A Default or Manage code type with single-page
	/// generation, outside the online multi-page case, therefore writes nothing here.
	/// </summary>
	private void AppendMainLayout(SysMaster master, StringBuilder code, StringBuilder script)
	{
		if (RequiresScripts)
		{
			// Class names are joined with the aiym separator. A MutiPageNoVue master that is not
			// Manage gets two entries, ayta then aytc. A MutiPageNoVue Manage master gets ayta
			// then aytb.
			List<string> classes = new List<string>();
			if (IsMultiPageNoVue)
			{
				classes.Add(ResourceKeys.ayta());
			}
			if (IsManage)
			{
				classes.Add(ResourceKeys.aytb());
			}
			else
			{
				classes.Add(ResourceKeys.aytc());
			}
			code.AppendLine(ResourceKeys.ajwp());
			code.AppendLine(ResourceKeys.aytd() + string.Join(ResourceKeys.aiym(), classes) + ResourceKeys.ayte());
			code.AppendLine(ResourceKeys.angu());
			AppendHead(code);
			code.AppendLine(ResourceKeys.aytf());
			code.AppendLine(ResourceKeys.aytg());
			if (!string.IsNullOrEmpty(master.GetTheme()))
			{
				code.AppendLine(master.GetTheme());
			}
			AppendStyles(code);
			if (!string.IsNullOrEmpty(master.GetRoute()))
			{
				code.AppendLine(master.GetRoute());
			}
			// The order is head, theme hook, styles, route hook, container, then the tag hook.
			AppendContainer(master, code, script);
			if (!string.IsNullOrEmpty(master.GetTag()))
			{
				code.AppendLine(master.GetTag());
			}
			code.AppendLine(ResourceKeys.angy());
			code.AppendLine(ResourceKeys.ayth());
		}
	}

	private void AppendContainer(SysMaster master, StringBuilder code, StringBuilder script)
	{
		if (CodeType == MasterToCodeType.DefaultMaster)
		{
			code.AppendLine(ResourceKeys.ayti());
		}
		code.AppendLine(ResourceKeys.aytj());
		// This element is skipped for online multi-page masters and whenever Index is 1 or more.
		// The Count check further down works the same way.
		if (!IsOnlineMultiPage && master.GetIndex() < 1)
		{
			code.AppendLine(ResourceKeys.aytk());
		}
		code.AppendLine(ResourceKeys.ahpr());
		code.AppendLine(ResourceKeys.aytl());
		// The size block is written only for Manage and Portal code types.
		if (CodeType != MasterToCodeType.DefaultMaster)
		{
			code.AppendLine(ResourceKeys.aytm());
			int primarySize = 0;
			int secondarySize = 0;
			// Limit 1 makes Threshold the primary size and skips Revision and Step. Otherwise
			// Revision is used when Sequence is positive, and Step when Maximum is positive. For
			// example, limit 0, sequence 1, revision 240 and maximum 0 writes only the primary
			// line, with 240.
			if (master.GetLimit() > 0 && master.GetLimit() == 1)
			{
				code.AppendLine(ResourceKeys.aytn());
				code.AppendLine(ResourceKeys.ayto() + master.GetThreshold() + ResourceKeys.aytp());
				primarySize = master.GetThreshold();
			}
			else
			{
				if (master.GetSequence() > 0 && master.GetRevision() > 0)
				{
					primarySize = master.GetRevision();
				}
				if (master.GetMaximum() > 0 && master.GetStep() > 0)
				{
					secondarySize = master.GetStep();
				}
			}
			if (primarySize > 0)
			{
				code.AppendLine(ResourceKeys.aytq() + primarySize + ResourceKeys.aytp());
			}
			if (secondarySize > 0)
			{
				code.AppendLine(ResourceKeys.aytr() + secondarySize + ResourceKeys.aytp());
			}
			// A positive Minimum selects the alignment fragment: 1 gives aiio, 3 gives aijb, and
			// any other positive value keeps awce.
			if (master.GetMinimum() > 0)
			{
				string alignValue = ResourceKeys.awce();
				if (master.GetMinimum() == 1)
				{
					alignValue = ResourceKeys.aiio();
				}
				else if (master.GetMinimum() == 3)
				{
					alignValue = ResourceKeys.aijb();
				}
				code.AppendLine(ResourceKeys.ayts() + alignValue + ResourceKeys.aytt());
			}
			if (CodeType == MasterToCodeType.ManageMaster && !IsSinglePage)
			{
				code.AppendLine(ResourceKeys.aytu());
			}
			if (!string.IsNullOrEmpty(master.GetMargin()))
			{
				code.AppendLine(master.GetMargin());
			}
			code.AppendLine(ResourceKeys.aytv());
		}
		code.AppendLine(ResourceKeys.angv());
		AppendScript(code, master.GetScript());
		// Rows below 1 writes the whole inner block. Any other value skips it, and the template
		// and closing lines below it are still written.
		if (master.GetRows() < 1)
		{
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.aytw());
				AppendScript(code, master.GetSegment());
				code.AppendLine(ResourceKeys.aytx());
			}
			else
			{
				code.AppendLine(ResourceKeys.ayty());
				code.AppendLine(ResourceKeys.aytz());
				// A positive Delay picks ahxn, otherwise ahvp.
				code.AppendLine(ResourceKeys.ayua() + ((master.GetDelay() > 0) ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.aiyq());
			}
			code.AppendLine(ResourceKeys.ayub());
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ayuc());
			}
			AppendScript(code, master.GetRegion());
			code.AppendLine(ResourceKeys.ayud());
			// For masters that are not Manage, Limit 1 writes the threshold line and suppresses
			// the Revision and Step lines. Limit 2 writes the threshold with another prefix and
			// still allows them. Manage masters skip the Limit check entirely.
			bool fixedSize = false;
			if (master.MasterType != MasterPageType.Manage && master.GetLimit() > 0)
			{
				if (master.GetLimit() == 1)
				{
					code.AppendLine(ResourceKeys.ayue() + master.GetThreshold() + ResourceKeys.ayuf());
					fixedSize = true;
				}
				else if (master.GetLimit() == 2)
				{
					code.AppendLine(ResourceKeys.ayug() + master.GetThreshold() + ResourceKeys.ayuf());
				}
			}
			if (!fixedSize)
			{
				if (master.GetSequence() > 0 && master.GetRevision() > 0)
				{
					code.AppendLine(ResourceKeys.ayuh() + master.GetRevision() + ResourceKeys.ayuf());
				}
				if (master.GetMaximum() > 0 && master.GetStep() > 0)
				{
					code.AppendLine(ResourceKeys.ayui() + master.GetStep() + ResourceKeys.ayuf());
				}
			}
			code.AppendLine(ResourceKeys.ayuj());
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ayuk());
			}
			// The order block requires a positive Order and a Default or Manage code type.
			// ManageMaster writes PageName here, and also the note when one is set.
			if (master.GetOrder() > 0 && (CodeType == MasterToCodeType.DefaultMaster || CodeType == MasterToCodeType.ManageMaster))
			{
				code.AppendLine(ResourceKeys.ayul());
				if (CodeType == MasterToCodeType.DefaultMaster)
				{
					code.AppendLine(ResourceKeys.ayum());
				}
				else
				{
					code.AppendLine(ResourceKeys.ayun() + PageName + ResourceKeys.apgm());
					if (!string.IsNullOrEmpty(master.GetNote()))
					{
						code.AppendLine(ResourceKeys.ayuo());
						code.AppendLine(ResourceKeys.ayup() + master.GetNote() + ResourceKeys.apgm());
					}
				}
				code.AppendLine(ResourceKeys.ayuq());
				AppendScript(code, master.GetGroup());
				code.AppendLine(ResourceKeys.ayur());
				if (CodeType == MasterToCodeType.DefaultMaster)
				{
					code.AppendLine(ResourceKeys.ayus());
				}
				AppendScript(code, master.GetSection());
				code.AppendLine(ResourceKeys.ayut());
			}
			code.AppendLine(ResourceKeys.ahpr());
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ahoy());
				code.AppendLine(ResourceKeys.ahoy());
			}
			code.AppendLine(ResourceKeys.ayuu());
		}
		// Template, like the script written earlier, is emitted whether or not the Rows block ran.
		AppendScript(code, master.GetTemplate());
		code.AppendLine(ResourceKeys.ahpr());
		code.AppendLine(ResourceKeys.axiq());
		code.AppendLine(ResourceKeys.ayuv());
		if (!IsOnlineMultiPage && master.GetCount() < 1)
		{
			code.AppendLine(ResourceKeys.ayuw());
		}
		if (CodeType == MasterToCodeType.DefaultMaster)
		{
			code.AppendLine(ResourceKeys.ayux());
		}
	}

	/// <summary>
	/// Skin and Layout are always written. Everything between them requires Columns below 1.
	/// </summary>
	private void AppendStyles(StringBuilder code)
	{
		code.AppendLine(ResourceKeys.ayuy());
		AppendScript(code, Master.GetSkin());
		if (Master.GetColumns() < 1)
		{
			code.AppendLine(ResourceKeys.ayuz());
			if (CodeType == MasterToCodeType.DefaultMaster)
			{
				code.AppendLine(ResourceKeys.ayva());
				code.AppendLine(ResourceKeys.ayvb());
			}
			else
			{
				code.AppendLine(ResourceKeys.ayvc());
			}
			AppendScript(code, Master.GetPrefix());
			code.AppendLine(ResourceKeys.ayvd());
			if (CodeType == MasterToCodeType.DefaultMaster || CodeType == MasterToCodeType.ManageMaster)
			{
				// The middle fragment depends only on the code type: ahxn for DefaultMaster and
				// ahvp for ManageMaster.
				code.AppendLine(ResourceKeys.ayve() + ((CodeType == MasterToCodeType.DefaultMaster) ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.ayvf());
				// Each option under Order is tested on its own, so any combination of these lines
				// can appear.
				if (Master.GetOrder() > 0)
				{
					code.AppendLine(ResourceKeys.ayvg());
					if (Master.GetHeight() > 0)
					{
						code.AppendLine(ResourceKeys.ayvh());
					}
					if (Master.GetMinWidth() > 0)
					{
						code.AppendLine(ResourceKeys.ayvi());
					}
					if (Master.GetWeight() > 0)
					{
						code.AppendLine(ResourceKeys.ayvj());
					}
					if (Master.GetMode() > 0)
					{
						code.AppendLine(ResourceKeys.ayvk() + Master.TabPositionStyleString + ResourceKeys.ayvl());
					}
					if (Master.GetStyleKind() > 0)
					{
						code.AppendLine(ResourceKeys.ayvm() + Master.NavMenuDefaultStyleString + ResourceKeys.ayvl());
					}
					if (Master.GetMaxWidth() > 0)
					{
						code.AppendLine(ResourceKeys.ayvn() + Master.NavMenuCollapseStyleString + ResourceKeys.ayvl());
					}
					if (!string.IsNullOrEmpty(Master.GetConfigJson()))
					{
						code.AppendLine(ResourceKeys.ayvo() + Master.GetConfigJson() + ResourceKeys.ayvp());
					}
				}
				if (Master.GetScale() > 0)
				{
					code.AppendLine(ResourceKeys.ayvq());
					if (Master.GetAccess() > 0)
					{
						code.AppendLine(ResourceKeys.ayvr());
					}
					if (Master.GetPadding() > 0)
					{
						code.AppendLine(ResourceKeys.ayvs());
					}
				}
				if (!string.IsNullOrEmpty(Master.GetCss()))
				{
					code.AppendLine(ResourceKeys.ayvt() + Master.GetCss() + ResourceKeys.ayvl());
				}
				if (!string.IsNullOrEmpty(Master.GetNote()))
				{
					// Note and Comment share one line, which is written only when Note is
					// non-empty, whatever Comment holds.
					code.AppendLine(ResourceKeys.ayvu() + Master.GetNote() + ResourceKeys.ayvv() + Master.GetComment() + ResourceKeys.ayvl());
				}
				code.AppendLine(ResourceKeys.ayvw());
			}
			else
			{
				code.AppendLine(ResourceKeys.ayvx());
			}
			AppendScript(code, Master.GetTarget());
			code.AppendLine(ResourceKeys.ayvy());
			AppendScript(code, Master.GetSuffix());
			code.AppendLine(ResourceKeys.ayvz());
		}
		AppendScript(code, Master.GetLayout());
		code.AppendLine(ResourceKeys.aywa());
	}

	/// <summary>
	/// Script text goes through StripMethodScript first. The line is skipped when the result is
	/// null or empty, so empty hooks add no blank lines.
	/// </summary>
	private void AppendScript(StringBuilder code, string script)
	{
		string stripped = DataAccess2.SheetCodeGenerator.StripMethodScript(script);
		if (!string.IsNullOrEmpty(stripped))
		{
			code.AppendLine(stripped);
		}
	}

	private void AppendHead(StringBuilder code)
	{
		// MutiPageNoVue masters get a single head line, and none of the overrides below apply to
		// them.
		if (IsMultiPageNoVue)
		{
			code.AppendLine(ResourceKeys.aywb());
			return;
		}
		string caption = ResourceKeys.aqch();
		string header = ResourceKeys.aywc();
		string footer = ResourceKeys.aywd();
		string placeholder = ResourceKeys.aywe();
		// Caption, header, footer and placeholder keep their resource defaults unless SortOrder is
		// positive and the master's own value is non-empty.
		if (Master.GetSortOrder() > 0)
		{
			if (!string.IsNullOrEmpty(Master.GetCaption()))
			{
				caption = Master.GetCaption();
			}
			if (!string.IsNullOrEmpty(Master.GetHeader()))
			{
				header = Master.GetHeader();
			}
			if (!string.IsNullOrEmpty(Master.GetFooter()))
			{
				footer = Master.GetFooter();
			}
			if (!string.IsNullOrEmpty(Master.GetPlaceholder()))
			{
				placeholder = Master.GetPlaceholder();
			}
		}
		// Each optional part starts as the ahpr fragment. Tooltip gets the separator after it,
		// while icon, source and binding get it before, so a separator appears only next to a
		// value that is present.
		string tooltip = ResourceKeys.ahpr();
		if (!string.IsNullOrEmpty(Master.GetTooltip()))
		{
			tooltip = Master.GetTooltip() + ResourceKeys.aiym();
		}
		string icon = ResourceKeys.ahpr();
		if (!string.IsNullOrEmpty(Master.GetIcon()))
		{
			icon = ResourceKeys.aiym() + Master.GetIcon();
		}
		string source = ResourceKeys.ahpr();
		if (!string.IsNullOrEmpty(Master.GetSource()))
		{
			source = ResourceKeys.aiym() + Master.GetSource();
		}
		string binding = ResourceKeys.ahpr();
		if (!string.IsNullOrEmpty(Master.GetBinding()))
		{
			binding = ResourceKeys.aiym() + Master.GetBinding();
		}
		// Caption is shared by all three lines. Header, footer and placeholder each pair with one
		// of tooltip plus icon, binding and source.
		code.AppendLine(ResourceKeys.aywf() + tooltip + ResourceKeys.aiyo() + caption + ResourceKeys.aqcd() + header + ResourceKeys.apzl() + icon + ResourceKeys.aywg());
		code.AppendLine(ResourceKeys.aywh() + caption + ResourceKeys.aqcd() + footer + ResourceKeys.apzl() + binding + ResourceKeys.aywi());
		code.AppendLine(ResourceKeys.aywj() + caption + ResourceKeys.aqcd() + placeholder + ResourceKeys.apzl() + source + ResourceKeys.aywi());
	}

	internal bool RequiresScripts
	{
		get
		{
			// Online multi-page masters always return true. Otherwise Portal returns true, and
			// Default or Manage return true only when generation is not SinglePage. For example,
			// ManageMaster with SinglePage returns false.
			if (!IsOnlineMultiPage && ((CodeType != MasterToCodeType.DefaultMaster && CodeType != MasterToCodeType.ManageMaster) || IsSinglePage))
			{
				return CodeType == MasterToCodeType.Portal;
			}
			return true;
		}
	}

	internal bool IsSupportedMaster
	{
		get
		{
			// Same test as RequiresScripts without the single-page clause. A single-page Default
			// or Manage master therefore still gets its markers and footer, but no layout or
			// scripts.
			if (!IsOnlineMultiPage && CodeType != MasterToCodeType.DefaultMaster && CodeType != MasterToCodeType.ManageMaster)
			{
				return CodeType == MasterToCodeType.Portal;
			}
			return true;
		}
	}

	public bool HasScroller
	{
		get
		{
			// The explicit scroller setting wins. Only the remaining values fall back to the
			// online multi-page and Portal tests.
			if (rootScroller == RootScrollerType.HasScroller)
			{
				return true;
			}
			if (rootScroller == RootScrollerType.NoScroller)
			{
				return false;
			}
			return IsOnlineMultiPage || CodeType == MasterToCodeType.Portal;
		}
	}

	/// <summary>
	/// Writes two sections, the first opened with AppendSectionStart and the second with
	/// AppendSectionMarker, and closes each with AppendEndMarker. Both sections wrap a master hook
	/// pair (Url and Path, then Color and Brush) in opening and closing fragments chosen by
	/// HasScroller.
	/// </summary>
	private void AppendFooterSection(SysMaster master, StringBuilder code)
	{
		if (!IsSupportedMaster)
		{
			return;
		}
		AppendSectionStart(code, ResourceKeys.asoo());
		if (HasScroller)
		{
			code.AppendLine(ResourceKeys.aywk());
		}
		else
		{
			code.AppendLine(ResourceKeys.aywl());
		}
		if (!string.IsNullOrEmpty(master.GetUrl()))
		{
			code.AppendLine(master.GetUrl());
		}
		code.AppendLine(ResourceKeys.aywm());
		if (!string.IsNullOrEmpty(master.GetPath()))
		{
			code.AppendLine(master.GetPath());
		}
		if (HasScroller)
		{
			code.AppendLine(ResourceKeys.aywn());
		}
		else
		{
			code.AppendLine(ResourceKeys.aysl());
		}
		AppendEndMarker(code);
		AppendSectionMarker(code, ResourceKeys.asor());
		if (HasScroller)
		{
			code.AppendLine(ResourceKeys.aywo());
		}
		else
		{
			code.AppendLine(ResourceKeys.aysx());
		}
		if (!string.IsNullOrEmpty(master.GetColor()))
		{
			code.AppendLine(master.GetColor());
		}
		code.AppendLine(ResourceKeys.aywm());
		if (!string.IsNullOrEmpty(master.GetBrush()))
		{
			code.AppendLine(master.GetBrush());
		}
		if (HasScroller)
		{
			code.AppendLine(ResourceKeys.aywn());
		}
		else
		{
			code.AppendLine(ResourceKeys.aysl());
		}
		AppendEndMarker(code);
	}

	private void AppendEndMarkerIfSupported(StringBuilder code)
	{
		if (IsSupportedMaster)
		{
			AppendEndMarker(code);
		}
	}

	/// <summary>
	/// The marker is written with Append, so the following ahpr and its line break finish the same
	/// line.
	/// </summary>
	private void AppendEndMarker(StringBuilder code)
	{
		code.AppendLine(ResourceKeys.ahpr());
		code.Append(ResourceKeys.aysa());
		code.AppendLine(ResourceKeys.ahpr());
	}

	private void AppendStartMarker(StringBuilder code)
	{
		if (IsSupportedMaster)
		{
			AppendSectionStart(code, ResourceKeys.aspa());
		}
	}

	/// <summary>
	/// Differs from AppendSectionStart only in its prefix, aysb instead of aysd. Both close the
	/// name with aysc.
	/// </summary>
	private void AppendSectionMarker(StringBuilder code, string name)
	{
		code.AppendLine(ResourceKeys.ahpr());
		code.Append(ResourceKeys.aysb() + name + ResourceKeys.aysc());
		code.AppendLine(ResourceKeys.ahpr());
	}

	private void AppendSectionStart(StringBuilder code, string name)
	{
		code.AppendLine(ResourceKeys.ahpr());
		code.Append(ResourceKeys.aysd() + name + ResourceKeys.aysc());
		code.AppendLine(ResourceKeys.ahpr());
	}
}
