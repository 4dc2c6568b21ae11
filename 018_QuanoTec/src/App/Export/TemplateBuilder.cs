/*
 * Assembles a nested ZmHash tree that describes a one-page A4 report layout and turns it into
 * JSON. BuildJson creates a builder and serializes what BuildTemplate returns. BuildTemplate makes
 * the root page node, attaches a child list and fills that list through the Add helpers. Each
 * placed element passes through AddPrintElement, which stamps it with a uid taken from the shared
 * header_pic hash and then increments that counter, so the order of the Add calls fixes both list
 * order and uid. Font, border and line defaults come from small setters whose values later calls
 * can overwrite.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Tpl = Core2.ResourceKeys;

namespace App.Export
{
    internal class TemplateBuilder
    {
        /// <summary>
        /// Uses a fresh instance on each call. The builder has no fields, so the output depends
        /// only on the Tpl keys and the literal numbers below.
        /// </summary>
        internal static string BuildJson()
        {
            TemplateBuilder e = new TemplateBuilder();
            string jsonstring = JsonHelper.HashToJson(e.BuildTemplate());
            return jsonstring;
        }

        public ZmHash BuildTemplate()
        {
            // AddPrintNode sets the margins and paddings to 0, and the lines below replace them,
            // leaving margins of 20, 20, 5 and 5 and paddings of 5 and 5.
            ZmHash printNode = this.AddPrintNode(Tpl.templateName, Tpl.templateTitle);
            printNode.SetValue(Tpl.marginLeft, 20);
            printNode.SetValue(Tpl.marginTop, 20);
            printNode.SetValue(Tpl.marginRight, 5);
            printNode.SetValue(Tpl.marginBottom, 5);
            printNode.SetValue(Tpl.paddingLeft, 5);
            printNode.SetValue(Tpl.paddingRight, 5);
            // Elements added to this list become the page's subitems, and the list is attached
            // before any element is added.
            ZmHashList ChildrenList = new ZmHashList();
            printNode.SetValue(Tpl.subitems, ChildrenList);

            ZmHash header_pic = new ZmHash();
            header_pic.SetValue(Tpl.uid, 10000);
            this.AddBox(ChildrenList, 15, 30, 180, 120, header_pic);
            // The horizontal line at y 75 spans the box's full width of 180 from x 15, and the
            // vertical line at x 105 starts at that same y.
            this.AddVerticalLine(ChildrenList, 105, 75, 76, header_pic);
            this.AddHorizontalLine(ChildrenList, 15, 75, 180, header_pic);
            //标题
            ZmHash tt = this.AddPrintField(ChildrenList, this.DataSourceTag(Tpl.titleField), 60, 10, 15, header_pic);
            // These overrides must come after AddPrintField, because its AddPrinterFont step sets
            // anchor to left and wordWrap to false; the width of 80 replaces the fixed 60 that
            // AddPrintField uses.
            tt.SetValue(Tpl.anchor, Tpl.right);
            tt.SetValue(Tpl.elementWidth, 80);
            tt.SetValue(Tpl.wordWrap, true);

            // The logo is a 60 by 60 square at (25, 82), since AddPrintPic uses size for both
            // width and height.
            this.AddPrintPic(ChildrenList, this.DataSourceTag(Tpl.logoField), 25, 82, 60, header_pic);
            this.AddMemo(ChildrenList, this.DataSourceTag(Tpl.addressField), 25, 35, 156, 36, header_pic);

            // The tagged barcode key is stored as the element's literal text, not as a dataField,
            // and multiline is off.
            this.AddPrintConst(ChildrenList, this.DataSourceTag(Tpl.barcodeField), 120, 85, 60, 60, header_pic);

            // The same colour and a size of 10 go to the table and to the header and content fonts
            // of each of its columns.
            string signData = Tpl.defaultColor;
            int signDataTableF = 10;
            ZmHash fieldGroup_signData = this.AddTable(ChildrenList, this.DataSourceTag(Tpl.signField), 15, 153, 180, 85, signData, signDataTableF, header_pic);
            ZmHashList lst_signDataFields = new ZmHashList();
            // Columns are read from this list. The first one gets width 100 through the returned
            // hash; the rest keep the default of 50 from AddTableField.
            fieldGroup_signData.Add(Tpl.fields, lst_signDataFields);
            this.AddTableField(lst_signDataFields, Tpl.title, Tpl.signer, signData, signDataTableF).SetValue(Tpl.width, 100);
            this.AddTableField(lst_signDataFields, Tpl.billNoLabel, Tpl.billNo, signData, signDataTableF);
            this.AddTableField(lst_signDataFields, Tpl.makerLabel, Tpl.maker, signData, signDataTableF);
            this.AddTableField(lst_signDataFields, Tpl.printerLabel, Tpl.printer, signData, signDataTableF);
            this.AddTableField(lst_signDataFields, Tpl.printDateLabel, Tpl.printDate, signData, signDataTableF);

            //页码
            ZmHash MainItem = this.AddPrintField(ChildrenList, Tpl.pageNumberField, 145, 285, 10, header_pic);
            MainItem.SetValue(Tpl.format, Tpl.pageNumberFormat);
            MainItem.SetValue(Tpl.prefix, Tpl.pageNumberPrefix);
            MainItem.SetValue(Tpl.suffix, Tpl.pageNumberSuffix);
            MainItem.SetValue(Tpl.anchor, Tpl.center);
            MainItem.SetValue(Tpl.elementWidth, 50);
            MainItem.SetValue(Tpl.elementHeight, 5);

            return printNode;
        }

        /// <summary>
        /// Builds one column: it is appended to the list first, then given an empty expression, the
        /// label, the data key under name and width 50, plus its own header and content font nodes
        /// in the given colour and size.
        /// </summary>
        private ZmHash AddTableField(ZmHashList fieldsList, string label, string dataSource, string fontColor, int fontsize)//表格打印配置
        {
            ZmHash field = new ZmHash();
            fieldsList.Add(field);
            field.SetValue(Tpl.expression, Tpl.empty);
            field.SetValue(Tpl.label, label);
            field.SetValue(Tpl.name, dataSource);
            field.SetValue(Tpl.width, 50);
            this.AddFontNode(field, Tpl.headerFont, fontColor, fontsize);
            this.AddFontNode(field, Tpl.contentFont, fontColor, fontsize);
            return field;
        }

        /// <summary>
        /// Places a table element bound to dataSource, with borders off, the grid on, autoHeight
        /// off, cellPadding 3, and maxRows and rowHeight at -1, then gives it header and content
        /// font nodes.
        /// </summary>
        private ZmHash AddTable(ZmHashList itemsList, string dataSource, double left, double top, double width, double heigth, string fontColor, int fontSize, ZmHash header_data)//表格打印
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.tableType, left, top, width, heigth, header_data);
            printNode.SetValue(Tpl.dataSource, dataSource);
            this.SetBorder(printNode, fontColor);
            printNode.SetValue(Tpl.autoHeight, false);
            printNode.SetValue(Tpl.showGrid, true);
            printNode.SetValue(Tpl.maxRows, -1);
            printNode.SetValue(Tpl.cellPadding, 3);
            printNode.SetValue(Tpl.rowHeight, -1);
            this.AddPrinterFont(printNode, fontSize);
            this.ClearCaption(printNode);
            // The header overrides follow AddFontNode because its AddPrinterFont step writes
            // textAlign 0, wordWrap false and anchor left. The content font keeps those defaults.
            ZmHash header = this.AddFontNode(printNode, Tpl.headerFont, fontColor, fontSize);
            header.SetValue(Tpl.textAlign, 2);
            header.SetValue(Tpl.wordWrap, true);
            header.SetValue(Tpl.anchor, Tpl.right);
            this.AddFontNode(printNode, Tpl.contentFont, fontColor, fontSize);
            return printNode;
        }

        /// <summary>
        /// Creates a child hash under key with borders off, a line style in the given colour, the
        /// font defaults, an empty caption and rowHeight -1, and returns it so the caller can
        /// override values.
        /// </summary>
        private ZmHash AddFontNode(ZmHash parent, string key, string fontColor, int fontSize)
        {
            ZmHash fontNode = new ZmHash();
            parent.Add(key, fontNode);
            this.SetBorder(fontNode, fontColor);
            this.AddPrinterFont(fontNode, fontSize);
            this.ClearCaption(fontNode);
            fontNode.SetValue(Tpl.rowHeight, -1);
            return fontNode;
        }

        private void ClearCaption(ZmHash printNode)
        {
            printNode.SetValue(Tpl.caption, Tpl.empty);
        }

        /// <summary>
        /// Turns off all four borders, then applies a solid line of width 1 in the given colour.
        /// </summary>
        private void SetBorder(ZmHash printNode, string color)
        {
            printNode.SetValue(Tpl.borderLeft, false);
            printNode.SetValue(Tpl.borderTop, false);
            printNode.SetValue(Tpl.borderRight, false);
            printNode.SetValue(Tpl.borderBottom, false);
            this.SetLineStyle(printNode, color);
        }

        private ZmHash AddPrintConst(ZmHashList itemsList, string label, double left, double top, double width, double heigth, ZmHash header_data)//文字打印
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.textType, left, top, width, heigth, header_data);
            printNode.SetValue(Tpl.text, label);
            printNode.SetValue(Tpl.multiline, false);
            printNode.SetValue(Tpl.rotation, 0);
            return printNode;
        }

        /// <summary>
        /// Binds a memo element to dataSource through dataField, using memoMode display with
        /// autoShrink off.
        /// </summary>
        private ZmHash AddMemo(ZmHashList itemsList, string dataSource, double left, double top, double width, double heigth, ZmHash header_data)
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.memoType, left, top, width, heigth, header_data);
            printNode.SetValue(Tpl.dataField, dataSource);
            printNode.SetValue(Tpl.displayMode, Tpl.memoMode);
            printNode.SetValue(Tpl.autoShrink, false);
            return printNode;
        }

        private ZmHash AddPrintPic(ZmHashList itemsList, string dataSource, double left, double top, double size, ZmHash header_data)//图片打印
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.imageType, left, top, size, size, header_data);
            printNode.SetValue(Tpl.dataField, dataSource);
            printNode.SetValue(Tpl.displayMode, Tpl.imageType);
            return printNode;
        }

        /// <summary>
        /// Width is fixed at 60 and height comes from GetFontHeight, so a size-15 title gets 0.35 *
        /// 15 + 2 = 7.25; callers override the width where needed. Formatting starts neutral:
        /// default format, empty null text, prefix and suffix, and a string value type.
        /// </summary>
        private ZmHash AddPrintField(ZmHashList itemsList, string dataSource, double left, double top, int fontsize, ZmHash header_data)
        {
            double height = GetFontHeight(fontsize);
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.fieldType, left, top, 60, height, header_data);
            printNode.SetValue(Tpl.dataField, dataSource);
            printNode.SetValue(Tpl.format, Tpl.defaultFormat);
            printNode.SetValue(Tpl.nullText, Tpl.empty);
            printNode.SetValue(Tpl.prefix, Tpl.empty);
            printNode.SetValue(Tpl.suffix, Tpl.empty);
            printNode.SetValue(Tpl.valueType, Tpl.stringValue);
            printNode.SetValue(Tpl.rotation, 0);
            printNode.SetValue(Tpl.hideWhenEmpty, false);
            this.AddPrinterFont(printNode, fontsize);
            return printNode;
        }

        /// <summary>
        /// Writes the shared font defaults, with lineHeight taking the same number as fontSize.
        /// Callers that want a different anchor, wrap or alignment must set it after this runs.
        /// </summary>
        private void AddPrinterFont(ZmHash printNode, int fontSize)
        {
            printNode.SetValue(Tpl.fontName, Tpl.empty);
            printNode.SetValue(Tpl.anchor, Tpl.left);
            printNode.SetValue(Tpl.fontStyle, Tpl.empty);
            printNode.SetValue(Tpl.fontSize, fontSize);
            printNode.SetValue(Tpl.bold, false);
            printNode.SetValue(Tpl.wordWrap, false);
            printNode.SetValue(Tpl.italic, false);
            printNode.SetValue(Tpl.underline, false);
            printNode.SetValue(Tpl.lineHeight, fontSize);
            printNode.SetValue(Tpl.textAlign, 0);
        }

        /// <summary>
        /// For example, size 10 gives 5.5 and size 15 gives 7.25.
        /// </summary>
        private double GetFontHeight(int fontSize)
        {
            //字号换算：字号乘以0.35 +2
            return 0.35 * fontSize + 2;
        }

        /// <summary>
        /// Concatenates tagLeft, the key and tagRight, with no other checks.
        /// </summary>
        private string DataSourceTag(string content)
        {
            return Tpl.tagLeft + content + Tpl.tagRight;
        }

        private ZmHash AddHorizontalLine(ZmHashList itemsList, double left, double top, double width, ZmHash header_data)
        {
            // Height is fixed at 1 for horizontal lines, just as width is for the vertical line
            // below; both use defaultColor and a solid dash style.
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.horizontalLineType, left, top, width, 1, header_data);
            this.SetLineStyle(printNode, Tpl.defaultColor);
            printNode.SetValue(Tpl.dashStyle, Tpl.solid);
            return printNode;
        }

        private ZmHash AddVerticalLine(ZmHashList itemsList, double left, double top, double height, ZmHash header_data)
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.verticalLineType, left, top, 1, height, header_data);
            this.SetLineStyle(printNode, Tpl.defaultColor);
            printNode.SetValue(Tpl.dashStyle, Tpl.solid);
            return printNode;
        }

        private ZmHash AddBox(ZmHashList itemsList, double left, double top, double width, double height, ZmHash header_data)
        {
            ZmHash printNode = this.AddPrintElement(itemsList, Tpl.boxType, left, top, width, height, header_data);
            this.SetLineStyle(printNode, Tpl.defaultColor);
            printNode.SetValue(Tpl.caption, Tpl.empty);
            return printNode;
        }

        private void SetLineStyle(ZmHash printNode, string color)
        {
            printNode.SetValue(Tpl.lineColor, color);
            printNode.SetValue(Tpl.lineStyle, Tpl.solid);
            printNode.SetValue(Tpl.lineWidth, 1);
        }

        /// <summary>
        /// Shared path for every placed element. It copies the uid from header_data and writes uid
        /// + 1 back, so consecutive calls that share header_data get 10000, 10001 and so on. It
        /// then sets type, index 0, position, size and layer 1, and appends the node to itemsList
        /// before returning it.
        /// </summary>
        private ZmHash AddPrintElement(ZmHashList itemsList, string type, double left, double top, double width, double heigth, ZmHash header_data)
        {
            ZmHash printNode = new ZmHash();
            //印刷元素 的 共同标识
            int uid = header_data.GetIntValue(Tpl.uid);
            printNode.SetValue(Tpl.uid, uid);
            uid++;
            header_data.SetValue(Tpl.uid, uid);
            printNode.SetValue(Tpl.type, type);
            printNode.SetValue(Tpl.index, 0);
            //度量值
            printNode.SetValue(Tpl.x, left);
            printNode.SetValue(Tpl.y, top);
            printNode.SetValue(Tpl.elementWidth, width);
            printNode.SetValue(Tpl.elementHeight, heigth);
            printNode.SetValue(Tpl.layer, 1);

            itemsList.Add(printNode);

            return printNode;
        }

        /// <summary>
        /// The root page node gets the report kind, A4 paper, 210 by 297 (the A4 size in
        /// millimetres), the caller's name and title, and margins and paddings of 0 for the caller
        /// to replace.
        /// </summary>
        private ZmHash AddPrintNode(string name, string title)
        {
            ZmHash printNode = new ZmHash();
            printNode.SetValue(Tpl.kind, Tpl.reportKind);
            printNode.SetValue(Tpl.paper, Tpl.paperA4);
            printNode.SetValue(Tpl.name, name);
            printNode.SetValue(Tpl.title, title);
            printNode.SetValue(Tpl.height, 297);
            printNode.SetValue(Tpl.width, 210);
            printNode.SetValue(Tpl.marginLeft, 0);
            printNode.SetValue(Tpl.marginTop, 0);
            printNode.SetValue(Tpl.marginRight, 0);
            printNode.SetValue(Tpl.marginBottom, 0);
            printNode.SetValue(Tpl.paddingLeft, 0);
            printNode.SetValue(Tpl.paddingRight, 0);

            return printNode;
        }
    }
}
