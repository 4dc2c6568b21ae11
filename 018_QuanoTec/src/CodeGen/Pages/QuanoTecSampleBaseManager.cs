/*
 * Holds printable page settings and turns them into layout data for a page designer. PrintModel
 * keeps a set of text, count and flag fields plus a table cell. It copies them to and from keyed
 * data stores, and resets most of them to defaults when a print is set up. PageLayoutCalculator is
 * filled from a hash by TryLoad, which then hands the page, CSS list, model and message to the
 * overridable Process through a LayoutResult. Its helpers write paddings and titles into a
 * ComponentAttr, size grid cells from print dimensions by style, and create icons and column
 * lists. PrintColumn is a holder for four strings.
 */
using App.Export;
using App.Layouts;
using QuanoTec.Design;
using QuanoTec.Print;
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    /// <summary>
    /// Element that stores its own fields in addition to those of ElementBase. It also owns
    /// tableCell, which follows it through reading, writing and print setup.
    /// </summary>
    internal class PrintModel : ElementBase
    {
        /// <summary>
        /// Created with the model, so tableCell is not null unless it is reassigned. ReadFrom,
        /// WriteTo and SetupForPrint each forward to it, which keeps the cell's data in step with
        /// the model.
        /// </summary>
        public TableCellElement tableCell = new TableCellElement();
        #region 私有属性

        // 模型数据
        private string title;
        private string subtitle;
        private string footer;
        private string header;
        private string remark;
        private string template;
        private string watermark;
        private string note;
        /// <summary>
        /// The three value-type fields start at 0, 0 and false until ReadFrom or a setter changes
        /// them.
        /// </summary>
        private int copies = 0;
        private int rows = 0;
        private bool enabled = false;
        #endregion

        #region 属性

        /// <summary>
        /// Each field has a getter and a setter, written as overloads of one method name rather
        /// than as a property: calling with no argument reads the field and calling with a value
        /// writes it. No setter checks its value, so null strings and negative counts are kept as
        /// given.
        /// </summary>
        public string Title()
        {
            return this.title;
        }
        public void Title(string val)
        {
            this.title = val;
        }
        public string Subtitle()
        {
            return this.subtitle;
        }
        public void Subtitle(string val)
        {
            this.subtitle = val;
        }
        public string Footer()
        {
            return this.footer;
        }
        public void Footer(string val)
        {
            this.footer = val;
        }
        public string Header()
        {
            return this.header;
        }
        public void Header(string val)
        {
            this.header = val;
        }
        public string Remark()
        {
            return this.remark;
        }
        public void Remark(string val)
        {
            this.remark = val;
        }
        public string Template()
        {
            return this.template;
        }
        public void Template(string val)
        {
            this.template = val;
        }
        public string Watermark()
        {
            return this.watermark;
        }
        public void Watermark(string val)
        {
            this.watermark = val;
        }
        public string Note()
        {
            return this.note;
        }
        public void Note(string val)
        {
            this.note = val;
        }
        public int Copies()
        {
            return this.copies;
        }
        public void Copies(int val)
        {
            this.copies = val;
        }
        public int Rows()
        {
            return this.rows;
        }
        public void Rows(int val)
        {
            this.rows = val;
        }
        public bool Enabled()
        {
            return this.enabled;
        }
        public void Enabled(bool val)
        {
            this.enabled = val;
        }
        #endregion

        /// <summary>
        /// The base fields are read first, then each field of this model under its own ResourceKeys
        /// entry, then the table cell. The keys must match those used in WriteTo, or a value
        /// written there will not be found here. The fields are independent of each other, so the
        /// order of the reads among them does not matter.
        /// </summary>
        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            // Remark, Template, Watermark, Note, Copies, Rows and Enabled come first; the four
            // text headings are read after them.
            this.Remark(data.GetStringValue(ResourceKeys.ajer()));
            this.Template(data.GetStringValue(ResourceKeys.azvh()));
            this.Watermark(data.GetStringValue(ResourceKeys.braa()));
            this.Note(data.GetStringValue(ResourceKeys.brab()));
            this.Copies(data.GetIntValue(ResourceKeys.brac()));
            this.Rows(data.GetIntValue(ResourceKeys.azva()));
            this.Enabled(data.GetBoolValue(ResourceKeys.azvi()));

            this.Title(data.GetStringValue(ResourceKeys.azup()));
            this.Header(data.GetStringValue(ResourceKeys.azvg()));
            this.Subtitle(data.GetStringValue(ResourceKeys.azuq()));
            this.Footer(data.GetStringValue(ResourceKeys.azur()));
            // The cell reads from the same data object, so its keys share one namespace with the
            // model's keys.
            this.tableCell.ReadFrom(data);
        }


        /// <summary>
        /// Writes the same eleven keys that ReadFrom reads, then the table cell, then the base
        /// fields. This is the reverse of ReadFrom, which handles the base first. Any new field
        /// needs a matching line in both methods.
        /// </summary>
        internal override void WriteTo(ISetData data)
        {
            data.SetValue(ResourceKeys.ajer(), this.Remark());
            data.SetValue(ResourceKeys.azup(), this.Title());
            data.SetValue(ResourceKeys.azvg(), this.Header());
            data.SetValue(ResourceKeys.azuq(), this.Subtitle());
            data.SetValue(ResourceKeys.azur(), this.Footer());
            data.SetValue(ResourceKeys.azvh(), this.Template());
            data.SetValue(ResourceKeys.braa(), this.Watermark());
            data.SetValue(ResourceKeys.brab(), this.Note());
            data.SetValue(ResourceKeys.brac(), this.Copies());
            data.SetValue(ResourceKeys.azva(), this.Rows());
            data.SetValue(ResourceKeys.azvi(), this.Enabled());

            // The cell and base are written after the model's own values. If either writes one of
            // these keys, its value is what the data object ends up holding.
            this.tableCell.WriteTo(data);
            base.WriteTo(data);
        }

        

        /// <summary>
        /// The base and the table cell are prepared first, and then the model's fields are
        /// overwritten with print defaults. Any values loaded by ReadFrom for these fields are
        /// replaced. Copies, Watermark and Note are not reset here and keep their current values.
        /// </summary>
        internal override void SetupForPrint(PrintCreateContext context)
        {
            base.SetupForPrint(context);
            this.tableCell.SetupForPrint(context);

            //初始化模型数据
            this.Enabled(false);
            // Rows is reset to 0 and Enabled to false, the same values the fields start with.
            this.Rows(0);
            this.Template(ResourceKeys.awfm());
            this.Title(ResourceKeys.amhy());
            // Subtitle, Footer, Header and Remark all receive the same resource value, ahpr.
            this.Subtitle(ResourceKeys.ahpr());
            this.Footer(ResourceKeys.ahpr());
            this.Header(ResourceKeys.ahpr());
            this.Remark(ResourceKeys.ahpr());
        }
        #region 静态方法

        /// <summary>
        /// Asks the register to create the element registered under KeyTable.FirstKey. The `as`
        /// cast gives null if that element is not a PrintModel.
        /// </summary>
        public static PrintModel Resolve()
        {
            return PrintModelRegister.instance.CreateElement(KeyTable.FirstKey) as PrintModel;
        }

        #endregion
    }
}

