/*
 * Builds a document description as a tree of ZmHash nodes inside ZmHashList lists, and lazily
 * resolves an IWord service from HttpContextStatic. Each Add method creates a node, tags its kind
 * under one shared key, appends it to the given parent list and returns it, so callers can keep
 * nesting. A table takes several calls: AddTable, then AddTableCols and AddTableRows for its
 * lists, AddCol for each column, and AddCell to place text in a row under a column made by AddCol.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.plugin;
using com.jalvanix.ixritec.plugin.word;





namespace com.jalvanix.ixritec.appcom.common.util {
	public class WordUtil {
		
		private static IWord wordInstance;

		public static IWord WordInstence {
			
			get {
				// If the lookup yields null or an object that is not an IWord, the field stays
				// null and the next access looks the service up again.
				if (wordInstance == null) {
					wordInstance = HttpContextStatic.GetService(typeof(IWord)) as IWord;
				}
				return wordInstance;
			}
		}

		public static ZmHash AddImage(ZmHashList parentList, string imagePath, int width, int height) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akeh());
			hash.Add(Core2.ResourceKeys.akei(), imagePath);
			hash.Add(Core2.ResourceKeys.akej(), width);
			hash.Add(Core2.ResourceKeys.akek(), height);
			parentList.Add(hash);

			return hash;
		}
		public static ZmHash AddCatalog(ZmHashList parentList, string text, int level) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akel());
			hash.Add(Core2.ResourceKeys.akem(), level);
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			// A fresh empty list goes under the children key, so entries can be added to it later
			// through the returned hash.
			ZmHashList children = new ZmHashList();
			hash.Add(Core2.ResourceKeys.aken(), children);

			parentList.Add(hash);

			return hash;
		}
		public static ZmHash AddCatalogAndChild(ZmHashList parentList, string text, int level, ZmHashList childList) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akel());
			hash.Add(Core2.ResourceKeys.akem(), level);
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			// Unlike AddCatalog, this attaches the caller's own list as the children instead of a
			// new empty one.
			hash.Add(Core2.ResourceKeys.aken(), childList);

			parentList.Add(hash);

			return hash;
		}


		public static ZmHash AddParagraph(ZmHashList parentList, string text) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akeo());
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			parentList.Add(hash);

			return hash;
		}

		public static ZmHash AddTitle(ZmHashList parentList, string text) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.ajwu());
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			parentList.Add(hash);

			return hash;
		}

		public static ZmHash AddSubTitle(ZmHashList parentList, string text) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akep());
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			parentList.Add(hash);

			return hash;
		}

		public static ZmHash AddTable(ZmHashList parentList) {
			
			ZmHash hash = new ZmHash();
			hash.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.akeq());

			parentList.Add(hash);
			return hash;
		}

		public static ZmHashList AddTableRows(ZmHash table) {
			

			ZmHashList list = new ZmHashList();
			table.Add(Core2.ResourceKeys.aker(), list);

			return list;
		}

		public static ZmHashList AddTableCols(ZmHash table) {
			

			ZmHashList list = new ZmHashList();

			table.Add(Core2.ResourceKeys.akes(), list);

			return list;
		}

		public static ZmHash AddCell(ZmHash row, ZmHash orderCol, string text) {
			
			ZmHash hash = new ZmHash();
			// The cell is keyed by the column's name, not by its display text: after AddCol(cols,
			// "qty", "Quantity"), AddCell(row, thatCol, "5") stores the cell under "qty" in the
			// row.
			row.Add(orderCol.GetStringValue(Core2.ResourceKeys.ajsv()), hash);
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			return hash;
		}

		public static ZmHash AddCol(ZmHashList cols, string name, string text) {
			
			ZmHash hash = new ZmHash();

			cols.Add(hash);
			hash.Add(Core2.ResourceKeys.ajsv(), name);
			hash.Add(Core2.ResourceKeys.ajtx(), text);

			return hash;
		}

		internal static void SetHeaderCell(ZmHash hash, string text, bool flag = false) {
			
			ZmHash cell = new ZmHash();
			// SetHeaderCell and SetFooterCell build the same two-entry cell, holding the text
			// under the title key plus the flag (false by default). They differ only in the key
			// under which the cell is stored on the node.
			hash.SetValue(Core2.ResourceKeys.aket(), cell);

			cell.Add(Core2.ResourceKeys.ajwu(), text);
			cell.Add(Core2.ResourceKeys.akeu(), flag);
		}

		internal static void SetFooterCell(ZmHash hash, string text, bool flag = false) {
			
			ZmHash cell = new ZmHash();
			hash.SetValue(Core2.ResourceKeys.akev(), cell);

			cell.Add(Core2.ResourceKeys.ajwu(), text);
			cell.Add(Core2.ResourceKeys.akeu(), flag);
		}

		internal static void SetDefaultFlags(ZmHash hash) {
			
			hash.SetValue(Core2.ResourceKeys.akew(), true);
			hash.SetValue(Core2.ResourceKeys.akex(), true);
		}
	}
}
