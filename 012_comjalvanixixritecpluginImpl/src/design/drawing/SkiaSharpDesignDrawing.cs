/*
 * Renders a tree of design-time drawing controls into a PNG byte array using SkiaSharp.
 * DrawControlCore lets the root control lay itself out, creates a bitmap of that size and hands
 * the canvas to DrawSingleControl. DrawSingleControl picks a painter by the control's runtime
 * type, and container painters send their Controls list back through DrawingChildControls, so
 * drawing is a depth-first recursion in list order. Every painter shares the same canvas and reads
 * sizes, fonts and hex colors from one DrawingControlConfig. The grid painter also writes row
 * positions back into its operate column and button list while it draws.
 */
using System.Collections.Generic;
using System.IO;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.pluginImpl.drawing;
using com.jalvanix.ixritec.pluginImpl.qrcode;

using SkiaSharp;

using QuanoTec.Sys.Core;

namespace com.jalvanix.ixritec.pluginImpl.design.drawing;

/// <summary>
/// Painter for design previews: each control type has a private routine that draws its fixed chrome
/// and then, for containers, its children.
/// </summary>
public class SkiaSharpDesignDrawing : SkiaSharpDrawing, IDrawingControl
{

	/// <summary>
	/// Entry point: ArrangeSize must run first, because the bitmap is sized from the Width and
	/// Height it sets. The root has no parent, so null is passed as parentControl and painters that
	/// read their parent's size must not be the root.
	/// </summary>
	public byte[] DrawControlCore(DrawingControlBase drawingControl, DrawingControlConfig config)
	{
		byte[] result;
		drawingControl.ArrangeSize(null, null, config);

		int width = drawingControl.Width;
		int height = drawingControl.Height;

		using (var bitmap = new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul))
		{
			using (var canvas = new SKCanvas(bitmap))
			{
				// Clears to transparent, so pixels that no painter covers stay transparent in the
				// premultiplied BGRA bitmap.
				canvas.Clear();

				this.DrawSingleControl(canvas, drawingControl, null, config);

			}

			// The canvas is disposed before the bitmap is snapshotted, so all drawing is finished
			// when the PNG is encoded.
			using (var image = SKImage.FromBitmap(bitmap))
			{
				using (var data = image.Encode(SKEncodedImageFormat.Png, 75))
				{
					result=data.ToArray();
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Type switch: the first matching branch wins, so the order of the is-checks matters when one
	/// control type derives from another. A control that matches no branch is skipped with its
	/// children.
	/// </summary>
	private void DrawSingleControl(SKCanvas canvas, DrawingControlBase drawingControl, DrawingControlBase parentControl, DrawingControlConfig config)
	{
		if (drawingControl is DrawingPage)
		{
			this.DrawingPageControl((drawingControl as DrawingPage), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingFullPage)
		{
			this.DrawingFullPageControl((drawingControl as DrawingFullPage), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingLeftMenu)
		{
			this.DrawingLeftMenuControl((drawingControl as DrawingLeftMenu), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingTopBar)
		{
			this.DrawingTopBarControl((drawingControl as DrawingTopBar), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingLogInPanel)
		{
			this.DrawingLogInPanelControl((drawingControl as DrawingLogInPanel), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingBtnList)
		{
			this.DrawingBtnListControl((drawingControl as DrawingBtnList), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingBtn)
		{
			this.DrawingBtnControl((drawingControl as DrawingBtn), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingPageControl _)
		{
			this.DoDrawingPageControl((drawingControl as DrawingPageControl), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingSearchHeadBar)
		{
			this.DoDrawingSearchHeadBar((drawingControl as DrawingSearchHeadBar), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingFlexLayout)
		{
			this.DoDrawingFlexLayout((drawingControl as DrawingFlexLayout), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingFlexLayoutCell)
		{
			this.DoDrawingFlexLayoutCell((drawingControl as DrawingFlexLayoutCell), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingEditControl)
		{
			this.DoDrawingEditControl((drawingControl as DrawingEditControl), parentControl, canvas, config);
		}
		else if (drawingControl is DrawingGrid)
		{
			this.DoDrawingGrid((drawingControl as DrawingGrid), parentControl, canvas, config);
		}
	}

	/// <summary>
	/// Draws the title at twice the grid font size, centred on the parent's width. Then it draws a
	/// fixed caption and an outline around the panel, and finally the account, password and button
	/// list children. Those children are passed the panel's parent, not the panel itself, as their
	/// parent.
	/// </summary>
	private void DrawingLogInPanelControl(DrawingLogInPanel drawingLogInPanel, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{

		using (SKPaint skPaint = new SKPaint())
		{
			{
				skPaint.TextSize = 2 * config.GridFontSize;
				skPaint.Color = this.getSKColorByColor(config.LightTextColor);
				string text = drawingLogInPanel.Title;

				// Text width is floored to whole pixels, and centring uses integer halves.
				// Example: parent width 1200 and text width 301 give x = 600 - 150 = 450.
				int textSize = (int)System.Math.Floor(skPaint.MeasureText(text));

				int textX = parentControl.Width / 2 - textSize / 2;

				canvas.DrawText(text, textX, 100 + 2 * config.GridFontSize, skPaint);
			}

			{
				skPaint.TextSize = config.GridFontSize;
				skPaint.Color = this.getSKColorByColor(config.LightTextColor);
				string text = "登陆";

				int textSize = (int)System.Math.Floor(skPaint.MeasureText(text));

				int textX = parentControl.Width / 2 - textSize / 2;

				// The caption baseline sits 80 pixels above the panel's Y plus one font height.
				canvas.DrawText(text, textX, drawingLogInPanel.Y - 80 + config.GridFontSize, skPaint);
			}

			{

				// The outline extends 10 pixels left and right of the panel, 100 pixels above its
				// Y and 200 pixels below it, whatever the panel's own height is.
				var rect = new SKRect(drawingLogInPanel.X - 10, drawingLogInPanel.Y - 100, drawingLogInPanel.X + drawingLogInPanel.Width + 10, drawingLogInPanel.Y + 200);

				skPaint.Style = SKPaintStyle.Stroke;
				skPaint.StrokeWidth = 2;
				skPaint.Color = this.getSKColorByColor(config.GridBorderColor);

				canvas.DrawRect(rect, skPaint);
			}
		}

		this.DrawSingleControl(canvas, drawingLogInPanel.drawingAccount, parentControl, config);
		this.DrawSingleControl(canvas, drawingLogInPanel.drawingPassword, parentControl, config);
		this.DrawSingleControl(canvas, drawingLogInPanel.drawingBtnList, parentControl, config);
	}

	/// <summary>
	/// Draws a breadcrumb-style text at the left, a fixed literal label near the right end and a
	/// border around the bar, then any child controls with the bar as their parent.
	/// </summary>
	private void DrawingTopBarControl(DrawingTopBar drawingTopBar, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		using (SKPaint skPaint = new SKPaint())
		{
			{
				skPaint.TextSize = config.GridFontSize;
				skPaint.Color = this.getSKColorByColor(config.ButtonTextColor);

				canvas.DrawText("首页 > " + drawingTopBar.CurMenuTitle, drawingTopBar.X + 15, drawingTopBar.Y + 15 + config.GridFontSize, skPaint);
			}

			{
				// This measurement uses the paint's current TextSize, which is the grid font size
				// set in the block above.
				var skTrFeildDocument = "超级管理员";

				var skTrFeildDocumentSize = (int)System.Math.Floor(skPaint.MeasureText(skTrFeildDocument));

				var btnWidth = 22;
				var skTrFeildDocumentSpaceWidth = 3;

				// Right-aligns the label, leaving room for two 22-pixel buttons and a 3-pixel gap;
				// the text is then drawn 30 pixels further right. Example: X 200, Width 1000, text
				// width 60 give 200 + 1000 - 44 - 60 - 3 = 1093, drawn at 1123.
				var skTrFeildDocumentX = drawingTopBar.X + drawingTopBar.Width - (2 * btnWidth) - skTrFeildDocumentSize - skTrFeildDocumentSpaceWidth;

				skPaint.Color = this.getSKColorByColor(config.LightTextColor);

				canvas.DrawText(skTrFeildDocument, skTrFeildDocumentX + 30, drawingTopBar.Y + 15 + config.GridFontSize, skPaint);
			}

			{
				// Starts at X + 1 so the 2-pixel stroke's left edge is not drawn exactly on the
				// bar's X.
				var sKRect = new SKRect(drawingTopBar.X + 1, drawingTopBar.Y, drawingTopBar.X + drawingTopBar.Width, drawingTopBar.Y + drawingTopBar.Height);

				skPaint.Style = SKPaintStyle.Stroke;
				skPaint.StrokeWidth = 2;
				skPaint.Color = this.getSKColorByColor(config.GridBorderColor);
				canvas.DrawRect(sKRect, skPaint);
			}
		}

		this.DrawingChildControls(drawingTopBar.Controls, drawingTopBar, canvas, config);
	}

	/// <summary>
	/// Fills the whole menu with a fixed colour, paints a 60-pixel header band with a bold title,
	/// and lists the menu tree beneath it. It then draws child controls.
	/// </summary>
	private void DrawingLeftMenuControl(DrawingLeftMenu drawingLeftMenu, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)

	{
		using (var skPaint = new SKPaint())
		{
			{
				SKRect sKRect = new SKRect(drawingLeftMenu.X, drawingLeftMenu.Y, drawingLeftMenu.X + drawingLeftMenu.Width, drawingLeftMenu.Y + drawingLeftMenu.Height);
				skPaint.Style = SKPaintStyle.Fill;
				skPaint.Color = new SKColor(48, 65, 86);
				canvas.DrawRect(sKRect, skPaint);
			}

			{
				SKRect sKRect = new SKRect(drawingLeftMenu.X, drawingLeftMenu.Y, drawingLeftMenu.X + drawingLeftMenu.Width, drawingLeftMenu.Y + 60);
				skPaint.Style = SKPaintStyle.Fill;
				skPaint.Color = this.getSKColorByColor(config.LeftTopBackgroundColor);
				canvas.DrawRect(sKRect, skPaint);

				using (SKPaint skPaint1 = new SKPaint())
				{
					string rootText = drawingLeftMenu.Title;
					skPaint1.TextSize = config.GridFontSize;
					skPaint1.Color = this.getSKColorByColor(config.LeftTopFontColor);

					skPaint1.IsAntialias = true;
					var typeface = SKTypeface.FromFamilyName(
						getDefaultFontName(),
						weight: (int)SKFontStyleWeight.Bold,  // 设置文本加粗
						width: (int)SKFontStyleWidth.Normal,
						slant: SKFontStyleSlant.Upright
					);

					skPaint1.Typeface = typeface;

					// A null or empty Title falls back to a fixed literal, so the header always
					// shows some text.
					if (string.IsNullOrEmpty(rootText))
					{
						rootText = "管理后台";
					}

					var textSize = (int)System.Math.Floor(skPaint1.MeasureText(rootText));

					// Centres within the menu width only; the menu's X is not added to this
					// position.
					var textViewX = (drawingLeftMenu.Width - textSize) / 2;

					canvas.DrawText(rootText, textViewX, drawingLeftMenu.Y + 15 + config.GridFontSize, skPaint1);
				}


				// Menus holds a top-level list under the child key; each entry may hold its own
				// child list, and only these two levels are drawn.
				ZmHashList menus = drawingLeftMenu.Menus.GetHashListValue(ResultKey.child);

				// Running baseline offset that starts below the 60-pixel header. It is an absolute
				// canvas Y, not offset by the menu's Y.
				int height = 60;

				using (SKPaint skPaint1 = new SKPaint())
				{
					skPaint1.Color = new SKColor(191, 203, 217);
					// Each top-level label takes 30 pixels and each child another 30, indented 15
					// more. Example: one group with two children gives baselines at 75, 105 and
					// 135 plus the font size.
					foreach (ZmHash menu in menus)
					{
						string label = menu.GetStringValue(ResultKey.label);


						canvas.DrawText(label, drawingLeftMenu.X + 25, height + 15 + config.GridFontSize, skPaint1);
						height += 30;

						ZmHashList childs = menu.GetHashListValue(ResultKey.child);
						foreach (ZmHash child in childs)
						{

							string childlabel = child.GetStringValue(ResultKey.label);
							// The child whose label equals CurMenuTitle is drawn in the header
							// font colour, and the default colour is restored right after, so only
							// that one entry is highlighted.
							if (childlabel == drawingLeftMenu.CurMenuTitle)
							{
								skPaint1.Color = this.getSKColorByColor(config.LeftTopFontColor);
							}

							canvas.DrawText(childlabel, drawingLeftMenu.X + 25 + 15, height + 15 + config.GridFontSize, skPaint1);

							if (childlabel == drawingLeftMenu.CurMenuTitle)
							{
								skPaint1.Color = new SKColor(191, 203, 217);
							}

							height += 30;
						}
					}
				}

			}
		}

		this.DrawingChildControls(drawingLeftMenu.Controls, drawingLeftMenu, canvas, config);

	}

	/// <summary>
	/// Fills the page area with opaque white before drawing children, so children are painted over
	/// a white background.
	/// </summary>
	private void DrawingFullPageControl(DrawingFullPage drawingPage, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		using (SKPaint skPaint = new SKPaint())
		{
			SKRect sKRect = new SKRect(drawingPage.X, drawingPage.Y, drawingPage.X + drawingPage.Width, drawingPage.Y + drawingPage.Height);
			skPaint.Style = SKPaintStyle.Fill;
			skPaint.Color = new SKColor(255, 255, 255);
			canvas.DrawRect(sKRect, skPaint);
		}

		this.DrawingChildControls(drawingPage.Controls, drawingPage, canvas, config);
	}

	/// <summary>
	/// Draws a fixed 300x50 search box at the control's position: placeholder text inside it and a
	/// rounded border of radius 10. The control's own width and height are not used.
	/// </summary>
	private void DoDrawingSearchHeadBar(DrawingSearchHeadBar drawingSearchHeadBar, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		using (SKPaint skPaint = new SKPaint())
		{
			{
				skPaint.Color = new SKColor(33, 33, 33);
				skPaint.TextSize = config.GridFontSize;

				SKRect sKRect = new SKRect(drawingSearchHeadBar.X, drawingSearchHeadBar.Y, drawingSearchHeadBar.X + 300, drawingSearchHeadBar.Y + 50);

				skPaint.Color = this.getSKColorByColor(config.LightTextColor);
				// The text baseline is 10 pixels below the box top plus one font height.
				canvas.DrawText("请输入搜索内容", sKRect.Left + 10, sKRect.Top + 10 + config.GridFontSize, skPaint);


				skPaint.Style = SKPaintStyle.Stroke;
				skPaint.StrokeWidth = 1;
				skPaint.Color = this.getSKColorByColor(config.GridBorderColor);

				canvas.DrawRoundRect(sKRect, 10, 10, skPaint);
			}

		}

	}

	/// <summary>
	/// Draws five pager buttons in a row starting 600 pixels right of the control's X. Each button
	/// is a square whose side is the control height minus 10, with a 10-pixel gap.
	/// </summary>
	private void DoDrawingPageControl(DrawingPageControl drawingPageControl, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		using (SKPaint skPaint = new SKPaint())
		{
			int top = drawingPageControl.Y + 5;
			int bottom = drawingPageControl.Y + drawingPageControl.Height - 5;

			int smallBtnHeight = drawingPageControl.Height - 10;
			int smallBtnWidth = 10;

			int startX = drawingPageControl.X + 600;

			for (int i = 0; i < 5; i++)
			{
				// Example: Height 40 gives side 30 and step 40, so buttons start at X + 600, 640,
				// 680, 720 and 760.
				int left = startX + i * (smallBtnHeight + smallBtnWidth);
				SKRect sKRect = new SKRect(left, top, left + smallBtnHeight, bottom);

				skPaint.Style = SKPaintStyle.Fill;
				skPaint.Color = this.getSKColorByColor(config.ButtonBackgroundColor);
				canvas.DrawRoundRect(sKRect, 10, 10, skPaint);

				{
					skPaint.TextSize = config.GridFontSize;
					skPaint.Color = this.getSKColorByColor(config.ButtonTextColor);


					int textX = 15;
					string text = "1";
					// Buttons 0 and 4 show double arrows at a 5-pixel text offset, and buttons 1
					// and 3 show single arrows. These four use LightTextColor; only the middle
					// button keeps "1" in ButtonTextColor.
					if (i == 0)
					{
						text = "<<";
						textX = 5;
						skPaint.Color = this.getSKColorByColor(config.LightTextColor);
					}
					else if (i == 1)
					{
						text = "<";
						skPaint.Color = this.getSKColorByColor(config.LightTextColor);
					}
					else if (i == 3)
					{
						text = ">";
						skPaint.Color = this.getSKColorByColor(config.LightTextColor);
					}
					else if (i == 4)
					{
						text = ">>";
						textX = 5;
						skPaint.Color = this.getSKColorByColor(config.LightTextColor);
					}

					canvas.DrawText(text, left + textX, top + 5 + config.GridFontSize, skPaint);

				}


			}
		}
	}

	/// <summary>
	/// Draws nothing of its own; it only passes its children through with itself as their parent.
	/// </summary>
	private void DoDrawingFlexLayout(DrawingFlexLayout drawingFlexLayout, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		this.DrawingChildControls(drawingFlexLayout.Controls, drawingFlexLayout, canvas, config);
	}
	/// <summary>
	/// Draws a form row: the label at X + 10, the value at X + 250, and a rounded input box from X
	/// + 240 to 40 pixels short of the right edge, inset 5 pixels top and bottom.
	/// </summary>
	private void DoDrawingFlexLayoutCell(DrawingFlexLayoutCell cell, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)

	{
		using (SKPaint skPaint = new SKPaint())
		{
			skPaint.TextSize = config.GridFontSize;
			int PaddingTop = config.GridFontSize;
			skPaint.Color = this.getSKColorByColor(config.LabelTextColor);
			canvas.DrawText(cell.label, cell.X + 10, cell.Y + 10 + PaddingTop, skPaint);

			//data
			skPaint.Color = this.getSKColorByColor(config.LightTextColor);
			// A null Value is drawn as an empty string.
			canvas.DrawText(cell.Value == null ? "" : cell.Value, cell.X + 10 + 240, cell.Y + 10 + PaddingTop, skPaint);

			SKRect sKRect = new SKRect(cell.X + 240, cell.Y + 5, cell.X + cell.Width - 40, cell.Y + cell.Height - 5);
			skPaint.Style = SKPaintStyle.Stroke;
			skPaint.StrokeWidth = 1;
			skPaint.Color = this.getSKColorByColor(config.GridBorderColor);

			canvas.DrawRoundRect(sKRect, 10, 10, skPaint);

			// Only these designer tags get a filled button at the right end of the input box; any
			// other tag draws just the label, the value and the box.
			if (cell.Tag == "ctrimageDesigner" || cell.Tag == "ctrfileDesigner" || cell.Tag == "ctrvideoDesigner" || cell.Tag == "picklistDesigner" || cell.Tag == "ctrdatetimeDesigner" || cell.Tag == "ctrdateDesigner")

			{
				// The button is as wide as the box is high plus 10 and shares the box's right
				// edge. Example: box height 30 gives a 40-pixel-wide button.
				SKRect sKRect2 = new SKRect(sKRect.Right - sKRect.Height - 10, sKRect.Top, sKRect.Right, sKRect.Bottom);

				skPaint.Style = SKPaintStyle.Fill;
				skPaint.Color = this.getSKColorByColor(config.GridBorderColor);

				canvas.DrawRoundRect(sKRect2, 10, 10, skPaint);
				skPaint.Color = this.getSKColorByColor(config.LightTextColor);


				if (cell.Tag == "picklistDesigner")
				{
					// This changes the shared paint's text size to 14 only for the picklist
					// marker; the paint is not reused afterwards.
					skPaint.TextSize = 14;
					canvas.DrawText("v", sKRect2.Left + 20, sKRect2.Top + 5 + PaddingTop, skPaint);
				}
				else if (cell.Tag == "ctrimageDesigner" || cell.Tag == "ctrfileDesigner" || cell.Tag == "ctrvideoDesigner")
				{
					canvas.DrawText("上传", sKRect2.Left + 8, sKRect2.Top + 5 + PaddingTop, skPaint);
				}
				else
				{
					canvas.DrawText("...", sKRect2.Left + 15, sKRect2.Top + 2 + PaddingTop, skPaint);
				}


			}



		}
	}
	private void DoDrawingEditControl(DrawingEditControl drawingEditControl, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
	}

	/// <summary>
	/// Draws a table. First comes a header band one GridRowHeight tall with the column titles. Then
	/// one row per DataList entry, with a separator line under each row, and finally an outline
	/// around the whole grid area.
	/// </summary>
	private void DoDrawingGrid(DrawingGrid drawingGrid, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{

		int y = drawingGrid.Y;
		int x = drawingGrid.X;
		int width = drawingGrid.Width;
		int height = drawingGrid.Height;

		using (SKPaint skPaint = new SKPaint())
		{
			using (SKPaint skPaintLine = new SKPaint())
			{
				skPaintLine.Color = this.getSKColorByColor(config.GridBorderColor);
				skPaintLine.StrokeWidth = 1;
				skPaintLine.Style = SKPaintStyle.Stroke;

				skPaint.Color = this.getSKColorByColor(config.GridHeadBackgroundColor);
				SKRect sKRect = new SKRect(drawingGrid.X, drawingGrid.Y, drawingGrid.X + drawingGrid.Width, drawingGrid.Y + config.GridRowHeight);
				skPaint.Style = SKPaintStyle.Fill;

				canvas.DrawRect(sKRect, skPaint);

				skPaint.TextSize = config.GridFontSize;
				skPaint.Color = this.getSKColorByColor(config.GridTextColor);

				int PaddingTop = config.GridFontSize;


				// Only the first RenderColumnCount columns are drawn, so Columns must hold at
				// least that many entries.
				for (int i = 0; i < drawingGrid.RenderColumnCount; i++)
				{

					DrawingGridColumn column = drawingGrid.Columns[i];

					canvas.DrawText(column.Text, column.X + 10, drawingGrid.Y + 10 + PaddingTop, skPaint);
				}

				// The operate column is drawn outside the RenderColumnCount loop and appears only
				// when it is set.
				if (drawingGrid.OperateColumn != null)
				{
					canvas.DrawText(drawingGrid.OperateColumn.Text, drawingGrid.OperateColumn.X + 10, drawingGrid.Y + 10 + PaddingTop, skPaint);
				}


				if (drawingGrid.DataList != null && drawingGrid.DataList.Count > 0)
				{
					// Rows are numbered from 1 because row 0 is the header. Example: Y 100 and
					// GridRowHeight 40 put the first data row at 140 and its separator at 180.
					int index = 1;
					foreach (ZmHash zmHash in drawingGrid.DataList)
					{
						int rowY = drawingGrid.Y + config.GridRowHeight * index;
						skPaint.Color = this.getSKColorByColor(config.GridTextColor);
						for (int i = 0; i < drawingGrid.RenderColumnCount; i++)
						{
							DrawingGridColumn column = drawingGrid.Columns[i];

							string val = zmHash.GetStringValue(column.Field);
							// Null or empty cell values are skipped, leaving the cell blank.
							if (!string.IsNullOrEmpty(val))
							{
								canvas.DrawText(val, column.X + 10, rowY + 10 + PaddingTop, skPaint);
							}
						}

						if (drawingGrid.OperateColumn != null)
						{
							// The operate column and its button list are moved to the current row
							// before drawing. They keep the last row's Y after the loop, so these
							// shared objects change with every draw.
							drawingGrid.OperateColumn.Y = rowY;

							if (drawingGrid.OperateColumn.Controls.Count > 0)
							{
								// Only the first child of the operate column is drawn, and only
								// when it is a DrawingBtnList.
								DrawingBtnList drawingBtnList = drawingGrid.OperateColumn.Controls[0] as DrawingBtnList;
								if (drawingBtnList != null)
								{
									drawingBtnList.Y = rowY;
									this.DrawingBtnListControl(drawingBtnList, drawingGrid.OperateColumn, canvas, config);
								}
							}
						}

						canvas.DrawLine(
				new SKPoint(drawingGrid.X, rowY + config.GridRowHeight),
				new SKPoint(drawingGrid.X + drawingGrid.Width, rowY + config.GridRowHeight),
				skPaintLine);

						index++;
					}
				}

				// The outline is drawn last with the stroke paint, so it sits on top of the header
				// fill and the row lines.
				SKRect sKRectTable = new SKRect(x, y, x + width, y + height);

				canvas.DrawRect(sKRectTable, skPaintLine);
			}

		}

	}

	/// <summary>
	/// Parses an RRGGBB hex string, with surrounding spaces and '#' removed, into an opaque colour.
	/// Any characters after the first six are ignored. Example: "#1A2B3C" gives (26, 43, 60). Fewer
	/// than six characters make Substring throw, and non-hex digits make byte.Parse throw.
	/// </summary>
	private SKColor getSKColorByColor(string color)
	{
		string colorString = color.Trim().Trim('#');

		byte r = byte.Parse(colorString.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
		byte g = byte.Parse(colorString.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
		byte b = byte.Parse(colorString.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);


		return new SKColor(r, g, b);

	}
	/// <summary>
	/// The parent is read as a DrawingBtnList. For in-grid lists, the list's Y replaces the
	/// button's own Y, so the same buttons can be redrawn on each grid row that DoDrawingGrid
	/// positions.
	/// </summary>
	private void DrawingBtnControl(DrawingBtn drawingBtn, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		using (var skPaint = new SKPaint())
		{

			DrawingBtnList drawingBtnList = parentControl as DrawingBtnList;
			bool inGrid = drawingBtnList.BtnType == DrawingBtnType.InGrid;

			int y = drawingBtn.Y;

			if (inGrid)
			{
				y = drawingBtnList.Y;
			}

			// The button face is inset 5 pixels at top and bottom and has corners of radius 10.
			SKRect sKRect = new SKRect(drawingBtn.X, y + 5, drawingBtn.X + drawingBtn.Width, y + drawingBtn.Height - 5);
			skPaint.Style = SKPaintStyle.Fill;
			skPaint.Color = this.getSKColorByColor(config.ButtonBackgroundColor);

			canvas.DrawRoundRect(sKRect, 10, 10, skPaint);

			skPaint.TextSize = config.GridFontSize;
			skPaint.Color = this.getSKColorByColor(config.ButtonTextColor);

			int PaddingTop = config.GridFontSize;

			// Text starts 30 pixels in from the button's left edge, and its baseline is 10 pixels
			// plus one font height below the row top.
			canvas.DrawText(drawingBtn.Text, drawingBtn.X + 10 + 20, y + 10 + PaddingTop, skPaint);
		}
	}
	/// <summary>
	/// Draws only the children, passing the list as their parent; DrawingBtnControl depends on
	/// receiving this list as its parent.
	/// </summary>
	private void DrawingBtnListControl(DrawingBtnList drawingBtnList, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		this.DrawingChildControls(drawingBtnList.Controls, drawingBtnList, canvas, config);
	}

	/// <summary>
	/// A null or empty list draws nothing. Children are drawn in list order, so later controls
	/// paint over earlier ones where they overlap.
	/// </summary>
	private void DrawingChildControls(List<DrawingControlBase> controls, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{
		if (controls != null && controls.Count > 0)
		{
			foreach (var control in controls)
			{

				this.DrawSingleControl(canvas, control, parentControl, config);
			}
		}
	}
	/// <summary>
	/// Same as the full-page painter: a white fill over the page's bounds, then its children with
	/// the page as their parent.
	/// </summary>
	private void DrawingPageControl(DrawingPage drawingPage, DrawingControlBase parentControl, SKCanvas canvas, DrawingControlConfig config)
	{

		using (SKPaint skPaint = new SKPaint())
		{
			SKRect sKRect = new SKRect(drawingPage.X, drawingPage.Y, drawingPage.X + drawingPage.Width, drawingPage.Y + drawingPage.Height);
			skPaint.Style = SKPaintStyle.Fill;
			skPaint.Color = new SKColor(255, 255, 255);
			canvas.DrawRect(sKRect, skPaint);
		}

		this.DrawingChildControls(drawingPage.Controls, drawingPage, canvas, config);
	}

	/// <summary>
	/// Loads face index 0 from a font file at a fixed filesystem path; the file stream is closed
	/// when this method returns.
	/// </summary>
	public static SKTypeface GetTypeface()
	{
		//element-ui 字体
		string resourceName = @"F:\project\CPFProject\CPF_ElementUI\element_icons.ttf";

		SKTypeface skTypeface;
		using (FileStream fs = new FileStream(resourceName, FileMode.Open, FileAccess.Read))
		{
			skTypeface = SKTypeface.FromStream(fs,0);
		}
		return skTypeface;
	}

	/// <summary>
	/// Looks up a font in the assembly's embedded resources under a fixed prefix. It returns null
	/// when no resource with that name exists; otherwise it loads face index 0 from the resource
	/// stream.
	/// </summary>
	public static SKTypeface GetTypeface2()
	{
		string resourceName = "";

		System.IO.Stream p_Stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ClassLibrary1.Font." + resourceName);

		if (p_Stream == null)//如果不存在资源
		{
			return null;
		}

		return SKTypeface.FromStream(p_Stream, 0);//直接加载
	}
}