namespace App.Export
{
    using Attributes;
    using CodeGen.Pages;
    using Core;
    using DataAccess;
    using QuanoTec.Design;
    using com.jalvanix.ixritec.appcom.common.framework;
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Loads layout settings from a hash, then derives sizes, paddings, titles and script
    /// parameters from them for a ComponentAttr. Each settings field has a public getter and a
    /// private setter, so only TryLoad fills them; before it runs the strings are null and the
    /// integers 0.
    /// </summary>
    internal class PageLayoutCalculator
    {
        #region 字段

        private string label;
        private string caption;
        private int width = 0;
        private int height = 0;
        private int spacing = 0;
        private int offset = 0;
        private string fill;
        private string stroke;
        private string shadow;
        private string frame;
        private string hint;
        private string sign;
        private int depth = 0;
        private string kind;
        /// <summary>
        /// 背景色，透明
        /// </summary>
        public const string BACKGROUND_TRANSPARENT_COLOR = "#ebeef5";

        /// <summary>
        /// 背景色，白色
        /// </summary>
        public const string BACKGROUND_WHITE_COLOR = "#ffffff";

        #endregion

        #region 属性

       
        /// <summary>
        /// The getters only return the stored value. All the values are assigned in TryLoad, one
        /// hash key per field.
        /// </summary>
        public string Label()
        {
            return label;
        }
        private void Label(string val)
        {
            this.label = val;
        }
        public string Caption()
        {
            return caption;
        }
        private void Caption(string val)
        {
            this.caption = val;
        }

