/*
 * Builds Word documents with NPOI, and also Markdown outlines, from nested ZmHash trees. In each
 * tree a node keeps its label under "text" and its child nodes under a list key. ProcessOA and
 * Process first turn an HTML menu or an XML navigator file into such a tree, then write Markdown
 * headings or a cost table exported as .docx. The public Export(path, name, docData) renders a
 * generic description. WriteWordCore sets the page margins and the header and footer, then hands
 * the "child" list to WriteItemList. WriteItemList dispatches each item by its "type". A table
 * counter passed by ref through this recursion keeps each new table matched to its entry in the
 * document body's table array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;

using System.Text.Json;
using System.Xml.Linq;
using HtmlAgilityPack;
using NPOI.XWPF.UserModel;
using NPOI.HSSF.Util;
using NPOI.OpenXmlFormats.Dml.WordProcessing;
using NPOI.OpenXmlFormats.Wordprocessing;
using NPOI.XWPF.Extractor;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.SS.Util;
using System.Xml.XPath;
using NPOI.OpenXmlFormats.Dml;
using com.jalvanix.ixritec.appcom.common.framework;
using NPOI.XWPF.Model;
using com.jalvanix.ixritec.appcom.common.util;
using System.Net.Http.Headers;
using System.Net.Http;
using com.jalvanix.ixritec.plugin.word;
using static System.Runtime.InteropServices.JavaScript.JSType;
using System.IO.Compression;
using static NPOI.SS.Util.NumberComparer;
namespace com.jalvanix.ixritec.pluginImpl.word
{
    /// <summary>
    /// Implements IWord by writing .docx files through NPOI's XWPF model; it keeps no fields, so
    /// all state is passed between methods as arguments.
    /// </summary>
    public class NPOIWord:IWord
    {
        public void tableToWord()
        {


            

        }
        /// <summary>
        /// Reads an HTML menu dump and builds a tree from it. Every &lt;a&gt; node directly under
        /// the first top-level node becomes a hash with code (its sid), psid and text. The tree is
        /// then rendered as Markdown and JSON and finally exported as a per-category cost table in
        /// oa.docx.
        /// </summary>
        public void ProcessOA()
        {
            string path = @"D:\WebSite\QuanoTecFwkCore\QuanoTec.WebStart\wwwroot\test\test.htm";
            HtmlDocument doc = new HtmlDocument();
            doc.Load(path);
            // Only the children of the document's first top-level node are scanned, so anchors
            // nested deeper inside it are not seen.
            var nodes = doc.DocumentNode.ChildNodes[0].ChildNodes;
            ZmHash parentHash = new ZmHash();
            ZmHashList slist = new ZmHashList();
            foreach (var item in nodes)
            {
                if(item.Name== "a")
                {
                    ZmHash hash = new ZmHash();
                    hash.Add("code", item.Attributes["sid"].Value);
                    hash.Add("psid", item.Attributes["psid"].Value);
                    // The label is taken from the anchor's last child node; text in earlier child
                    // nodes, such as icons or spans, is skipped.
                    string text = item.ChildNodes[item.ChildNodes.Count - 1].InnerText;
                    
                    hash.Add("text", text.Trim());
                    slist.Add(hash);
                    
                }
            }

            parentHash.Add("text", "示例oa办公系统");
            parentHash.Add("code", "oa");
            // Must run before HashToMd and hashToTable, because it attaches the "childs" list that
            // both of them walk.
            ProcessOaSubNode(parentHash, slist);
            int count = slist.Count;

            StringBuilder sb = new StringBuilder();
            HashToMd(sb, parentHash, "#");

            
            string w = JsonHelper.HashToJson(parentHash);
            string md = sb.ToString();


            DataTable table = new DataTable();
            // Only the top-level categories feed the table; each of them becomes one row, and its
            // own children are summed into the note and count columns.
            hashToTable(parentHash.GetHashListValue("childs"),table);
            Export(table, "oa.docx");
        }

        /// <summary>
        /// Turns the flat anchor list into a two-level tree under parentHash. Items with psid 0
        /// become categories keyed by their code; every other item is appended to the "childs" list
        /// of the category whose code equals its psid.
        /// </summary>
        private void ProcessOaSubNode(ZmHash parentHash,ZmHashList slist)
        {
            ZmHashList categoryList = new ZmHashList();
           
            Dictionary<int, ZmHash> categoryMap = new Dictionary<int, ZmHash>();
            foreach (ZmHash item in slist)
            {
                // A separate first pass collects all categories, so a child that appears before
                // its parent in the HTML still finds it in the second pass.
                if(item.GetIntValue("psid") == 0)
                {
                    categoryList.Add(item);
                    categoryMap.Add(item.GetIntValue("code"), item);
                }
            }
            parentHash.Add("childs", categoryList);
            foreach (ZmHash item in slist)
            {
                int psid = item.GetIntValue("psid");
                if(psid != 0)
                {
                    if(categoryMap.ContainsKey(psid))
                    {
                        ZmHash tmphash = categoryMap[psid];
                        ZmHashList childList = tmphash.GetHashListValue("childs");
                        childList.Add(item);
                        tmphash.Set("childs", childList);
                    }
                    else
                    {
                        // Only one level of nesting is supported. An item whose psid names another
                        // child, or a code that does not exist, aborts the whole build.
                        throw new Exception("error");
                    }

                }


            }

        }
        /// <summary>
        /// Loads an XML navigator file and builds a tree rooted at a fixed "crm" node. It then
        /// writes two heading levels of that tree to crm.md as UTF-8.
        /// </summary>
        public void Process()
        {
            string path = @"D:\vss\DEMOCRM\V5.0\DemoCRM2008\DemoCrmWeb\Resource\Xml\SystemNavigator.XML";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            ZmHash parentHash = new ZmHash();
            parentHash.Add("text", "示例crm客户资源管理系统");
            parentHash.Add("code", "crm");
            ZmHashList rootChilds = new ZmHashList();
            // Each top-level element is only a grouping wrapper. Its children are parsed at level
            // 1, and the resulting nodes are flattened straight into the root's child list, so the
            // wrapper itself leaves no node.
            foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
            {
                ZmHash groupHash = new ZmHash();
                ProcessSubNode(groupHash, childNode.ChildNodes, 1);
                foreach (ZmHash groupChild in groupHash.GetHashListValue("childs"))
                {
                    rootChilds.Add(groupChild);
                }
            }
            parentHash.Add("childs", rootChilds);



            StringBuilder sb = new StringBuilder();
            HashToMd(sb, parentHash, "#");

            
            string w = JsonHelper.HashToJson(parentHash);
            string md = sb.ToString();
            File.WriteAllText(Path.Combine("C:\\Users\\devuser\\Desktop\\tmp\\word", "crm.md"), md, Encoding.UTF8);


        }
        /// <summary>
        /// Adds the columns name, note, count, day and money, and fills one row per category. The
        /// fixed budget of 900000 is then split into whole 1500-unit days in proportion to each
        /// row's child count.
        /// </summary>
        private void hashToTable(ZmHashList zmHashList, DataTable table)
        {
            DataColumn nameCol = table.Columns.Add("name");
            DataColumn noteCol = table.Columns.Add("note");
            DataColumn countCol = table.Columns.Add("count");
            DataColumn dayCol = table.Columns.Add("day");
            DataColumn moneyCol = table.Columns.Add("money");
            int totalCount = 0;
            foreach (ZmHash item in zmHashList)
            {
                DataRow row = table.NewRow();
                row[nameCol] = item.GetStringValue("text");
                List<string> subNameList = new List<string>();
                foreach (ZmHash subItem in item.GetHashListValue("childs"))
                {
                    subNameList.Add(subItem.GetStringValue("text"));
                }
                // The note lists the child labels joined by " , ". The count column is only used
                // for the split below and is dropped at the end.
                row[noteCol] = string.Join(" , ", subNameList);
                row[countCol] = subNameList.Count;
                totalCount += subNameList.Count;
                row[dayCol] = 0;
                row[moneyCol] = 0;
                table.Rows.Add(row);
            }
            int totalMoney = 300000 * 3;
            // Throws DivideByZeroException when no category has any children, because totalCount
            // is then zero.
            int oneCount = totalMoney / totalCount;

            int tmpTotalMoney = 0;
            foreach (DataRow item in table.Rows)
            {
                int count = Convert.ToInt32(item[countCol]);
                // Integer arithmetic truncates each share. For example, with totalCount 20 and
                // count 4: 900000*4/20 = 180000, and 180000/1500 = 120 days, giving money 180000.
                // Truncated remainders make the row sum fall below 900000.
                int day = totalMoney *count / totalCount/1500;
                item[dayCol] = day;
                item[moneyCol] = day * 1500;
                tmpTotalMoney += day * 1500; 
            }
            table.Columns.Remove(countCol);
        }
        /// <summary>
        /// Writes one Markdown heading per node, adding a "#" for each level of depth, with a blank
        /// line after each heading.
        /// </summary>
        private void HashToMd(StringBuilder sb ,ZmHash hash,string levelSharp)
        {
            // The root uses "#" and its children "##". Grandchildren would use "###" (length 3),
            // so they return here, which limits the output to two heading levels.
            if (levelSharp.Length > 2)
            {
                return;
            }
            {
                string text = hash.GetStringValue("text");
                sb.AppendLine(levelSharp + " " + text);
                sb.AppendLine("");
                foreach (ZmHash item in hash.GetHashListValue("childs"))
                {
                    HashToMd(sb, item, levelSharp + "#");

                }
            }
        }
        /// <summary>
        /// Recursively converts XML elements into hashes and stores them as parentHash's "childs"
        /// list. Leaf elements still get an empty "childs" list.
        /// </summary>
        private void ProcessSubNode(ZmHash parentHash,XmlNodeList childNodes,int level)
        {
            ZmHashList hashList = new ZmHashList();
            foreach (XmlNode childNode in childNodes)
            {

                // Level 1 elements carry No and Name, and deeper elements carry ModuleCode and
                // ModuleName. A missing attribute throws a NullReferenceException.
                string code = level > 1 ?  childNode.Attributes["ModuleCode"].Value:childNode.Attributes["No"].Value;
                string text = level > 1 ?childNode.Attributes["ModuleName"].Value: childNode.Attributes["Name"].Value;
                ZmHash odrHash = new ZmHash();
                odrHash.Add("text", text);
                odrHash.Add("code", code);
                ProcessSubNode(odrHash, childNode.ChildNodes,level +1);
                hashList.Add(odrHash);
            }
            parentHash.Add("childs", hashList);
        }









        /// <summary>
        /// Writes a centred, bold title and then a table with one row per DataTable row, filling
        /// the name, note, day and money columns into cells 0 to 3. Row 0 of the Word table is
        /// created but never filled.
        /// </summary>
        public void Export(DataTable TaskMaterial, string sFileName)
        {
            string path = "C:\\Users\\devuser\\Desktop\\tmp\\word";

            FileInfo fileInfo = new FileInfo(Path.Combine(path, sFileName));
            if (!Directory.Exists(path + sFileName))
            {
                fileInfo.Delete();
            }
            string tmpPath = path;
            tmpPath = tmpPath + "\\" + sFileName;



            XWPFDocument doc = new XWPFDocument();


            XWPFParagraph titleParagraph = doc.CreateParagraph();
            XWPFRun titleRun = titleParagraph.CreateRun();
            titleParagraph.Alignment = ParagraphAlignment.CENTER;
            

            CT_RPr temptitleRPr = titleRun.GetCTR().AddNewRPr();
            CT_Fonts temptitlefonts = temptitleRPr.AddNewRFonts();
            temptitlefonts.ascii = ("宋体");
            temptitlefonts.eastAsia = ("宋体");
            // Run sizes are in half-points, so 40 gives 20 pt text.
            temptitleRPr.AddNewSz().val = 40;
            temptitleRPr.AddNewSzCs().val = 40;

            temptitleRPr.AddNewB().val = (true);
            titleRun.SetText("设计方案"+ "1086000");


            XWPFTable titleTable = doc.CreateTable(TaskMaterial.Rows.Count + 1, 4);
            // The document is new and this is its only table, so index 0 is the underlying CT_Tbl
            // of titleTable.
            var tableBody = doc.Document.body.GetTblArray()[0];

            CT_TblPr titleTblpr = tableBody.AddNewTblPr();

            // Widths of type dxa are in twentieths of a point, so 7000 is about 4.9 inches. The
            // tblpPr settings that follow make the table float, anchored horizontally to the page
            // and vertically to the text.
            titleTblpr.AddNewTblW().w = "7000";
            titleTblpr.AddNewTblW().type = ST_TblWidth.dxa;
            titleTblpr.tblpPr = new CT_TblPPr();
            titleTblpr.tblpPr.tblpX = "4003";
            titleTblpr.tblpPr.tblpY = "365";
            titleTblpr.tblpPr.tblpXSpec = ST_XAlign.center;
            titleTblpr.tblpPr.tblpYSpec = ST_YAlign.center;
            titleTblpr.tblpPr.leftFromText = 180;
            titleTblpr.tblpPr.rightFromText = 180;
            titleTblpr.tblpPr.vertAnchor = ST_VAnchor.text;
            titleTblpr.tblpPr.horzAnchor = ST_HAnchor.page;




            // Data row i goes to table row i+1, which leaves row 0 in place of a header.
            for (int i = 0; i < TaskMaterial.Rows.Count; i++)
            {
                int j = i + 1;

                titleTable.GetRow(j).GetCell(0).SetText(TaskMaterial.Rows[i]["name"].ToString());
                titleTable.GetRow(j).GetCell(1).SetText(TaskMaterial.Rows[i]["note"].ToString());
                titleTable.GetRow(j).GetCell(2).SetText(TaskMaterial.Rows[i]["day"].ToString());
                titleTable.GetRow(j).GetCell(3).SetText(TaskMaterial.Rows[i]["money"].ToString());
            }
            // OpenOrCreate does not truncate an existing file, so the file must be deleted
            // beforehand; otherwise bytes from a longer earlier file would remain after the new
            // content.
            using (FileStream fs = new FileStream(tmpPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                doc.Write(fs);
            }
        }
        /// <summary>
        /// Creates the target folder when needed, removes any earlier file with the same name,
        /// renders docData into a fresh document and writes it out.
        /// </summary>
        public void Export(string path,string name, ZmHash docData)
        {
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            FileInfo fileInfo = new FileInfo(Path.Combine(path, name)); 
            string tmpPath = fileInfo.FullName;
            // The existing file is deleted first because the write below opens it with
            // OpenOrCreate, which keeps any old trailing bytes.
            if (!Directory.Exists(tmpPath))
            {
                fileInfo.Delete();
            }
            
            
            
             XWPFDocument doc = new XWPFDocument();

           WriteWordCore(doc, docData);

            using (FileStream fs = new FileStream(tmpPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                doc.Write(fs);
            }


        }
        /// <summary>
        /// Sets the page margins, then writes the header and footer, then the item tree under
        /// "child". This order keeps the section properties in place before any body content is
        /// added.
        /// </summary>
        void WriteWordCore(XWPFDocument doc, ZmHash docData)
        {
            CT_SectPr sectPr = new CT_SectPr();

            // Margins are in twentieths of a point, so 700 is about 0.49 inch. The tmsmall and
            // bmsmall flags reduce the top or bottom margin to 100, about 0.07 inch.
            sectPr.pgMar.left = (700u);
            sectPr.pgMar.right = (700u);

            if (docData.GetBoolValue("tmsmall"))
            {
                sectPr.pgMar.top = (100u);

            }
            else
            {
                sectPr.pgMar.top = (700u);
            }


            if (docData.GetBoolValue("bmsmall"))
            {
                sectPr.pgMar.bottom = (100u);

            }
            else
            {
                sectPr.pgMar.bottom = (700u);
            }
            doc.Document.body.sectPr = sectPr;
            WriteWordHeaderFooter(doc, docData);
            // The table counter starts at zero because the new document holds no tables yet; every
            // table written afterwards must pass through WriteItemList so that the counter stays
            // in step.
            int tableIndex = 0;
            ZmHashList itemList = docData.GetHashListValue("child");
            WriteItemList(itemList, docData, doc, ref tableIndex);



        }
        /// <summary>
        /// Adds a default header and footer only when their hashes hold content. When both are
        /// empty it returns before creating any header/footer policy.
        /// </summary>
        void WriteWordHeaderFooter(XWPFDocument doc, ZmHash docData)
        {
            ZmHash headerHash = docData.GetHashValue("header");
            ZmHash footerHash = docData.GetHashValue("footer");
            if (ZmHash.IsNullOrEmpty(headerHash) && ZmHash.IsNullOrEmpty(footerHash))
            {
                return;
            }

            XWPFHeaderFooterPolicy policy = doc.GetHeaderFooterPolicy();
            if (policy == null)
            {
                policy = doc.CreateHeaderFooterPolicy();

            }

            if (!ZmHash.IsNullOrEmpty(headerHash))
            {

                // The DEFAULT type header is the one Word shows on every page unless first-page or
                // even-page variants are defined.
                XWPFHeader header = policy.CreateHeader(XWPFHeaderFooterPolicy.DEFAULT);
                WriteWordHeaderOrFooter(doc, policy, header, headerHash);
            }
            if (!ZmHash.IsNullOrEmpty(footerHash))
            {


                XWPFFooter footer = policy.CreateFooter(XWPFHeaderFooterPolicy.DEFAULT);
                WriteWordHeaderOrFooter(doc, policy, footer, footerHash);
            }
        }
        /// <summary>
        /// Writes the configured title as left-aligned text. When "page" is true it appends a PAGE
        /// field, so the header or footer shows the current page number after the title.
        /// </summary>
        void WriteWordHeaderOrFooter(XWPFDocument doc, XWPFHeaderFooterPolicy headerFooterPolicy, XWPFHeaderFooter headerFooter, ZmHash configHash)
        {
            // The header or footer may already contain an empty paragraph; it is reused when
            // present, so no blank line is added above the title.
            XWPFParagraph titleParagraph = headerFooter.GetParagraphArray(0);
            if (titleParagraph == null)
            {
                titleParagraph = headerFooter.CreateParagraph();

            }
            titleParagraph.Alignment = ParagraphAlignment.LEFT;
            XWPFRun titleRun = titleParagraph.CreateRun();
            string title = configHash.GetStringValue("title");

            titleRun.AppendText(title);
            // The three runs form a complex field: a begin marker, the PAGE instruction and an end
            // marker. No result run is written, so the number appears once Word updates the field.
            if (configHash.GetBoolValue("page"))
            {
                titleParagraph.GetCTP().AddNewR().AddNewFldChar().fldCharType = (ST_FldCharType.begin);
                titleParagraph.GetCTP().AddNewR().AddNewInstrText().Value = ("PAGE   \\* MERGEFORMAT");
                titleParagraph.GetCTP().AddNewR().AddNewFldChar().fldCharType = (ST_FldCharType.end);
            }

        }
        /// <summary>
        /// Renders each item in order by its "type"; types not listed are ignored. Catalog items
        /// call back into this method for their children, so nested content follows its heading in
        /// document order.
        /// </summary>
        void WriteItemList(ZmHashList itemList, ZmHash docData, XWPFDocument doc, ref int tableIndex)
        {
            foreach (ZmHash item in itemList)
            {
                string type = item.GetStringValue("type");
                switch (type)
                {
                    case "paragraph":
                        WriteWordCoreParagraph(item, docData, doc, type, ref tableIndex);
                        break;
                    case "catalog":
                        WriteWordCoreParagraph(item, docData, doc, type, ref tableIndex);
                        break;
                    // The counter is advanced only after the table is written. For example, the
                    // third table seen anywhere in the tree reads body table index 2.
                    case "table":

                        WriteWordCoreTable(item, docData, doc, tableIndex);
                        tableIndex++;
                        break;
                    case "title":
                        WriteWordCoreTitle(item, docData, doc);
                        break;
                    case "stitle":
                        WriteWordCoreSubTitle(item, docData, doc);
                        break;
                    case "image":
                        WriteWordCoreImage(item,docData,doc);
                        break;
                }
            }
                
            

        }

        /// <summary>
        /// Adds a paragraph holding an inline picture. The size defaults to 200x200 pixels unless
        /// width or height is given, and the image is embedded only when "path" names an existing
        /// file.
        /// </summary>
        private void WriteWordCoreImage(ZmHash hash, ZmHash docData, XWPFDocument doc)
        {
            // The paragraph and run are created before the path check, so a missing file still
            // leaves an empty paragraph.
            XWPFRun imageRun = doc.CreateParagraph().CreateRun();
            string path = "";
            int width = 200;
            int height = 200;
            foreach (string key in hash.Keys)
            {
                switch (key)
                {
                    case "width":
                        width = hash.GetIntValue(key);
                        break;
                    case "height":
                        height = hash.GetIntValue(key);
                        break;
                    case "path":
                        path = hash.GetStringValue(key);
                        break;
                }
            }
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    // The data is registered as PNG whatever the file's real format, and the
                    // returned relationship id links the drawing to it.
                    var upId = doc.AddPictureData(fs, (int)PictureType.PNG);
                    ModifyWordCoreImage(ref width,ref height);
                    CreatePicture(doc, imageRun, upId, width, height);


                }
            }
        }
        /// <summary>
        /// Caps the width at 700 pixels and scales the height by the same ratio. For example,
        /// 1400x1000 becomes 700x500 through integer division. The height is never capped on its
        /// own.
        /// </summary>
        private void ModifyWordCoreImage(ref int width,ref int height)
        {
            int maxValue = 700;
            if (width > maxValue)
            {
                int smallWidth = maxValue;
                height = height * maxValue / width;
                width = smallWidth;
                
            }            
        }
        /// <summary>
        /// Adds a centred paragraph with a black run holding the item's "text"; all other keys are
        /// ignored.
        /// </summary>
        private void WriteWordCoreSubTitle(ZmHash hash, ZmHash docData, XWPFDocument doc)
        {
            XWPFParagraph p2 = doc.CreateParagraph();
            p2.Alignment = ParagraphAlignment.CENTER;
            XWPFRun r2 = p2.CreateRun();
            r2.SetColor("black");

            foreach (string key in hash.Keys)
            {
                switch (key)
                {
                    case "text":
                        r2.SetText(hash.GetStringValue(key));
                        break;
                }
            }
        }
        /// <summary>
        /// Like the subtitle writer, but the run is bold at 20 pt in a set East Asian font.
        /// </summary>
        private void WriteWordCoreTitle(ZmHash hash, ZmHash docData, XWPFDocument doc)
        {
            XWPFParagraph p2 = doc.CreateParagraph();
            p2.Alignment = ParagraphAlignment.CENTER;
            XWPFRun r2 = p2.CreateRun();
            r2.FontFamily = "黑体";
            r2.FontSize = 20d;
            r2.IsBold = true;
            r2.SetColor("black");

            foreach (string key in hash.Keys)
            {
                switch (key)
                {
                    case "text":
                        r2.SetText(hash.GetStringValue(key));
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a table with one header row plus one row per entry in "rows", and one column per
        /// entry in "cols". Header cells show each column's "text". Data cells show the "text" of
        /// the cell hash stored in the row under that column's "name". For example, cols
        /// [{name:"a",text:"A"}] and rows [{a:{text:"x"}}] give header "A" over a cell "x".
        /// </summary>
        private void WriteWordCoreTable(ZmHash hash, ZmHash docData, XWPFDocument doc, int tableIndex)
        {
            ZmHashList rows = hash.GetHashListValue("rows");
            ZmHashList cols = hash.GetHashListValue("cols");
            XWPFTable table = doc.CreateTable(rows.Count + 1, cols.Count);


            // The CT_Tbl is looked up by the running table index rather than from the XWPFTable
            // object, so the index must equal the number of tables already in the body.
            var tableBody = doc.Document.body.GetTblArray()[tableIndex];

            CT_TblPr tableProperty = tableBody.AddNewTblPr();
            tableProperty.AddNewTblW().w = "10000";//table width
            tableProperty.AddNewTblW().type = ST_TblWidth.dxa;


            tableProperty.tblpPr = new CT_TblPPr();

            tableProperty.tblpPr.tblpXSpec = (ST_XAlign.center);
            tableProperty.tblpPr.tblpYSpec = (ST_YAlign.center);
            tableProperty.tblpPr.leftFromText = (90);
            tableProperty.tblpPr.rightFromText = (180);
            tableProperty.tblpPr.vertAnchor = (ST_VAnchor.text);
            tableProperty.tblpPr.horzAnchor = (ST_HAnchor.page);
            for (int i = 0; i < cols.Count; i++)
            {
                XWPFTableRow tableRowOne = table.GetRow(0);
                // Row heights are in twentieths of a point: 500 for the header and 400 for data
                // rows. The header height is set again on each pass of the column loop.
                tableRowOne.GetCTRow().AddNewTrPr().AddNewTrHeight().val=(500);
                var item = cols[i];
                XWPFTableCell cell = tableRowOne.GetCell(i);
                var para = cell.GetParagraphArray(0);
                XWPFRun pararun = para.CreateRun();
                pararun.FontFamily = "宋体";
                pararun.GetCTR().AddNewRPr().AddNewB().val = (true);
                cell.SetVerticalAlignment(XWPFTableCell.XWPFVertAlign.CENTER);
                pararun.SetText(item.GetStringValue("text"));


            }
            int index = 0;
            foreach (var tableItem in rows)
            {
                int rowIndex = index + 1;
                XWPFTableRow tableRowOne = table.GetRow(rowIndex);
                tableRowOne.GetCTRow().AddNewTrPr().AddNewTrHeight().val = (400);
                for (int j = 0; j < cols.Count; j++)
                {
                    XWPFTableCell cell = tableRowOne.GetCell(j);
                    cell.SetVerticalAlignment(XWPFTableCell.XWPFVertAlign.CENTER);
                    string key = cols[j].GetStringValue("name");
                    // A row hash needs an entry for every column name; if the lookup yields no
                    // hash, enumerating its keys fails.
                    ZmHash cellHash = tableItem.GetHashValue(key);
                    foreach (string k in cellHash.Keys)
                    {
                        switch (k)
                        {
                            case "text":
                                cell.SetText(cellHash.GetStringValue(k));
                                break;

                        }
                    }
                }
                index++;
            }


        }


        /// <summary>
        /// Adds one new paragraph whose single run holds the given number of line breaks; zero or a
        /// negative count leaves an empty paragraph.
        /// </summary>
        void createBreak(int time, XWPFDocument doc)
        {
            XWPFRun run = doc.CreateParagraph().CreateRun();
            for (int i = 0; i < time; i++)
            {
                run.AddBreak(BreakClear.ALL);
            }
        }

        /// <summary>
        /// Writes a "paragraph" or "catalog" item. A catalog is a bold heading whose size depends
        /// on its level; it also carries an outline level, and its "child" items are written right
        /// after it.
        /// </summary>
        void WriteWordCoreParagraph(ZmHash hash, ZmHash docData, XWPFDocument doc, string type, ref int tableIndex)
        {
            bool isCatalog = type == "catalog";
            XWPFParagraph p2 = doc.CreateParagraph();
            XWPFRun r2 = p2.CreateRun();
            var ctr = r2.GetCTR();
            CT_RPr temptitleRPr = ctr.AddNewRPr();
            // The level defaults to 2 and is replaced only by a positive "level" value, so 0,
            // negative or absent values all give level 2.
            int iLevel = 2;

            if (isCatalog)
            {
                int tmplevel = hash.GetIntValue("level");
                {
                    if (tmplevel > 0)
                    {
                        iLevel = tmplevel;
                    }


                }
                // Level 2 gives 32 half-points, that is 16 pt.
                int fontSizeByLevel = GetFontSizeByLevel(iLevel);
                temptitleRPr.AddNewSz().val = ((ulong)fontSizeByLevel);
                temptitleRPr.AddNewSzCs().val = ((ulong)fontSizeByLevel);
                temptitleRPr.AddNewB().val = true;

            }


            foreach (string key in hash.Keys)
            {
                switch (key)
                {
                    case "alignment":
                        p2.Alignment = GetParagraphAlignment(hash.GetStringValue(key));
                        break;

                    case "text":
                        r2.SetText(hash.GetStringValue(key));
                        break;

                }
            }
            if (isCatalog)
            {
                CT_DecimalNumber value = new CT_DecimalNumber();
                value.val = iLevel.ToString();
                // The outline level marks the paragraph for Word's navigation pane and table of
                // contents. The value is zero-based in WordprocessingML, so level 2 is shown as
                // the third outline level.
                p2.GetCTP().pPr.outlineLvl = value;

                ZmHashList childList = hash.GetHashListValue("child");
                if (childList.Count > 0)
                {
                    WriteItemList(childList, docData, doc, ref tableIndex);
                }
            }

        }
        /// <summary>
        /// 根据级别获取文字大小
        /// </summary>
        private int GetFontSizeByLevel(int tmplevel)
        {
            // Sizes are in half-points and shrink by 2 pt per level: level 1 gives 36, level 3
            // gives 28, and from level 5 on the value (20 or less) is clamped to 22, that is 11
            // pt.
            int size = 40 - 4 * tmplevel;
            if(size<22)
            {
                size = 22;
            }
            return size;
        }
        /// <summary>
        /// Inserts an inline drawing into the run that shows the picture with relationship id "id",
        /// sized in pixels.
        /// </summary>
        public static void CreatePicture(XWPFDocument doc, XWPFRun run, string id, int width, int height)
        {
            // 9525 EMU equal one pixel at 96 DPI, so a width of 700 becomes 6667500 EMU.
            int EMU = 9525;
            width *= EMU;
            height *= EMU;
            string picxml =
             "      <pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
             "         <pic:nvPicPr>" +
             "            <pic:cNvPr id=\"0\" name=\"Generated\"/>" +
             "            <pic:cNvPicPr/>" +
             "         </pic:nvPicPr>" +
             "         <pic:blipFill>" +
             "            <a:blip r:embed=\"" + id + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/>" +
             "            <a:stretch>" +
             "               <a:fillRect/>" +
             "            </a:stretch>" +
             "         </pic:blipFill>" +
             "         <pic:spPr>" +
             "            <a:xfrm>" +
             "               <a:off x=\"0\" y=\"0\"/>" +
             "               <a:ext cx=\"" + width + "\" cy=\"" + height + "\"/>" +
             "            </a:xfrm>" +
             "            <a:prstGeom prst=\"rect\">" +
             "               <a:avLst/>" +
             "            </a:prstGeom>" +
             "         </pic:spPr>" +
             "      </pic:pic>";

            CT_Inline inline = run.GetCTR().AddNewDrawing().AddNewInline();
            inline.graphic = new CT_GraphicalObject();
            inline.graphic.graphicData = new CT_GraphicalObjectData();
            inline.graphic.graphicData.uri = "http://schemas.openxmlformats.org/drawingml/2006/picture";
            // An XmlException while adding the picture markup is swallowed, so the inline drawing
            // is still written without its picture element.
            try
            {
                inline.graphic.graphicData.AddPicElement(picxml);
            }
            catch (System.Xml.XmlException)
            {
            }

            // The extent must match the cx/cy in the markup; Word uses it to lay out the inline
            // drawing.
            NPOI.OpenXmlFormats.Dml.WordProcessing.CT_PositiveSize2D extend = inline.AddNewExtent();
            extend.cx = width;  // image width
            extend.cy = height; // image height
            NPOI.OpenXmlFormats.Dml.WordProcessing.CT_NonVisualDrawingProps docPr = inline.AddNewDocPr();//specify unique ID,otherwise Word2010 fails to open file
            docPr.id = 1;
            docPr.name = "Image" + id;
        }
        /// <summary>
        /// Maps "center" and "right" to their alignments; any other value, including null, gives
        /// left.
        /// </summary>
        private ParagraphAlignment GetParagraphAlignment(string alignment)
        {
            switch (alignment)
            {
                case "center":
                    return ParagraphAlignment.CENTER;
                case "right":
                    return ParagraphAlignment.RIGHT;
                default:
                    return ParagraphAlignment.LEFT;
            }
        }
        /// <summary>
        /// Returns a fixed identifying string and does no document work.
        /// </summary>
        public string Hello()
        {
            return "NPOIWord hello";
        }

    }

}
