/*
 * Fills the designer model registries. Register adds one factory per designer control to
 * ModelRegistry2, keying each entry by two values taken from ResourceKeys or ModelTagStyle. After
 * every entry is added, it calls InitializeModels on the separate ModelRegistry singleton. The
 * second value of a pair is the one the models' Current helpers pass to
 * ModelRegistry2.CreateModelFor, as the fit layout and fit cell entries show. Changing a key here
 * therefore also changes what those lookups find.
 */
using Core;
using Core2;
using QuanoTec.Design;
using PageGeneration;
using App.Scripting;
using CodeGen.Pages;
using AndroidWriting;
using Containers;

namespace QuanoTec.Module.DesignerModule
{
    public class DesignerModels
    {
        /// <summary>
        /// Must run before helpers such as FitLayoutDesignModel.Current or
        /// FitCellDesignModel.Current ask ModelRegistry2 for a model, because those lookups resolve
        /// keys registered in this method.
        /// </summary>
        public static void Register()
        {
            // Each lambda ignores its argument c and builds a new designer object whenever it is
            // invoked. When and how often that happens is up to the registry.
            ModelRegistry2.Instance.Register(ResourceKeys.amjg(), ResourceKeys.azzn(), c => new TextareaDesigner());
            // The second argument comes from ModelTagStyle for some entries and from ResourceKeys
            // for others. Both kinds go in the same position.
            ModelRegistry2.Instance.Register(ResourceKeys.azzo(), ModelTagStyle.funOperatesDesigner, c => new PermissionButtonGroupDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.azzp(), ModelTagStyle.autoListDesigner, c => new AutoListDesignModel());
            // Table, row and cell designers are three separate entries, each with its own key
            // pair. Every one of these types needs its own registration to be produced.
            ModelRegistry2.Instance.Register(ResourceKeys.amch(), ModelTagStyle.tableDesigner, c => new TableDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.azzq(), ModelTagStyle.trDesigner, c => new TableRowDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.azzr(), ModelTagStyle.tdDesigner, c => new TableCellDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.azzs(), ResourceKeys.azzt(), c => new LabelDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.awaw(), ModelTagStyle.cmdbuttonDesigner, c => new CmdButtonDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.azzu(), ModelTagStyle.topdownDesigner, c => new TopDownView());
            ModelRegistry2.Instance.Register(ResourceKeys.azzv(), ModelTagStyle.leftrightDesigner, c => new LeftRightView());
            ModelRegistry2.Instance.Register(ResourceKeys.azzw(), ModelTagStyle.subgridDesigner, c => new SubGrid());
            ModelRegistry2.Instance.Register(ResourceKeys.arva(), ModelTagStyle.gridviewDesigner, c => new GridViewDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.anam(), ModelTagStyle.calendarDesigner, c => new CalendarDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.azzx(), ModelTagStyle.zmtreeDesigner, c => new TreeView());
            // ResourceKeys.azzy() is also the first argument for ListCell, SearchBar and
            // CmdButtonListDesignModel. These four entries differ only in their second argument
            // and their factory.
            ModelRegistry2.Instance.Register(ResourceKeys.azzy(), ModelTagStyle.zmlistDesigner, c => new ScrollList());
            ModelRegistry2.Instance.Register(ResourceKeys.azzz(), ModelTagStyle.zmlistheaderDesigner, c => new ListHeader());
            ModelRegistry2.Instance.Register(ResourceKeys.azzy(), ModelTagStyle.zmlistcellDesigner, c => new ListCell());
            ModelRegistry2.Instance.Register(ResourceKeys.azzy(), ModelTagStyle.searchbarDesigner, c => new SearchBar());
            // The horizontal and vertical scrollers have distinct pairs (baaa with
            // hDivScrollerDesigner, baab with vDivScrollerDesigner). Swapping either pair swaps
            // which scroller a lookup builds.
            ModelRegistry2.Instance.Register(ResourceKeys.baaa(), ModelTagStyle.hDivScrollerDesigner, c => new HorizontalScrollerDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.baab(), ModelTagStyle.vDivScrollerDesigner, c => new VerticalScrollerDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.azzy(), ModelTagStyle.cmdbuttonlistDesigner, c => new CmdButtonListDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.amjh(), ModelTagStyle.richeditorDesigner, c => new RichTextDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baac(), ModelTagStyle.ctrfileDesigner, c => new FileUploadDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baad(), ModelTagStyle.ctrimageDesigner, c => new ImageUploadDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arvk(), ModelTagStyle.hwsignatureDesigner, c => new SignatureDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baae(), ModelTagStyle.ctrvideoDesigner, c => new VideoUploadDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baaf(), ModelTagStyle.ctraudioDesigner, c => new AudioUploadDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arxq(), ModelTagStyle.picklistDesigner, c => new PickListDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baag(), ModelTagStyle.ctrdatetimeDesigner, c => new DateTimeDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baah(), ModelTagStyle.ctrdateDesigner, c => new DateDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.avyv(), ModelTagStyle.checkboxDesigner, c => new CheckBoxDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baai(), ModelTagStyle.ctrtimeDesigner, c => new TimeDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.awbj(), ModelTagStyle.inputtextDesigner, c => new TextInputDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.awbk(), ModelTagStyle.inputpasswordDesigner, c => new PasswordInputDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.awbh(), ModelTagStyle.inputnumberDesigner, c => new NumberInputDesigner());
            // From here through CtrlottieDesigner, both keys come from ResourceKeys. The last
            // three entries go back to ModelTagStyle for the second key.
            ModelRegistry2.Instance.Register(ResourceKeys.awaz(), ResourceKeys.baaj(), c => new InputButtonDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.baak(), ResourceKeys.baal(), c => new InlineControlDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.baam(), ResourceKeys.baan(), c => new CompositeTemplateDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baao(), ResourceKeys.baap(), c => new ListDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.baaq(), ResourceKeys.baar(), c => new IconDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baas(), ResourceKeys.baat(), c => new TextDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arqw(), ResourceKeys.baau(), c => new SorterDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.avza(), ResourceKeys.baav(), c => new ProgressBar());
            ModelRegistry2.Instance.Register(ResourceKeys.azye(), ResourceKeys.baaw(), c => new SliderDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arzc(), ResourceKeys.baax(), c => new StepperDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arql(), ResourceKeys.baay(), c => new LocationDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.baaz(), ResourceKeys.baba(), c => new MarkdownEditorDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arrq(), ResourceKeys.babb(), c => new TextButtonDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.avyt(), ResourceKeys.babc(), c => new CheckBoxListDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.avys(), ResourceKeys.babd(), c => new RadioListDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.babe(), ResourceKeys.babf(), c => new AnchorTextModel());
            ModelRegistry2.Instance.Register(ResourceKeys.avdu(), ResourceKeys.babg(), c => new PageDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.babh(), ResourceKeys.avlw(), c => new NumericDesignModel());
            ModelRegistry2.Instance.Register(ResourceKeys.babi(), ResourceKeys.babj(), c => new ItemCollection());
            ModelRegistry2.Instance.Register(ResourceKeys.amjf(), ResourceKeys.avmq(), c => new DataViewDesigner());
            // FitLayoutDesignModel.Current looks up ResourceKeys.babl(), the second key of this
            // pair, so the two must stay equal.
            ModelRegistry2.Instance.Register(ResourceKeys.babk(), ResourceKeys.babl(), c => new FitLayoutDesignModel());
            // FitCellDesignModel.Current looks up ResourceKeys.babn(), so this pair's second key
            // must match it.
            ModelRegistry2.Instance.Register(ResourceKeys.babm(), ResourceKeys.babn(), c => new FitCellDesignModel());
            // Container and item designers are separate entries: tab control with tab item here,
            // and if-else control with if-else item just below. Each needs its own pair for its
            // model type to be produced.
            ModelRegistry2.Instance.Register(ResourceKeys.babo(), ResourceKeys.babp(), c => new TabControlDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.babq(), ResourceKeys.babr(), c => new TabItemDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.babs(), ResourceKeys.babt(), c => new IfElseControlDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.babu(), ResourceKeys.babv(), c => new IfElseItemDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.avdq(), ResourceKeys.babw(), c => new WindowDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.aveb(), ResourceKeys.babx(), c => new CtrlottieDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.asay(), ModelTagStyle.tooltipDesigner, c => new TooltipDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.asap(), ModelTagStyle.tipwinDesigner, c => new TipWindowDesigner());
            ModelRegistry2.Instance.Register(ResourceKeys.arsb(), ModelTagStyle.ddbtnDesigner, c => new DropdownButtonDesigner());
            // Runs after all 66 Register calls above. It targets ModelRegistry, a different
            // singleton from the ModelRegistry2 that every Register call uses.
            ModelRegistry.Instance.InitializeModels();
        }
    }
}