        public int Width()
        {
            return width;
        }
        private void Width(int val)
        {
            this.width = val;
        }
        public int Height()
        {
            return height;
        }
        private void Height(int val)
        {
            this.height = val;
        }
        public int Spacing()
        {
            return spacing;
        }
        private void Spacing(int val)
        {
            this.spacing = val;
        }
        public int Offset()
        {
            return offset;
        }
        private void Offset(int val)
        {
            this.offset = val;
        }
        public string Fill()
        {
            return fill;
        }
        private void Fill(string val)
        {
            fill = val;
        }
        public string Stroke()
        {
            return stroke;
        }
        private void Stroke(string val)
        {
            stroke = val;
        }
        public string Shadow()
        {
            return shadow;
        }
        private void Shadow(string val)
        {
            shadow = val;
        }
        public string Frame()
        {
            return frame;
        }
        private void Frame(string val)
        {
            frame = val;
        }
        public string Hint()
        {
            return hint;
        }

        private void Hint(string val)
        {
            hint = val;
        }
        public string Sign()
        {
            return sign;
        }
        private void Sign(string val)
        {
            sign = val;
        }
        public int Depth()
        {
            return depth;
        }
        private void Depth(int val)
        {
            depth = val;
        }
        public string Kind()
        {
            return kind;
        }
        private void Kind(string val)
        {
            kind = val;
        }
        /// <summary>
        /// Uses string equality with the resource value. A Kind that was never loaded is null and
        /// does not match it, unless that resource value is null too.
        /// </summary>
        public bool IsDefaultKind()
        {
            return Kind() == ResourceKeys.azwa();
        }
        #endregion

        /// <summary>
        /// Only the default kind changes the context, setting the text field's index to 2 and its
        /// label. For any other kind the context is left as it was.
        /// </summary>
        public void ApplyKindStyle(ComponentAttr context)
        {
            if (IsDefaultKind())
            {
                context.TextField.Index = 2;
                context.TextField.Label = ResourceKeys.augd();
            }
        }

