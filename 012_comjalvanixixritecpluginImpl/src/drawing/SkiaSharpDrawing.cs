/*
 * Renders PNG images with SkiaSharp and returns them as byte arrays: QR codes, captcha images and
 * mind-map diagrams; MakeThumb instead writes a resized thumbnail to disk. The mind map is made in
 * two passes. First, CopyAndCalcWidthHeight copies the input tree into a new ZmHash keyed by the
 * label and child constants, recording each node's height, each top-level branch's side, top and
 * depth, and the canvas size. Then DrawMindCore walks that copy, with DrawChildNode drawing the
 * branches recursively and DrawSingleNode drawing the root last, over the connector ends. Colors
 * come from string entries in the config hash, and DrawMindCore also writes the final width and
 * height into it.
 */
using System;
using System.IO;
using SkiaSharp;
using SkiaSharp.QrCode;
using SkiaSharp.QrCode.Image;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.pluginImpl.drawing
{
    public class SkiaSharpDrawing : com.jalvanix.ixritec.plugin.drawing.IDrawing
    {
        /// <summary>
        /// Keys under which the copied mind-map tree stores each node's text and child list,
        /// whatever key names the input tree used.
        /// </summary>
        public const string label = "label";
        public const string child = "child";

        public byte[] GenerateQRCode(string content)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Encodes content as a 256 by 256 PNG QR code with error-correction level L,
                // written into the memory stream whose bytes are returned.
                new QrCode(content, new Vector2Slim(256, 256), SkiaSharp.SKEncodedImageFormat.Png)
                .GenerateImage(ms, true, ECCLevel.L);

                return ms.ToArray();
            }

        }

        /// <summary>
        /// Draws captchaText one character at a time on a 100 by 40 canvas, each in a random color
        /// under a growing random rotation. It then adds one random interference line per character
        /// and returns the PNG bytes.
        /// </summary>
        public byte[] GetVerificationCode(string captchaText)
        {
            byte[] result = null;
            int width = 100;
            int height = 40;
            SkiaSharp.SKColor[] colors = {
        new SkiaSharp.SKColor(102, 153, 0),//深绿
        new SkiaSharp.SKColor(240, 152, 0),//草绿
        new SkiaSharp.SKColor(255, 128, 0),//橙色
        new SkiaSharp.SKColor(222, 4, 147),//粉红
        new SkiaSharp.SKColor(54, 102, 178),//蓝紫
        new SkiaSharp.SKColor(255, 0, 0)//红色
};
            // Per-character horizontal step, computed in integer arithmetic before the conversion
            // to float: four characters give (100 - 10) / 4 = 22. An empty captchaText throws
            // DivideByZeroException here.
            float cWidth = (width - 10) / captchaText.Length;
            // Seeded from the millisecond part of the clock, a value from 0 to 999.
            Random random = new Random(DateTime.Now.Millisecond);
            float fontSize = 20;
            using var bitmap = new SkiaSharp.SKBitmap(width, height, SkiaSharp.SKColorType.Bgra8888, SkiaSharp.SKAlphaType.Premul);
            using var canvas = new SkiaSharp.SKCanvas(bitmap);
            // Clear() with no argument leaves the whole bitmap transparent.
            canvas.Clear();
            using var paint = new SkiaSharp.SKPaint();
            paint.TextSize = fontSize;
            for (int i = 0; i < captchaText.Length; i++)
            {
                SkiaSharp.SKColor color = colors[random.Next(colors.Length - 1)];
                paint.Color = color;
                // Rotation is about the canvas origin and accumulates, because the canvas matrix
                // is never reset. Character i adds 0, i or 2i degrees, positive for odd i and
                // negative for even i, and every later character and line is drawn under the
                // running sum.
                canvas.RotateDegrees(random.Next(3) * i * (i % 2 == 1 ? 1 : -1));
                // Characters start 5 px in and step by cWidth, with the baseline fixed at height -
                // 15 = 25.
                canvas.DrawText(captchaText.Substring(i, 1), cWidth * i + 5, height - 15, paint);
            }

            // Line endpoints are picked anywhere in the 100 by 40 area, then transformed by the
            // accumulated rotation.
            for (int i = 0; i < captchaText.Length; i++)
            {
                //设置画笔颜色
                SkiaSharp.SKColor color = colors[random.Next(colors.Length - 1)];
                paint.Color = color;
                //绘制干扰线
                canvas.DrawLine(new SkiaSharp.SKPoint(random.Next(width), random.Next(height)), new SkiaSharp.SKPoint(random.Next(width), random.Next(height)), paint);
            }
            using var image = SkiaSharp.SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
            result = data.ToArray();
            return result;
        }

        /// <summary>
        /// 生成PNG缩略图
        /// </summary>
        /// <param name="imagePath">原图片的相对路径</param>
        /// <param name="thumbnailPath">缩略图的相对路径</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public bool MakeThumb(string imagePath, string thumbnailPath, int width, int height)
        {
            // imagePath must name an existing image file; a missing file throws from
            // File.OpenRead.
            using var fileStream = System.IO.File.OpenRead(imagePath);
            using var managedStream = new SkiaSharp.SKManagedStream(fileStream);
            // The decoded bitmap is later resized to exactly width by height, so the thumbnail is
            // stretched when the aspect ratios differ.
            using var originalBitmap = SkiaSharp.SKBitmap.Decode(managedStream);

            // 检查目录是否存在
            var dir = System.IO.Path.GetDirectoryName(thumbnailPath);
            // Creates the thumbnail's folder, including any missing parents, before File.Create
            // needs it.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // 创建一个新的调整大小的图像
            using (var resizedBitmap = originalBitmap.Resize(new SkiaSharp.SKImageInfo(width, height), SkiaSharp.SKFilterQuality.Medium))
            using (var image = SkiaSharp.SKImage.FromBitmap(resizedBitmap))
            using (var imageStream = System.IO.File.Create(thumbnailPath))
            {
                // 编码为 PNG 格式
                image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 75).SaveTo(imageStream);
            }
            // Returns true whenever no exception was thrown above.
            return true;

        }

        /// <summary>
        /// Builds the sized copy of srchash, draws each top-level branch and then the root on a
        /// canvas of the computed size, and returns the PNG bytes. labelName and childName name the
        /// keys of srchash only.
        /// </summary>
        public byte[] DrawMindCore(ZmHash srchash, ZmHash config, string labelName = "label", string childName = "child")
        {

            // These starting values are replaced through ref by CopyAndCalcWidthHeight.
            int allWidth = 1000;
            int allHeight = 1500;
            var mindHash = CopyAndCalcWidthHeight(srchash, labelName, childName, ref allWidth, ref allHeight);
            // Writes the computed canvas size back into config so the caller can read it after the
            // call.
            config.Set("width", allWidth);
            config.Set("height", allHeight);
            // The copy is keyed by the child constant, not by childName.
            ZmHashList subHashList = mindHash.GetHashListValue(child);

            byte[] result = null;
            using var bitmap = new SkiaSharp.SKBitmap(allWidth, allHeight, SkiaSharp.SKColorType.Bgra8888, SkiaSharp.SKAlphaType.Premul);
            using var canvas = new SkiaSharp.SKCanvas(bitmap);
            canvas.Clear();
            int rootWidth = GetNodeWidthByLevel(0);
            int centerX = allWidth / 2;
            int centerY = allHeight / 2;
            int rootFontSize = GetFontSizeByLevel(0);
            foreach (var subHash in subHashList)
            {
                int subHeight = subHash.GetIntValue("height");
                int subMaxLevel = subHash.GetIntValue("maxLevel");
                bool isRightToLeft = subHash.GetBoolValue("isRightToLeft");
                int subTop = subHash.GetIntValue("top");
                // Each branch starts at the root box's side edge. With an 880 px canvas and the
                // 200 px root, left-side branches start at x = 340 and grow leftwards, and
                // right-side ones start at x = 540 and grow rightwards.
                int left = isRightToLeft ? allWidth / 2 - rootWidth / 2 : allWidth / 2 + rootWidth / 2;
                //刚开始是左右1500 ，高度是centerY的情况，一次类推
                int pPointY = centerY + rootFontSize / 2 + 15;
                // The connector leaves from the root box's bottom edge, centerY + 9 + 15 = centerY
                // + 24 for the 18 px root font. If the branch's vertical middle lies above
                // centerY, it leaves from the top edge at centerY - 24 instead.
                if (centerY > subTop + subHeight / 2)
                {
                    pPointY = centerY - rootFontSize / 2 - 15;
                }
                // centerX is passed as the connector's start x, so every branch curve starts at
                // the root's horizontal center.
                DrawChildNode(canvas, subHash, 1, config, isRightToLeft, left, subTop, subMaxLevel, centerX, pPointY);
            }
            // The root is drawn after all branches so that its box covers the connector ends.
            DrawSingleNode(canvas, config, mindHash.GetStringValue(label), 0, allWidth / 2, allHeight / 2);
            //生图片         
            using var image = SkiaSharp.SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 75);
            result = data.ToArray();

            return result;

        }

        #region 导图绘制

        /// <summary>
        /// Each color getter parses one string entry of config with SKColor.Parse, such as
        /// "#RRGGBB"; text that Parse cannot read throws.
        /// </summary>
        internal SkiaSharp.SKColor GetFontColor(ZmHash mindConfig)
        {
           return   SkiaSharp.SKColor.Parse(mindConfig.GetStringValue("fontColor"));
        }

        internal SkiaSharp.SKColor GetLineColor(ZmHash mindConfig)
        {
			return SkiaSharp.SKColor.Parse(mindConfig.GetStringValue("lineColor"));
		}

        internal SkiaSharp.SKColor GetNodeBackColor(ZmHash mindConfig)
        {
			return SkiaSharp.SKColor.Parse(mindConfig.GetStringValue("nodeBackColor"));
		}
        internal SkiaSharp.SKColor GetBackFontColor(ZmHash mindConfig)
        {
			return SkiaSharp.SKColor.Parse(mindConfig.GetStringValue("backFontColor"));
		}

		/// <summary>
		/// 绘制单个的节点样式
		/// </summary>
		/// <param name="canvas"></param>
		/// <param name="config"></param>
		/// <param name="text"></param>
		/// <param name="level"></param>
		/// <param name="centerX"></param>
		/// <param name="centerY"></param>
		private void DrawSingleNode(SKCanvas canvas,ZmHash config, string text, int level,  int centerX, int centerY)
        {
            // Draws a fixed 180 px wide rounded box, fontSize + 30 tall (48 for the 18 px root),
            // filled with nodeBackColor, then the text in bold backFontColor.
            int fontSize = GetFontSizeByLevel(level);
            using (var drawStyle = new SKPaint())
            {
                drawStyle.TextSize = fontSize;
                drawStyle.Color = GetNodeBackColor(config);
                var rect = new SKRect(centerX - 90, centerY - fontSize / 2 - 15, centerX + 90, centerY + fontSize / 2 + 15);
                canvas.DrawRoundRect(rect, 10, 10, drawStyle);
                drawStyle.Color = GetBackFontColor(config);
                drawStyle.FakeBoldText = true;
                //居中
                float len = drawStyle.MeasureText(text);
                int centerPoint = centerX - 90;
                // Text narrower than the box is centered on centerX; wider text starts at the
                // box's left edge and runs past the right one.
                if (len < 180)
                {
                    centerPoint = centerX - (int)(len / 2);
                }
                setDrawTextStyle(drawStyle);
                // The baseline sits fontSize / 2 below the center, 9 px for the root.
                canvas.DrawText(text, centerPoint, centerY + fontSize / 2, drawStyle);
            }
        }

        /// <summary>
        /// Used before every mind-map text draw: turns on antialiasing and sets the typeface to the
        /// family chosen for the running OS.
        /// </summary>
        protected void setDrawTextStyle(SKPaint drawStyle)
        {
            drawStyle.IsAntialias = true;
            string defaultFontName= getDefaultFontName();
            drawStyle.Typeface = SKTypeface.FromFamilyName(defaultFontName);
        }

        protected string getDefaultFontName()
        {
            // Picks a font family name for Windows, one for macOS, and one for every other
            // platform.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                //windows环境字体
                return "Microsoft YaHei";
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                //mac 字体 服务器
                return "苹方-简";
            }
            else
            {
                //Linux字体 服务器
                return "文泉驿正黑";
            }
        }

        /// <summary>
        /// 复制Hash，并增加绘制属性
        /// </summary>
        /// <param name="orghash"></param>
        /// <param name="labelName"></param>
        /// <param name="childName"></param>
        /// <param name="allWidth"></param>
        /// <param name="allHeight"></param>
        /// <returns></returns>
        private ZmHash CopyAndCalcWidthHeight(ZmHash orghash, string labelName, string childName, ref int allWidth, ref int allHeight)
        {
            // Reads the input with labelName and childName, but the returned tree is keyed by the
            // label and child constants.
            string mindText = orghash.GetStringValue(labelName);
            ZmHashList subHashList = orghash.GetHashListValue(childName);
            ZmHash resHash = new ZmHash();

            //跟节点的高度+间隔高度
            int lineHeight = GetHeightDisByLevel(1);

            // Running totals: the deepest level in any branch, and the stacked heights of the left
            // and right columns.
            var allMaxLevel = 0;
            var allLeftHeight = 0;
            var allRightHeight = 0;
            int count = 0;
            var newSubList = new ZmHashList();
            foreach (var subHash in subHashList)
            {
                var newSubHash = new ZmHash();
                var subMaxLevel = 0;
                int treeHeight = CalcWidthHeightNode(subHash, labelName, childName, 1, newSubHash, ref subMaxLevel);
                newSubHash.Add("maxLevel", subMaxLevel);
                if (subMaxLevel > allMaxLevel)
                {
                    allMaxLevel = subMaxLevel;
                }
                // Branches alternate sides by position: indexes 0, 2 and 4 go left (isRightToLeft
                // true), and indexes 1, 3 and 5 go right, each column stacked from its own running
                // height.
                if (count % 2 == 0)
                {
                    //是否从右到左
                    newSubHash.Add("isRightToLeft", true);
                    // Each branch gets a 28 px gap, GetHeightDisByLevel(1), above its top.
                    // Example: left branches of height 52 and 28 get tops 28 and 108, which leaves
                    // allLeftHeight at 136.
                    newSubHash.Add("top", allLeftHeight + lineHeight);
                    allLeftHeight = allLeftHeight + lineHeight + treeHeight;
                }
                else
                {
                    //是坐在从左到右
                    newSubHash.Add("isRightToLeft", false);
                    newSubHash.Add("top", allRightHeight + lineHeight);
                    allRightHeight = allRightHeight + lineHeight + treeHeight;
                }
                newSubList.Add(newSubHash);
                count++;
            }
            int maxHeight = allRightHeight > allLeftHeight ? allRightHeight : allLeftHeight;
            // Canvas height is the taller column plus one more 28 px gap: with 136 on the left and
            // 56 on the right, it is 164.
            allHeight = maxHeight + lineHeight;
            // Width depends only on depth. At depth 4 the widest side reaches 100 + 160 + 3 * 120
            // = 620 px from the center, within half of 1280; depth 3 reaches 500 of 540, and depth
            // 2 reaches 380 of 440.
            allWidth = GetAllWidthByLevel(allMaxLevel);

            AddTreeLabelAndChild(resHash, mindText, newSubList);
            return resHash;
        }

        /// <summary>
        /// 计算树形结构的跨度
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="labelName"></param>
        /// <param name="childName"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private int CalcWidthHeightNode(ZmHash hash, string labelName, string childName, int level, ZmHash newSubHash, ref int maxLevel)
        {
            // Recursively copies hash into newSubHash. Each node's height is the larger of its own
            // level height and the sum of its children's heights, and maxLevel is raised to the
            // deepest level visited.
            var subHashList = hash.GetHashListValue(childName);
            //本节点的跨度，按照层级info[level][height]
            var refHeight = GetChildHeightByLevel(level);
            if (level > maxLevel)
            {
                maxLevel = level;
            }
            int subHeight = 0;
            var newSubList = new ZmHashList();
            // Children are copied only below level 4, so level-4 nodes are kept without children,
            // and deeper levels are left out of both the copy and the drawing.
            if (level < 4)
            {
                foreach (var man in subHashList)
                {
                    var subHash = new ZmHash();
                    var subHigth = CalcWidthHeightNode(man, labelName, childName, level + 1, subHash, ref maxLevel);
                    subHeight += subHigth;
                    newSubList.Add(subHash);
                }
            }
            // Always passes a list, possibly empty, so every copied node gets a child entry.
            AddTreeLabelAndChild(newSubHash, hash.GetStringValue(labelName), newSubList);
            //如果没有子节点，则树了有本层节点的高度
            int result = refHeight > subHeight ? refHeight : subHeight;
            newSubHash.Add("height", result);
            return result;
        }

        /// <summary>
        /// Writes title and childList under the label and child constants; a null childList leaves
        /// the child key unset.
        /// </summary>
        private static void AddTreeLabelAndChild(ZmHash hash, string title, ZmHashList childList)
        {
            hash.Add(label, title);
            if (childList != null)
            {
                hash.Add(child, childList);
            }
        }


        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="config"></param>
        /// <param name="hash"></param>
        /// <param name="level"></param>
        /// <param name="isRightToLeft"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="maxLevel"></param>
        private int DrawChildNode( SKCanvas canvas ,ZmHash hash, int level, ZmHash config, bool isRightToLeft, int left, int top, int maxLevel, int pPointX, int pPointY)
        {
            //当前节点的左边
            int nodeWidth = GetNodeWidthByLevel(level);
            // Draws the node's children first, then the node itself, and returns the node's stored
            // height so the caller can stack siblings. Level-1 nodes get a curved connector and a
            // rounded box; deeper nodes get an underline and a straight connector.
            string nodeText = hash.GetStringValue(label);
            int fontSize = GetFontSizeByLevel(level);
            var subHashList = hash.GetHashListValue(child);

            //节点高度，在解析的时候做过+增加连线
            int nodeHeight = hash.GetIntValue("height");

            int subTop = 0;
            // Mirrors the depth limit of CalcWidthHeightNode, whose level-4 copies have empty
            // child lists.
            if (level < 4)
            {
                //子节点开始的横坐标
                int leftPointX = isRightToLeft ? left - nodeWidth + 10 : left + nodeWidth - 10;
                //子节点开始的纵坐标
                int leftPointY = level == 1 ? top + nodeHeight / 2 : top + nodeHeight / 2 + fontSize / 2 + 6;


                // Children are stacked downward from this node's top, each offset by the heights
                // returned so far; the stored height is at least the sum of the child heights, so
                // they fit inside it. Each child starts at this node's outer edge. Its connector
                // starts 10 px inside that edge, at this node's center for level 1 and at this
                // node's underline for deeper levels.
                foreach (var subHash in subHashList)
                {
                    int th = DrawChildNode(canvas, subHash, level + 1, config, isRightToLeft, isRightToLeft ? left - nodeWidth : left + nodeWidth, top + subTop, maxLevel, leftPointX, leftPointY);
                    subTop += th;
                }
            }

          

            using (var drawStyle = new SKPaint())
            {
                drawStyle.TextSize = fontSize;
                //本节点的垂直中心坐标
                int sPointY = top + nodeHeight / 2;
                //排测得兴中心坐标
                int sPointX = isRightToLeft ? left - nodeWidth / 2 : left + nodeWidth / 2;
                // Level 1 returns early; the underline and straight connector below are drawn only
                // for levels 2 to 4.
                if (level == 1)
                {
                    drawStyle.Color = GetLineColor(config);
                    // The curve ends 10 px inside the node's inner edge, at its vertical center.
                    DrawArc(canvas, drawStyle, pPointX, pPointY, isRightToLeft ? left - 10 : left + 10, sPointY, isRightToLeft);
                    //绘图
                    drawStyle.Color = GetNodeBackColor(config);
                    
                    // The box is nodeWidth - 20 wide (140 px at level 1) and fontSize + 20 tall
                    // (36 px at level 1).
                    var rect = new SKRect(sPointX - nodeWidth / 2 + 10, sPointY - fontSize / 2 - 10, sPointX + nodeWidth / 2 - 10, sPointY + fontSize / 2 + 10);
                    canvas.DrawRoundRect(rect, 10, 10, drawStyle);
                    //居中
                    float len = drawStyle.MeasureText(nodeText);
                    int centerPoint = sPointX - nodeWidth / 2 + 10;
                    if (len < nodeWidth)
                    {
                        centerPoint = sPointX - (int)(len / 2);
                    }
                    drawStyle.Color = GetFontColor(config);
					// DrawArc left the shared paint in Stroke style, so Fill is set back before
					// the text is drawn.
					drawStyle.Style = SkiaSharp.SKPaintStyle.Fill;
					setDrawTextStyle(drawStyle);
                    canvas.DrawText(nodeText, centerPoint, sPointY + fontSize / 2, drawStyle);
                    return nodeHeight;
                }
                //线条坐标
                drawStyle.Color = GetLineColor(config);
                // The underline runs across the node, 10 px in from each side and fontSize / 2 + 6
                // below the center: 13 px at level 2 with its 14 px font. The connector after it
                // meets the underline's inner end.
                canvas.DrawLine( (isRightToLeft ? left - nodeWidth : left) + 10, sPointY + fontSize / 2 + 6, (isRightToLeft ? left : left + nodeWidth) - 10, sPointY + fontSize / 2 + 6, drawStyle);
                //相连线
                canvas.DrawLine(pPointX, pPointY, isRightToLeft ? left - 10 : left + 10, sPointY + fontSize / 2 + 6, drawStyle);
                //字符
                float len2 = drawStyle.MeasureText(nodeText);
                int centerPoint2 = sPointX - nodeWidth / 2 + 10;
                // Same centering rule as at level 1: narrower text is centered, wider text starts
                // at the left margin.
                if (len2 < nodeWidth)
                {
                    centerPoint2 = sPointX - (int)(len2 / 2);
                }
                drawStyle.Color =GetFontColor(config);
				setDrawTextStyle(drawStyle);
                canvas.DrawText(nodeText, centerPoint2, sPointY + fontSize / 2, drawStyle);
            }

            return nodeHeight;
        }

        /// <summary>
        /// 贝塞尔曲线
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="drawStyle"></param>
        /// <param name="pPointX"></param>
        /// <param name="pPointY"></param>
        /// <param name="PointX"></param>
        /// <param name="PointY"></param>
        /// <param name="isRightToLeft"></param>
        private void DrawArc(SKCanvas canvas, SKPaint drawStyle, int pPointX, int pPointY, int PointX, int PointY, bool isRightToLeft)
        {
            // Cubic curve whose first control point equals the start point and whose second sits
            // at the segment's midpoint, moved by half the vertical distance. From y 100 to y 200,
            // the second control point is at y 150 + 50 = 200.
            var path = new SKPath();
            var len = (PointY - pPointY) / 2;
            path.MoveTo(new SKPoint(pPointX, pPointY));
            path.CubicTo(new SKPoint(pPointX, pPointY), new SKPoint((pPointX + PointX) / 2, (pPointY + PointY) / 2 + len), new SKPoint(PointX, PointY));
            // Switches the caller's paint to Stroke so that the path is outlined, and the paint
            // keeps that style after the call.
            drawStyle.Style = SKPaintStyle.Stroke;
            canvas.DrawPath(path, drawStyle);
        }

        /// <summary>
        /// Node widths: 200 for the root, 160 at level 1 and 120 deeper.
        /// </summary>
        private int GetNodeWidthByLevel(int level)
        {
            if (level == 0)
            {
                return 200;
            }
            else if (level == 1)
            {
                return 160;
            }
            return 120;
        }

        private int GetAllWidthByLevel(int allMaxLevel)
        {
            // Any depth of 2 or less gets 880.
            if (allMaxLevel >= 4)
            {
                return 1280;
            }
            else if (allMaxLevel == 3)
            {
                return 1080;
            }
            else
            {
                return 880;
            }
        }

        /// <summary>
        /// A node's own height at a level: 28, 26, 24 and 22 px for levels 1 to 4.
        /// </summary>
        private int GetChildHeightByLevel(int level)
        {
            return 30 - 2 * level;
        }

        /// <summary>
        /// Font size is 18 at the root, then 16, 14, 12 and 10 for levels 1 to 4.
        /// </summary>
        private int GetFontSizeByLevel(int level)
        {
            return 18 - 2 * level;
        }

        /// <summary>
        /// The gap between stacked top-level branches; it is called only with level 1, which gives
        /// 28.
        /// </summary>
        private int GetHeightDisByLevel(int level)
        {
            return 30 - 2 * level;
        }

        #endregion
    }
}