        /// <summary>
        /// The end field always gets a left and bottom of 10. Offset 1 pads the start field with
        /// Height, and Offset 2 stops there with null. Any other Offset, including 0, pads the end
        /// field with Height instead. When Height equals Spacing, null is returned after the
        /// padding is set and no script value is added. Example: Offset 1, Height 20, Spacing 8
        /// sets StartField Right and Top to 20 and returns {azwb: {atwf: 8, awcz: 8}}.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> BuildLayoutData(ComponentAttr context)
        {
            context.EndField.Left = 10;
            context.EndField.Bottom = 10;
            if (this.Offset() == 1)
            {
                context.StartField.Right = this.Height();
                context.StartField.Top = this.Height();
                if (this.Height() == this.Spacing())
                {
                    // When Height equals Spacing, only the paddings are applied, and the caller
                    // gets null instead of parameters.
                    return null;
                }
                Dictionary<string, object> ps = new Dictionary<string, object>();
                ps.Add(ResourceKeys.atwf(), this.Spacing());
                ps.Add(ResourceKeys.awcz(), this.Spacing());
                Dictionary<string, Dictionary<string, object>> paramSetting = new Dictionary<string, Dictionary<string, object>>();
                paramSetting.Add(ResourceKeys.azwb(), ps);
                // The same nested dictionary is stored in the context under the asow key and also
                // returned. A change made through either reference shows in both.
                context.ScriptValues.Add(ResourceKeys.asow(), paramSetting);
                return paramSetting;
            }
            else if (this.Offset() == 2)
            {
                return null;
            }
            else {
                // In this branch EndField Left and Bottom keep the 10 set above, while Right and
                // Top take Height.
                context.EndField.Right = this.Height();
                context.EndField.Top = this.Height();
                if (this.Height() == this.Spacing())
                {
                    return null;
                }
                Dictionary<string, object> ps = new Dictionary<string, object>();
                ps.Add(ResourceKeys.atwf(), this.Spacing());
                ps.Add(ResourceKeys.awcz(), this.Spacing());
                Dictionary<string, Dictionary<string, object>> paramSetting = new Dictionary<string, Dictionary<string, object>>();
                // The only difference from the Offset 1 branch is the inner key: awdd here, azwb
                // there.
                paramSetting.Add(ResourceKeys.awdd(), ps);
                context.ScriptValues.Add(ResourceKeys.asow(), paramSetting);
                return paramSetting;
            }
        }
        internal int GetContentWidth()
        {
            // Spacing is taken off both sides of a width of 750. For example, Spacing 25 gives
            // 700. A Spacing above 375 gives a negative result.
            return 750 - 2 * this.Spacing();
        }
        internal int GetContentHeight()
        {
            // Height is taken off both sides of a height of 1500. For example, Height 100 gives
            // 1300.
            return 1500 - 2 * this.Height();
        }
        /// <summary>
        /// 获取详细参数
        /// </summary>
        internal bool TryLoad(ZmHash hash, CompositeTemplateDesigner page, List<pageCssAttr> _CssSettingList, ref BaseDesignModel model, ref string ErrorMessage)
        {
            // All fields are loaded before Process runs, so an override can read them through the
            // getters. A key missing from the hash gets whatever GetStringValue or GetIntValue
            // returns for it.
            this.Label(hash.GetStringValue(ResourceKeys.azwc()));
            this.Caption(hash.GetStringValue(ResourceKeys.azwd()));
            this.Width(hash.GetIntValue(ResourceKeys.azwe()));
            this.Height(hash.GetIntValue(ResourceKeys.azwf()));
            this.Spacing(hash.GetIntValue(ResourceKeys.azwg()));
            this.Offset(hash.GetIntValue(ResourceKeys.azwh()));
            this.Fill(hash.GetStringValue(ResourceKeys.azwi()));
            this.Stroke(hash.GetStringValue(ResourceKeys.azwj()));
            this.Shadow(hash.GetStringValue(ResourceKeys.azwk()));
            this.Frame(hash.GetStringValue(ResourceKeys.azwl()));
            this.Hint(hash.GetStringValue(ResourceKeys.azwm()));
            this.Sign(hash.GetStringValue(ResourceKeys.apzz()));
            this.Depth(hash.GetIntValue(ResourceKeys.azwn()));
            this.Kind(hash.GetStringValue(ResourceKeys.azwo()));
            // The result object starts with the caller's page, CSS list, model and message, and
            // with Succeeded false. The base Process does nothing, so without an override that
            // calls SetModel or SetMessage, TryLoad returns false and ErrorMessage gets back the
            // same message it passed in.
            LayoutResult ctx = new LayoutResult();
            ctx.Page(page);
            ctx.CssAttributes(_CssSettingList);
            ctx.Model(model);
            ctx.Message(ErrorMessage);
            Process(ctx);
            // Only one ref argument is written back. On success the model from the result replaces
            // the caller's model; on failure the caller gets the result's message.
            if (ctx.Succeeded())
            {
                model = ctx.Model();
            }
            else
            {
                ErrorMessage = ctx.Message();
            }
            return ctx.Succeeded();
        }
        /// <summary>
        /// 子类重写获取详细参数
        /// </summary>
        internal virtual void Process(LayoutResult ctx)
        {

        }
        /// <summary>
        /// The value comes from AppEnvironment.NextMaxId and is used as the Order of each icon that
        /// CreateIconModel makes. Each icon calls it once.
        /// </summary>
        internal int GetGlobalScale()
        {
            return QuanoTec.Sys.Global.AppEnvironment.NextMaxId();
        }
        #region 封装公用方法
        /// <summary>
        /// Creates an icon model through the registry, sets its caption, kind and order, and
        /// appends it to the container's children. When the global cache is disabled, the alternate
        /// icon name is used together with altText and altValue; otherwise the other icon name is
        /// used with text and value. The value argument ends up as the background colour. The new
        /// icon is returned so the caller can change it further.
        /// </summary>
        protected IconDesigner CreateIconModel(ContainerModel2 container, string caption, string script, string text, string value, string altText, string altValue)
        {
            IconDesigner text_show1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            text_show1.Order = this.GetGlobalScale();
            text_show1.Caption = caption;
            text_show1.Kind = ResourceKeys.aqbx();
            text_show1.IconName = (QuanoTec.Sys.Global.AppEnvironment.IsGlobalCacheDisabled()) ? ResourceKeys.aqyd() : ResourceKeys.aqyc();
            text_show1.IconText = (QuanoTec.Sys.Global.AppEnvironment.IsGlobalCacheDisabled()) ? altText : text;
            text_show1.MyBackgroundColor = (QuanoTec.Sys.Global.AppEnvironment.IsGlobalCacheDisabled()) ? altValue : value;
            // A null or empty script leaves ScriptSource at whatever value the registry gave the
            // icon.
            if (!string.IsNullOrEmpty(script))
            {
                text_show1.ScriptSource = script;
            }
            container.Children.Add(text_show1);
            return text_show1;
        }
        internal List<string> GetStatusNames()
        {
            // A new list of four resource strings is built on each call, so callers can change it
            // without affecting other calls.
            return new List<string> { ResourceKeys.azwp(), ResourceKeys.azwq(), ResourceKeys.azwr(), ResourceKeys.azws() };
        }

        /// <summary>
        /// Both branches build the same columns in the same order, except that the default branch
        /// puts one extra column (aweb/azxb) between the third and the last. This gives four
        /// columns when isFormolatInfo is true and five otherwise. The list order is the order in
        /// which the columns are added.
        /// </summary>
        internal List<PrintColumn> BuildColumns(bool isFormolatInfo=false)
        {
            List<PrintColumn> retModels = new List<PrintColumn>();
            if (isFormolatInfo)
            {
                this.AddColumn(retModels, ResourceKeys.awdi(), ResourceKeys.azwt(), ResourceKeys.awdj(), ResourceKeys.azwu());
                this.AddColumn(retModels, ResourceKeys.awcb(), ResourceKeys.azwv(), ResourceKeys.awcc(), ResourceKeys.azww());
                this.AddColumn(retModels, ResourceKeys.awcp(), ResourceKeys.azwx(), ResourceKeys.awcq(), ResourceKeys.azwy());
                this.AddColumn(retModels, ResourceKeys.awep(), ResourceKeys.azwz(), ResourceKeys.aweq(), ResourceKeys.azxa());
            }
            else
            {
                this.AddColumn(retModels, ResourceKeys.awdi(), ResourceKeys.azwt(), ResourceKeys.awdj(), ResourceKeys.azwu());
                this.AddColumn(retModels, ResourceKeys.awcb(), ResourceKeys.azwv(), ResourceKeys.awcc(), ResourceKeys.azww());
                this.AddColumn(retModels, ResourceKeys.awcp(), ResourceKeys.azwx(), ResourceKeys.awcq(), ResourceKeys.azwy());
                this.AddColumn(retModels, ResourceKeys.aweb(), ResourceKeys.azxb(), ResourceKeys.awec(), ResourceKeys.azxc());
                this.AddColumn(retModels, ResourceKeys.awep(), ResourceKeys.azwz(), ResourceKeys.aweq(), ResourceKeys.azxa());
            }
            return retModels;
        }
        /// <summary>
        /// The four strings are taken in order as Title, Key, Unit and Format of a new column,
        /// which is then appended to the list.
        /// </summary>
        private void AddColumn(List<PrintColumn> retModels, string v1, string v2, string v3, string v4)
        {
            PrintColumn data = new PrintColumn();
            data.Title(v1);
            data.Key(v2);
            data.Unit(v3);
            data.Format(v4);
            retModels.Add(data);
        }
        /// <summary>
        /// The width is always split widthMultiple ways. The height is split the same way only when
        /// isTwo is true; otherwise it keeps the full height less 2 * stripWidth2. Example: w 600,
        /// h 400, stripWidth2 5, widthMultiple 3 gives itemW1 = floor((600 - 30) / 3) = 190. With
        /// isTwo, itemH1 = floor((400 - 30) / 3) = 123; without it, itemH1 = 400 - 10 = 390.
        /// </summary>
        internal void ComputeDimensions(int w, int h, int stripWidth2, bool isTwo, int widthMultiple, ref int itemW1, ref int itemH1)
        {
            if (isTwo)
            {
                itemW1 = this.ComputeSize(w, stripWidth2, widthMultiple, widthMultiple);
                itemH1 = this.ComputeSize(h, stripWidth2, widthMultiple, widthMultiple);
            }
            else
            {
                itemW1 = this.ComputeSize(w, stripWidth2, widthMultiple, widthMultiple);
                itemH1 = this.ComputeSize(h, stripWidth2, 1, 1);
            }
        }
        /// <summary>
        /// Fill is compared in turn with a chain of resource strings, and the first match decides
        /// the column count and the cell size. A Fill that matches none of them, including null,
        /// falls to the last branch: two columns with full height. Only the four index-dependent
        /// styles set isTwo to false. All the others leave isTwo as the caller passed it.
        /// </summary>
        internal void ComputeLayoutByStyle(int index, int printWidth, int printHeight, int stripWidth, ref int itemCols, ref int printWidth2, ref int printHeight2, ref bool isTwo)
        {
            string style = this.Fill();
            if (style == ResourceKeys.azxd())
            {
                itemCols = 2;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, itemCols, itemCols);
            }
            else if (style == ResourceKeys.azxe())
            {
                itemCols = 3;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, itemCols, itemCols);
            }
            else if (style == ResourceKeys.azxf())
            {
                itemCols = 4;
                // The styles with 4 to 8 columns that use ComputeFixedSizes split the height the
                // same number of ways as the width. The ComputeBasicSizes styles further down keep
                // the full height.
                ComputeFixedSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxg())
            {
                itemCols = 5;
                ComputeFixedSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxh())
            {
                itemCols = 6;
                ComputeFixedSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxi())
            {
                itemCols = 7;
                ComputeFixedSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxj())
            {
                itemCols = 8;
                ComputeFixedSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxk())
            {
                itemCols = 3;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 1, 1);
            }
            else if (style == ResourceKeys.azxl())
            {
                itemCols = 6;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                // The width and height are split by different counts here: 6 columns by 2 rows.
                // The three styles that follow use 8 by 2, 4 by 2, 6 by 3 and 8 by 4.
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 2, 2);
            }
            else if (style == ResourceKeys.azxm())
            {
                itemCols = 4;
                ComputeBasicSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxn())
            {
                itemCols = 8;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 2, 2);
            }
            else if (style == ResourceKeys.azxo())
            {
                itemCols = 4;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 2, 2);
            }
            else if (style == ResourceKeys.azxp())
            {
                itemCols = 6;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 3, 3);
            }
            else if (style == ResourceKeys.azxq())
            {
                itemCols = 8;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 4, 4);
            }
            else if (style == ResourceKeys.azxr())
            {
                itemCols = 5;
                ComputeBasicSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxs())
            {
                itemCols = 6;
                ComputeBasicSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxt())
            {
                itemCols = 7;
                ComputeBasicSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxu())
            {
                itemCols = 8;
                ComputeBasicSizes(printWidth, printHeight, itemCols, stripWidth, ref printWidth2, ref printHeight2);
            }
            else if (style == ResourceKeys.azxv())
            {
                // This is a three-column style where each index is one of three slots. Slot 0
                // (index % 3 == 0) gets double width and full height; the others get single width
                // and half height. The margin is counted for 3 items but the width is divided by
                // 4. Example: printWidth 800, printHeight 600, stripWidth 10 gives floor((800 -
                // 60) / 4) = 185, so slot 0 is 370 by 580 and the other slots are 185 by 280.
                itemCols = 3;
                if (index % 3 == 0)
                {
                    printWidth2 = 2 * this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, 1, 1);
                }
                else {
                    printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, 2, 2);
                }
                isTwo = false;
            }
            else if (style == ResourceKeys.azxw())
            {
                itemCols = 3;
                // Same as the style above, except the wide slot is the last of each three (index %
                // 3 == 2). In C#, % on a negative index gives a negative remainder, so this test
                // only works for index 0 and up.
                if (index % 3 == 2)
                {
                    printWidth2 = 2 * this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, 1, 1);
                }
                else {
                    printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, 2, 2);
                }
                isTwo = false;
            }
            else if (style == ResourceKeys.azxx())
            {
                // The first of each three cells doubles both the width and the height. Both
                // dimensions use the margin for 3 and a division by 4. Example: 800 by 600 with
                // stripWidth 10 gives 185 by 135 for normal cells and 370 by 270 for the first
                // one.
                itemCols = 3;
                if (index % 3 == 0)
                {
                    printWidth2 = 2 * this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = 2 * this.ComputeSize(printHeight, stripWidth, itemCols, 4);
                }
                else
                {
                    printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, itemCols, 4);
                }
                isTwo = false;
            }
            else if (style == ResourceKeys.azxy())
            {
                // Like the previous style, but the doubled cell is the last of each three.
                itemCols = 3;
                if (index % 3 == 2)
                {
                    printWidth2 = 2 * this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = 2 * this.ComputeSize(printHeight, stripWidth, itemCols, 4);
                }
                else
                {
                    printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, 4);
                    printHeight2 = this.ComputeSize(printHeight, stripWidth, itemCols, 4);
                }
                isTwo = false;
            }
            else
            {
                // This is also what any unrecognised Fill value gets.
                itemCols = 2;
                printWidth2 = this.ComputeSize(printWidth, stripWidth, itemCols, itemCols);
                printHeight2 = this.ComputeSize(printHeight, stripWidth, 1, 1);
            }
        }
        /// <summary>
        /// The width is split w ways after taking off 2 * w * stripWidth; the height only loses 2 *
        /// stripWidth and is not divided.
        /// </summary>
        internal void ComputeBasicSizes(int printWidth, int printHeight, int w, int stripWidth, ref int printWidth2, ref int printHeight2)
        {
            printWidth2 = this.ComputeSize(printWidth, stripWidth, w, w);
            printHeight2 = this.ComputeSize(printHeight, stripWidth, 1, 1);
        }
        /// <summary>
        /// Both dimensions are split w ways, each after taking off 2 * w * stripWidth.
        /// </summary>
        internal void ComputeFixedSizes(int printWidth, int printHeight, int w, int stripWidth, ref int printWidth2, ref int printHeight2)
        {
            printWidth2 = this.ComputeSize(printWidth, stripWidth, w, w);
            printHeight2 = this.ComputeSize(printHeight, stripWidth, w, w);
        }
        /// <summary>
        /// Takes 2 * itemwith * miss off print, then divides by coef and rounds down when coef is
        /// above 1. A coef of 1, 0 or below returns the difference undivided, so 0 does not cause a
        /// division. Example: print 750, miss 5, itemwith 3, coef 3 gives (750 - 30) / 3 = 240.
        /// Rounding down is toward negative infinity, so a difference of -7 with coef 2 gives -4.
        /// </summary>
        internal int ComputeSize(int print, int miss, int itemwith, int coef)
        {
            var result = print - 2 * itemwith * miss;
            if (coef > 1)
            {
                return Convert.ToInt32(System.Math.Floor(1.0 * result / coef));
            }
            else
            {
                return result;
            }
        }
        #endregion
        /// <summary>
        /// Sets the content title from how printHeight compares with itemH1. If it is exactly twice
        /// itemH1 or exactly equal, the title is itemH1 with the matching suffix, and null is
        /// returned. In any other case the title uses printHeight, and the itemH1 text is returned
        /// and stored under the asow key. Example: printHeight 400 with itemH1 200 takes the first
        /// branch. With itemH1 390, it adds {awfk: {awcx: "390" + ahra}}. When both are 0, the
        /// first test already matches.
        /// </summary>
        internal Dictionary<string, Dictionary<string, object>> BuildCountReport(ComponentAttr context, int printHeight, int itemH1)
        {
            if (printHeight == 2 * itemH1)
            {
                context.ContentField.Title = itemH1.ToString() + ResourceKeys.ahrb();
                return null;
            }
            else if (printHeight == itemH1)
            {
                context.ContentField.Title = itemH1.ToString() + ResourceKeys.ahra();
                return null;
            }
            // Only in the unequal case does the title show printHeight and not itemH1.
            context.ContentField.Title = printHeight.ToString() + ResourceKeys.ahra();
            Dictionary<string, object> ps = new Dictionary<string, object>();
            ps.Add(ResourceKeys.awcx(), itemH1.ToString() + ResourceKeys.ahra());
            Dictionary<string, Dictionary<string, object>> paramSetting = new Dictionary<string, Dictionary<string, object>>();
            paramSetting.Add(ResourceKeys.awfk(), ps);
            context.ScriptValues.Add(ResourceKeys.asow(), paramSetting);
            return paramSetting;
        }
    }
}

namespace App.Export
{
    using CodeGen.Pages;
    using System.Collections.Generic;
    using QuanoTec.Design;

    /// <summary>
    /// Carries the inputs from TryLoad to Process and the outcome back. An override reads the page,
    /// CSS list and model from it, and reports either a model or a message.
    /// </summary>
    internal class LayoutResult
    {
        private CompositeTemplateDesigner page;
        private List<pageCssAttr> cssAttributes;
        private BaseDesignModel model;
        private string message;
        /// <summary>
        /// Starts false, so a result is a failure until SetModel or Succeeded(true) is called.
        /// </summary>
        private bool succeeded;
        [System.Runtime.CompilerServices.SpecialName]
        public CompositeTemplateDesigner Page()
        {
            return this.page;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Page(CompositeTemplateDesigner val)
        {
            this.page = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public List<pageCssAttr> CssAttributes()
        {
            return this.cssAttributes;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void CssAttributes(List<pageCssAttr> val)
        {
            this.cssAttributes = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public BaseDesignModel Model()
        {
            return this.model;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Model(BaseDesignModel val)
        {
            this.model = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string Message()
        {
            return this.message;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Message(string val)
        {
            this.message = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public bool Succeeded()
        {
            return this.succeeded;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Succeeded(bool val)
        {
            this.succeeded = val;
        }
        /// <summary>
        /// Stores the model and marks success in one step. Any message already held is kept, but
        /// TryLoad ignores it on success.
        /// </summary>
        internal void SetModel(BaseDesignModel val)
        {
            this.Model(val);
            this.Succeeded(true);
        }
        /// <summary>
        /// Stores the message and marks failure. Whichever of SetModel or SetMessage is called last
        /// decides the outcome.
        /// </summary>
        internal void SetMessage(string val)
        {
            this.Message(val);
            this.Succeeded(false);
        }
    }
    /// <summary>
    /// One column description produced by AddColumn. Its four strings are set in order as title,
    /// key, unit and format, and they can only be changed from inside the assembly.
    /// </summary>
    internal class PrintColumn
    {
        public PrintColumn()
        {
        }
        string title;
        string key;
        string unit;
        string format;


        #region 属性
        [System.Runtime.CompilerServices.SpecialName]
        public string Title()
        {
            return this.title;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Title(string val)
        {
            this.title = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string Key()
        {
            return this.key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Key(string val)
        {
            this.key = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string Unit()
        {
            return this.unit;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Unit(string val)
        {
            this.unit = val;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string Format()
        {
            return this.format;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void Format(string val)
        {
            this.format = val;
        }
        #endregion
    }
}
