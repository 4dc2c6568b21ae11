/*
 * Backs a dialog that builds a two-level function tree: root nodes are group names, and child
 * nodes carry a MenuFunData in their Tag. The tree can be filled from a saved JSON history file,
 * an Excel sheet, an AI request or manual edits. After each edit, move or delete, the whole tree
 * is written to a JSON file named after Name under fastCreatePath. saveWin then sends the selected
 * children to the AI one by one and stores their results, and genProjectCore turns the finished
 * children into an InitDataContent that becomes the window's DialogResult. Load must run before
 * CreateTypeSelectedChanged or SetModify, because both read the CreateTypeList/HisFileList pair
 * that Load builds.
 */
using System;
using System.Collections.Generic;
using CPF;
using CPF.Controls;
using QuanoTec.AppTools;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.FormLib.Tests
{
    /// <summary>
    /// Members declared with GetValue/SetValue store their values in the CpfObject property store.
    /// IsNodeEdit, aiMessages and SelectTreeViewItem are plain auto-properties that do not go
    /// through SetValue.
    /// </summary>
    public class FastCreateFunModel : CpfObject
    {
        /// <summary>
        /// 新建时为Create，修改页为Modify
        /// </summary>
        internal FormStatus Formstatus = FormStatus.Create;//0为新建时，1为修改页

        internal string thisText { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// 软件名称
        /// </summary>
        internal string Name { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// 第二个界面中显示的功能树
        /// </summary>
        internal List<TreeViewItem> allFunctionList { get => GetValue<List<TreeViewItem>>(); set => SetValue(value); }

        /// <summary>
        /// Entry 0 is always the fixed "new" entry, and the history entries follow it. So
        /// CreateTypeList[i] for i ≥ 1 names the file at HisFileList[i - 1].
        /// </summary>
        internal List<string> CreateTypeList { get => GetValue<List<string>>(); set => SetValue(value); }
        /// <summary>
        /// Json文件的绝对路径
        /// </summary>
        internal List<string> HisFileList { get => GetValue<List<string>>(); set => SetValue(value); }


        /// <summary>
        /// 0 means start a new project. A value k &gt; 0 loads HisFileList[k - 1]; see
        /// CreateTypeSelectedChanged.
        /// </summary>
        internal int CreateTypeSelectedIndex { get => GetValue<int>(); set => SetValue(value); }

        /// <summary>
        /// Written only by RefreshFetchStatus. 0 means no child is finished or there are no
        /// children, 1 means every child is finished, and 9 means some children are finished. The
        /// computed visibilities and button text below are all derived from it: the generate button
        /// shows for 1 or 9, the save button hides at 1, and the save text switches from "下一步" to
        /// "继续获取" once the value is above 0.
        /// </summary>
        internal int FetchStatus { get => GetValue<int>(); set => SetValue(value); }

        /// <summary>
        /// 第一个界面“生成项目”按钮的显示真假
        /// </summary>
        [Computed("FetchStatus")]
        internal Visibility genProjectVisibility => FetchStatus > 0 ? Visibility.Visible : Visibility.Hidden;

        /// <summary>
        /// 第二个界面“ok”按钮的显示真假
        /// </summary>
        [Computed("FetchStatus")]
        internal Visibility saveWinVisibility => FetchStatus == 1 ? Visibility.Hidden : Visibility.Visible;


        /// <summary>
        /// 第二个界面“ok”按钮的显示的文字
        /// </summary>
        [Computed("FetchStatus")]
        internal string saveWinContent => FetchStatus <= 0 ? "下一步" : "继续获取";

        /// <summary>
        /// 是否正在编辑节点
        /// </summary>
        public bool IsNodeEdit { get;set; }

        /// <summary>
        /// AI历史消息
        /// </summary>
        internal ZmHashList aiMessages { get; set; }

        /// <summary>
        /// 当前是否选中树节点
        /// </summary>
        internal bool IsSelectItem { get=>GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// 当前是否选中功能树子节点
        /// </summary>
        internal bool IsSelectFunItem { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// 当前是否选中的可以向上或点移动的节点
        /// </summary>
        internal bool IsSelectCanMoveUp { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// 当前是否选中的可以向下移动的节点
        /// </summary>
        internal bool IsSelectCanMoveDown { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// 当前是否选中的树中的节点
        /// </summary>
        internal TreeViewItem SelectTreeViewItem { get; set; }


        /// <summary>
        /// 是否显示没选中的状态
        /// </summary>
        [Computed("IsSelectItem")]
        internal Visibility IsSelectItemVisibility => IsSelectItem ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// 是否显示选中根节点的状态
        /// </summary>
        [Computed("IsSelectItem", "IsSelectFunItem")]
        internal Visibility IsSelectParentItemVisibility => !IsSelectItem || IsSelectFunItem ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// 是否显示选中了可以上移的子节点的状态
        /// </summary>
        [Computed("IsSelectItem", "IsSelectCanMoveUp")]
        internal Visibility IsSelectItemMoveUpVisibility => !IsSelectItem || !IsSelectCanMoveUp ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// 是否显示选中了可以下移的子节点的状态
        /// </summary>
        [Computed("IsSelectItem", "IsSelectCanMoveDown")]
        internal Visibility IsSelectItemMoveDownVisibility => !IsSelectItem || !IsSelectCanMoveDown ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// Label for the current selection, prefixed to mark a child or a root node.
        /// clearTreeViewSelection resets it to empty.
        /// </summary>
        internal string SelectItemText { get => GetValue<string>(); set => SetValue(value); }


        /// <summary>
        /// 树被选择时候的处理
        /// 计算当前物理的移动按钮是否可以点击到移动
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="e"></param>
        internal void treeViewSelectionChanged(TreeView treeView, System.EventArgs e)
        {
            // A node counts as a child exactly when its Tag is a MenuFunData. Root nodes built in
            // this class never get a Tag, so they fall into the else branch.
            var treeViewItem = treeView.SelectedItem;

            // A null selection resets every selection flag, which hides all node-specific buttons.
            if (treeViewItem != null)
            {
                IsSelectItem = true;
                SelectTreeViewItem = treeViewItem;
                // 判断当前树节点是根节点还是子节点
                if (treeViewItem.Tag is MenuFunData)
                {
                    SelectItemText = "当前子节点:" + ((MenuFunData)(treeViewItem.Tag)).FunName;
                    IsSelectFunItem = true;

                    // Move limits for a child are measured inside its own parent's Items, so a
                    // child can never move to a different root this way.
                    var parentTreeViewItem = treeViewItem.ParentItem;

                    RefreshSelectMoveUpDown(parentTreeViewItem.Items, treeViewItem);
                }
                else
                {
                    SelectItemText = "当前根节点:" + treeViewItem.Header;
                    IsSelectFunItem = false;

                    // Root nodes are positioned against the top-level allFunctionList.
                    RefreshSelectMoveUpDown(allFunctionList, treeViewItem);
                }

            }
            else
            {
                clearTreeViewSelection();
            }
        }


        /// <summary>
        /// Matches by reference and clears the up flag when the node sits at position 0, and the
        /// down flag when it sits at Count - 1. For example, in [a, b, c] with c selected, up stays
        /// true and down becomes false. A single-item list clears both. A node not found in the
        /// list leaves both flags true.
        /// </summary>
        private void RefreshSelectMoveUpDown(System.Collections.IList items, TreeViewItem treeViewItem)
        {
            IsSelectCanMoveUp = true;
            IsSelectCanMoveDown = true;

            int allCount = 0;
            foreach (var item in items)
            {
                var tempTwItem = (TreeViewItem)item;
                if (tempTwItem == treeViewItem)
                {
                    if (allCount == 0)
                    {
                        IsSelectCanMoveUp = false;
                    }
                    if (allCount == items.Count - 1)
                    {
                        IsSelectCanMoveDown = false;
                    }
                }
                allCount++;
            }
        }

        /// <summary>
        /// Resets every selection-derived value at once. The move and delete commands call it after
        /// replacing the tree, because the old selection no longer matches the rebuilt list.
        /// </summary>
        private void clearTreeViewSelection()
        {
            IsSelectItem = false;
            IsSelectFunItem = false;
            IsSelectCanMoveUp = false;
            IsSelectCanMoveDown = false;
            SelectTreeViewItem = null;
            SelectItemText = "";
        }

        /// <summary>
        /// 界面显示时候的处理
        /// </summary>
        internal void Load()
        {
            // Starts with an empty tree and a default software name before the history list is
            // scanned.
            allFunctionList = new List<TreeViewItem>();
            Name = "基于大数据的会员营销软件";

            var createTypeList = new List<string>();
            var hisFileList = new List<string>();

            // The fixed first entry is what shifts every history entry to index 1 and up.
            createTypeList.Add("新建--软件名称:");
            // If the folder does not exist, the combo list holds only the "new" entry and
            // HisFileList stays empty.
            if (System.IO.Directory.Exists(QuanoTec.Sys.Global.AppEnvironment.fastCreatePath))
            {
                //文件夹下面文件信息
                var dirInfo = new System.IO.DirectoryInfo(QuanoTec.Sys.Global.AppEnvironment.fastCreatePath);

                //匹配文件夹下的所有json文件信息
                foreach (System.IO.FileInfo file in dirInfo.GetFiles("*.json")) //这个只匹配文件
                {
                    // The shown name is the text before the first dot of the file name, so
                    // "a.b.json" appears as "历史--a". The full path goes into HisFileList at the
                    // matching shifted position.
                    createTypeList.Add("历史--" + file.Name.Split('.')[0]);
                    hisFileList.Add(file.FullName);
                }
            }

            // Both lists are assigned together so that the offset-by-one pairing between them
            // holds.
            CreateTypeList = createTypeList;
            HisFileList = hisFileList;
        }

        /// <summary>
        /// “新建”或者“历史”按钮选择时候的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void CreateTypeSelectedChanged(object sender, System.EventArgs e)
        {
            // If HisFileList is empty, this returns even for index 0, so picking "new" changes
            // nothing when there are no history files. The upper bound allows an index equal to
            // Count because of the offset: with 3 files, indices 0 to 3 pass.
            if (CreateTypeList == null || CreateTypeList.Count == 0
                || HisFileList == null || HisFileList.Count == 0
                || CreateTypeSelectedIndex < 0 || CreateTypeSelectedIndex > HisFileList.Count)
                return;

            if (CreateTypeSelectedIndex > 0)
            {
                // For example, index 2 reads HisFileList[1], the second history file.
                var filename = HisFileList[CreateTypeSelectedIndex - 1];
                LoadDataJson(filename);
            }
            else
            {
                // A new project clears the tree and the name, and starts a fresh AI history that
                // later saves will write.
                allFunctionList = new List<TreeViewItem>();
                Name = "";

                aiMessages = new ZmHashList();
            }
        }


        #region 导出导入
        /// <summary>
        /// 查找对话框
        /// </summary>
        private async void findImportFile(Window win)
        {
            // The dialog is limited to .xlsx files. Only the first chosen path is imported, and a
            // cancelled dialog (null or empty result) does nothing.
            var fileDlg = new OpenFileDialog();
            var filter1 = new FileDialogFilter();
            filter1.Name = "Excel文件";
            filter1.Extensions = "xlsx";
            fileDlg.Filters.Add(filter1);
            var folder = await fileDlg.ShowAsync(win);
            if (folder != null && folder.Length > 0)
            {
                await importfromexcel(folder[0]);
            }
        }

        /// <summary>
        /// 导入Excel文件
        /// </summary>
        /// <param name="filepath">文件绝对路径</param>
        private async System.Threading.Tasks.Task importfromexcel(string filepath)
        {
            // A failed read shows the returned message content and leaves the current tree
            // untouched.
            var msg = com.jalvanix.ixritec.appcom.common.util.ExcelUtil.ImportFromExcelFile(filepath);
            if (msg.IsStatusError())
            {
                await MessageBox.Show("导入Excel文件失败" + msg.MsgContent);
                return;
            }
            // Only the first sheet is used. Its "name" value is a candidate project name, and its
            // "content" holds the rows.
            var sheetList = msg.GetHashListValue("sheetList");
            if (sheetList == null || sheetList.Count < 1)
            {

                await MessageBox.Show("导入Excel文件失败,没有可以导入的sheet");
                return;
            }
            var table = sheetList[0];

            var proName = table.GetStringValue("name");
            // Called per cell with the column title. "功能" fills ParentName, "子功能" fills FunName,
            // and "Notes" or "备注" fill Notes. Other columns are ignored, and returning true
            // accepts every cell. These captions are the same ones exporttoexcel writes, so an
            // exported file can be read back.
            var outPutList = Design.ExcelImportExportUtil.ReadSheetData<MenuFunData>(table.GetHashListValue("content"), (table, hash, title, key) =>
            {
                switch (title)
                {
                    case "功能":
                        table.ParentName = hash.GetStringValue(key);
                        break;
                    case "子功能":
                        table.FunName = hash.GetStringValue(key);
                        break;
                    case "Notes":
                    case "备注":
                        table.Notes = hash.GetStringValue(key);
                        break;
                }
                return true;
            });
            if (outPutList.Count < 1)
            {
                await MessageBox.Show("导入Excel文件失败,没有数据！");
                return;

            }

            // Groups rows by parent name. A parent name that appears again later, even after other
            // parents, adds to the same group.
            var funList = new Dictionary<string, List<TreeViewItem>>();

            // A blank function cell inherits the previous row's parent. For example, rows (A, x),
            // ("", y), (B, z) give A: [x, y] and B: [z]. If the first row's function cell is
            // blank, there is nothing to inherit, so the import stops with a message before the
            // tree changes.
            string lastFunName = "";
            foreach (var item in outPutList)
            {
                if (string.IsNullOrEmpty(item.ParentName) && string.IsNullOrEmpty(lastFunName))
                {
                    await MessageBox.Show("导入Excel文件失败,功能列要有值！");
                    return;
                }

                if (string.IsNullOrEmpty(item.ParentName))
                {
                    item.ParentName = lastFunName;
                }

                var treeViewItem = item.CreateTreeItem();
                if (funList.ContainsKey(item.ParentName))
                {
                    funList[item.ParentName].Add(treeViewItem);
                }
                else
                {
                    var tempList = new List<TreeViewItem>();
                    tempList.Add(treeViewItem);
                    funList.Add(item.ParentName, tempList);
                }
                lastFunName = item.ParentName;

            }
            // One new root per group, with the grouped children as its Items. This replaces the
            // whole existing tree.
            var tempallFun = new List<TreeViewItem>();
            foreach (var key in funList.Keys)
            {
                TreeViewItem temp = new TreeViewItem() { Header = key };
                temp.Items = funList[key];
                tempallFun.Add(temp);
            }
            allFunctionList = tempallFun;

            // The sheet name is taken only when no name is set yet and the IsChinese check passes
            // on it.
            if (string.IsNullOrEmpty(Name))
            {
                if (!string.IsNullOrEmpty(proName) && com.jalvanix.ixritec.appcom.common.util.ValidUtil.IsChinese(proName))
                {
                    Name = proName;
                }
            }
            // FetchStatus is recomputed from the imported children. The import itself does not
            // call SaveDataJson.
            RefreshFetchStatus();
            await MessageBox.Show("导入成功");
        }

        #endregion

        #region 树操作

        /// <summary>
        /// Moves the selection one place down within its own level, then rebuilds the bound list,
        /// writes the JSON file and drops the selection. The order matters because the rebuilt list
        /// holds new root objects when a child was moved.
        /// </summary>
        private void doMoveDown(FastCreateFun win)
        {
            if (SelectTreeViewItem != null)
            {
                if (IsSelectFunItem)
                {
                    doMoveUpDownCore(SelectTreeViewItem.ParentItem.Items, SelectTreeViewItem, true, IsSelectFunItem);
                }
                else
                {
                    doMoveUpDownCore(allFunctionList, SelectTreeViewItem, true, IsSelectFunItem);
                }

                // For a child move, isSub is true, so every root is recreated with copied child
                // lists. For a root move, only the outer list is copied.
                refreshallFunctionList(allFunctionList, IsSelectFunItem);
                SaveDataJson();

                clearTreeViewSelection();
            }
        }

        /// <summary>
        /// Finds the node's position by reference; if it is not found, nothing moves. At either end
        /// it shows a message and returns without changing the list. The MessageBox.Show call is
        /// not awaited here.
        /// </summary>
        private void doMoveUpDownCore(System.Collections.IList items, TreeViewItem selectTreeViewItem, bool isDown, bool isSelectFunItem)
        {
            int allCount = 0;
            int index = -1;
            foreach (var item in items)
            {
                var tempTwItem = (TreeViewItem)item;
                if (tempTwItem == selectTreeViewItem)
                {
                    index = allCount;
                }
                allCount++;
            }
            if (index >= 0)
            {
                if (isDown)
                {
                    var nextIndex = index + 1;
                    if (nextIndex >= items.Count)
                    {
                        MessageBox.Show("不能在向下移动了");
                        return;
                    }
                    // Down example: [a, b, c] with b at index 1 calls SwapListIndex(1, 2), which
                    // removes c and inserts it at 1, giving [a, c, b].
                    SwapListIndex(items, index, nextIndex);
                }
                else
                {
                    var nextIndex = index - 1;
                    if (nextIndex < 0)
                    {
                        MessageBox.Show("不能在向上移动了");
                        return;
                    }
                    // Up example: [a, b, c] with c at index 2 calls SwapListIndex(1, 2), which
                    // removes c and inserts it at 1, giving [a, c, b].
                    SwapListIndex(items, nextIndex, index);
                }
            }
        }

        /// <summary>
        /// Removes the item at nextIndex and reinserts it at curIndex. With adjacent indices where
        /// curIndex is nextIndex - 1, this swaps the two neighbours. Both callers pass the lower
        /// index first.
        /// </summary>
        private void SwapListIndex(System.Collections.IList items, int curIndex, int nextIndex)
        {
            var item = items[nextIndex];
            items.RemoveAt(nextIndex);
            items.Insert(curIndex, item);
        }



        /// <summary>
        /// Mirror of doMoveDown with isDown false: same refresh, save and clear sequence.
        /// </summary>
        private void doMoveUp(FastCreateFun win)
        {
            if (SelectTreeViewItem != null)
            {
                if (IsSelectFunItem)
                {
                    doMoveUpDownCore(SelectTreeViewItem.ParentItem.Items, SelectTreeViewItem, false, IsSelectFunItem);
                }
                else
                {

                    doMoveUpDownCore(allFunctionList, SelectTreeViewItem, false, IsSelectFunItem);
                }

                refreshallFunctionList(allFunctionList, IsSelectFunItem);
                SaveDataJson();

                clearTreeViewSelection();
            }
        }

        /// <summary>
        /// Deleting a root also discards all its children, because they live in its Items. The
        /// refresh uses isSub false, so only the outer list is copied before saving.
        /// </summary>
        private void doDeleteNode(FastCreateFun win)
        {
            if (SelectTreeViewItem != null)
            {
                if (IsSelectFunItem)
                {
                    SelectTreeViewItem.ParentItem.Items.Remove(SelectTreeViewItem);
                }
                else
                {
                    allFunctionList.Remove(SelectTreeViewItem);
                }

                refreshallFunctionList(allFunctionList);
                SaveDataJson();

                clearTreeViewSelection();
            }
        }

        /// <summary>
        /// Opens the edit dialog for the current selection, using the same core path as a
        /// double-click.
        /// </summary>
        private void doModifyNode(FastCreateFun win)
        {
            doModifyNodeCore(SelectTreeViewItem, IsSelectFunItem, false, win);
        }

        /// <summary>
        /// 直接双击节点
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="e"></param>
        internal void treeViewItemDoubleClick(TreeView treeView, TreeViewItemEventArgs e)
        {
            // A double-click while an edit dialog is pending is ignored. doModifyNodeCore resets
            // the flag once its synchronous dialog returns.
            if (IsNodeEdit)
                return;

            IsNodeEdit = true;

            // The Tag decides whether the dialog edits a child or a root. The hosting window is
            // taken from the tree's Root, cast to FastCreateFun.
            var treeViewItem = e.Item;
            if (treeViewItem != null)
            {
                // 判断当前树节点是根节点还是子节点
                if (treeViewItem.Tag is MenuFunData)
                {
                    doModifyNodeCore(treeViewItem, true, false, (FastCreateFun)treeView.Root);
                }
                else
                {
                    doModifyNodeCore(treeViewItem, false, false, (FastCreateFun)treeView.Root);
                }
            }
        }


        /// <summary>
        /// 对某个节点进行修改
        /// </summary>
        /// <param name="treeViewItem">要修改的树节点,如果为空，就是在treeView中添加子节点</param>
        /// <param name="isSelectFunItem">ture表示要修改的是树节点的子节点，false表示要修改的树节点的父节点</param>
        /// <param name="isCreate">是否是要添加</param>
        private void doModifyNodeCore(TreeViewItem treeViewItem, bool isSelectFunItem, bool isCreate, FastCreateFun win)
        {
            // Handles three modes. With isCreate and a null node, it adds a root. With isCreate
            // and a node, it adds a child under that node. Without isCreate, it edits the given
            // child or root. FunType 0 marks a root and FunType 1 a child in the dialog model.
            FastNodeModel model = new FastNodeModel();
            model.SetDefault();

            model.Formstatus = isCreate ? FormStatus.Create : FormStatus.Modify;

            if (isCreate)
            {
                if (treeViewItem == null)
                {
                    model.FunType = 0;
                    model.FunName = "";
                }
                else
                {
                    model.FunType = 1;
                    model.FunName = "";

                    model.DealStatus = 0;
                    model.Note = "";
                    model.FastNode = null;

                    // A new child's dialog is offered every root name, with the target root
                    // preselected.
                    SetParentNameListAndIndex(model, treeViewItem.Header.ToString());
                }
            }
            else
            {
                if (isSelectFunItem)
                {
                    model.FunType = 1;

                    // FastNode keeps a reference to the node's own MenuFunData, so writes through
                    // model.FastNode below change the tree's data directly.
                    var tempData = treeViewItem.Tag as MenuFunData;
                    model.FunName = tempData.FunName;
                    model.DealStatus = tempData.DealStatus;
                    model.Note = tempData.Notes;
                    model.FastNode = tempData;

                    SetParentNameListAndIndex(model, tempData.ParentName);
                }
                else
                {
                    model.FunType = 0;
                    model.FunName = treeViewItem.Header.ToString();
                }
            }

            // The dialog is shown synchronously. Any non-null result is treated as a confirmation
            // and read back as a FastNodeModel.
            model.Load();
            var result = new FormFastNodeEdit()
            {
                DataContext = model,
                CommandContext = model
            };

            var rs = result.ShowDialogSync(null);
            IsNodeEdit = false;

            if (rs != null)
            {
                var dialogRetModel = rs as FastNodeModel;

                // Whether a root or a child is handled is decided by the FunType the dialog
                // returns, not by the isSelectFunItem argument.
                var isSelectFunItemBool = dialogRetModel.FunType > 0;
                if (isCreate)
                {
                    if (!isSelectFunItemBool)
                    {
                        // 添加根节点
                        var newTreeViewItem = new TreeViewItem() { Header = dialogRetModel.FunName };
                        // A new root has no Tag and no children. Save and export loop over its
                        // empty Items and produce nothing for it.
                        allFunctionList.Add(newTreeViewItem);
                    }
                    else
                    {
                        // 添加子节点
                        var menuFunData = new MenuFunData()
                        {
                            DealStatus = 0,
                            NameChanged = true,
                            FunName = dialogRetModel.FunName,
                            Notes = dialogRetModel.Note,
                            ParentName = treeViewItem.Header.ToString()
                        };

                        // The new child starts with DealStatus 0 and NameChanged true, so saveWin
                        // will send it through the full-tree request rather than the history path.
                        var newTreeViewItem = menuFunData.CreateTreeItem();

                        treeViewItem.Items.Add(newTreeViewItem);
                    }
                }
                else
                {
                    if (!isSelectFunItemBool)
                    {
                        // 修改父功能名称
                        treeViewItem.Header = dialogRetModel.FunName;

                        // Renaming a root also rewrites ParentName on every child's data, keeping
                        // it equal to the header that SaveDataJson uses as the group key.
                        foreach (var funData in treeViewItem.Items)
                        {
                            var tempdata = (funData as TreeViewItem).Tag as MenuFunData;
                            tempdata.ParentName = dialogRetModel.FunName;
                        }
                    }
                    else
                    {
                        // 修改子节点的功能名字
                        model.FastNode.NameChanged = model.FastNode.NameChanged || model.FastNode.FunName != dialogRetModel.FunName;
                        // The NameChanged check just above compares against the old FunName, so it
                        // must run before this assignment. Once true, it stays true.
                        model.FastNode.FunName = dialogRetModel.FunName;
                        treeViewItem.Header = dialogRetModel.FunName;
                        model.FastNode.Notes = dialogRetModel.Note;

                        // If the dialog picked another root, the node moves between roots by
                        // index. Both indices point into allFunctionList, because
                        // SetParentNameListAndIndex built the name list from it in tree order.
                        // Example: with roots [A, B, C] and a child of A moved to C, the original
                        // index is 0 and the new one is 2. The node leaves A's Items and is
                        // appended at the end of C's.
                        var newParentName = SaveParentName(model);
                        if (newParentName != model.FastNode.ParentName)
                        {
                            // 移除树节点
                            var oldParItem = allFunctionList[dialogRetModel.ParentNameTypeOrgSelectIndex];
                            var newParItem = allFunctionList[dialogRetModel.ParentNameTypeSelectIndex];

                            oldParItem.Items.Remove(treeViewItem);
                            newParItem.Items.Add(treeViewItem);
                            model.FastNode.ParentName = newParentName;
                        }
                    }
                }

                // Every confirmed create or edit ends with a plain list copy and a JSON save.
                refreshallFunctionList(allFunctionList);
                SaveDataJson();
            }

        }

        /// <summary>
        /// Always assigns a new list object through the property setter instead of changing the
        /// existing one in place. With isSub true, each root is replaced by a new TreeViewItem that
        /// copies only Header and the child references.
        /// </summary>
        private void refreshallFunctionList(List<TreeViewItem> allFunctionList, bool isSub = false)
        {
            var tempList = new List<TreeViewItem>();

            if (isSub)
            {
                foreach (var item in allFunctionList)
                {
                    var tw = new TreeViewItem();
                    tw.Header = item.Header;
                    var tempsubList = new List<TreeViewItem>();
                    foreach (var sub in item.Items)
                    {
                        tempsubList.Add(sub as TreeViewItem);
                    }
                    tw.Items = tempsubList;

                    tempList.Add(tw);
                }
            }
            else
            {
                tempList.AddRange(allFunctionList);
            }
            this.allFunctionList = tempList;
        }

        /// <summary>
        /// Returns the root name at the index the dialog currently has selected.
        /// </summary>
        private string SaveParentName(FastNodeModel modifyFastNodeModel)
        {
            return modifyFastNodeModel.ParentNameTypeItemList[modifyFastNodeModel.ParentNameTypeSelectIndex];
        }

        /// <summary>
        /// Lists every root header in tree order and records where parentName occurs. With no match
        /// the index stays 0, and with duplicate headers the last match wins: [A, B, A] with "A"
        /// gives 2. Both the current and the original index get the same value, so doModifyNodeCore
        /// can detect a move by comparing names afterwards.
        /// </summary>
        private void SetParentNameListAndIndex(FastNodeModel modifyFastNodeModel, string parentName)
        {
            int allCount = 0;
            int index = 0;
            var parentNameTypeItemList = new List<string>();
            foreach (var item in allFunctionList)
            {
                var itemName = item.Header.ToString();

                parentNameTypeItemList.Add(itemName);
                if (itemName == parentName)
                {
                    index = allCount;
                }
                allCount++;
            }
            modifyFastNodeModel.ParentNameTypeItemList = parentNameTypeItemList;
            modifyFastNodeModel.ParentNameTypeSelectIndex = index;
            modifyFastNodeModel.ParentNameTypeOrgSelectIndex = index;
        }


        /// <summary>
        /// A null node selects the add-root mode of doModifyNodeCore.
        /// </summary>
        private void doCreateRootNode(FastCreateFun win)
        {
            doModifyNodeCore(null, false, true, win);
        }

        /// <summary>
        /// The selected node becomes the parent of the new child. The false argument is not read on
        /// the create path.
        /// </summary>
        private void doCreateSubNode(FastCreateFun win)
        {
            doModifyNodeCore(SelectTreeViewItem, false, true, win);
        }
        #endregion

        #region 数据保存读取及导出

        /// <summary>
        /// Requires a name. The file is Name followed by a 17-digit timestamp down to milliseconds
        /// and ".xlsx", placed under tempPath.
        /// </summary>
        private void exporttoexcel(FastCreateFun win)
        {
            if (string.IsNullOrEmpty(Name))
            {
                MessageBox.Show("软件名称不能为空");
                return;
            }
            var title = Name!;
            var fileName = title + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xlsx";
            var filePath = System.IO.Path.Combine(QuanoTec.Sys.Global.AppEnvironment.tempPath, fileName);
            //文档头
            var headerData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            // Maps the data keys to the column captions that importfromexcel recognises.
            headerData.Add("ParentName", "功能");
            headerData.Add("FunName", "子功能");
            headerData.Add("Notes", "备注");

            var bodyData = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();

            // One row per child, built from its MenuFunData. A root with no children produces no
            // row.
            foreach (var pitem in allFunctionList)
            {

                foreach (var item in pitem.Items)
                {
                    var item1 = ((TreeViewItem)item).Tag as MenuFunData;

                    var itemData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    item1.writeToexcelData(itemData);

                    bodyData.Add(itemData);
                }
            }

            // Bold header cells and a width of 200 for each of the three columns.
            var headStyleData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            var boldFont = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.AddCellFontWeight(boldFont, true);
            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.AddHeadCellStyle(headStyleData, boldFont);

            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.AddColWidthStyle(headStyleData, "ParentName", 200);
            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.AddColWidthStyle(headStyleData, "FunName", 200);
            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.AddColWidthStyle(headStyleData, "Notes", 200);

            // Creates the target folder if needed and removes a file of the same name before
            // writing.
            var info = new System.IO.FileInfo(filePath);
            if (!info.Directory.Exists)
            {
                info.Directory.Create();
            }
            if (info.Exists)
            {
                info.Delete();
            }
            com.jalvanix.ixritec.appcom.common.util.ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(
                    headerData,
                    bodyData,
                    title,
                    headStyleData,
                     filePath);

            // Hands the written file path to explorer.exe so the shell opens it.
            System.Diagnostics.Process.Start("explorer.exe", filePath);
        }
        #endregion

        #region AI修改

        /// <summary>
        /// Needs the AI switch and a software name. The AI request runs inside the progress
        /// window's DelTaskshowProcess delegate, and the window is shown modally at the end of this
        /// method.
        /// </summary>
        private void btn_Start_Click(FastCreateFun win)
        {
            if (!QuanoTec.Sys.Global.AppEnvironment.useAi)
            {
                MessageBox.Show("需要先开启AI功能！");
                return;
            }
            var name = Name;
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("软件名称不能为空");
                return;
            }

            // A fresh history is passed to RequestFunTree. It is saved with the JSON file and
            // later copied by saveWin for per-function requests.
            aiMessages = new ZmHashList();
            var taskShowFormModel = new QuanoTec.FormLib.CommonTools.TaskShowFormModel();
            var taskShowForm = QuanoTec.FormLib.CommonTools.TaskShowForm.NewWin(taskShowFormModel);
            taskShowFormModel.DelTaskshowProcess = (logWriter) =>
            {
                // The progress values 20, 30 and 100 mark the start, the wait and the end of the
                // request.
                logWriter(Util.Com.LogType.DealInfo, "分析功能中...", 20);
                logWriter(Util.Com.LogType.DealInfo, "平均一个软件需要分析56秒，请稍后...", 30);
                var msg = QuanoTec.Util.AiUtil.RequestFunTree(aiMessages, name, "");

                if (msg.IsStatusOk())
                {
                    // Each key of "data" becomes a root, and each string in its list becomes a
                    // child. The child's MenuFunData is built here with its header from TreeText.
                    // Roots are expanded, and the new tree replaces the old one and is saved right
                    // away.
                    var OutPutContent = msg.GetHashValue("data");

                    var tempFunList = new List<TreeViewItem>();
                    foreach (var funKey in OutPutContent.Keys)
                    {
                        TreeViewItem temp = new TreeViewItem() { Header = funKey };

                        var value = OutPutContent.GetObjectListValue(funKey);
                        var tempfunList = new List<TreeViewItem>();
                        foreach (string funvalue in value)
                        {
                            var menudata = new MenuFunData() { ParentName = funKey, FunName = funvalue };
                            TreeViewItem subTemp = new TreeViewItem() { Header = menudata.TreeText };
                            subTemp.Tag = menudata;
                            tempfunList.Add(subTemp);
                        }
                        temp.IsExpanded = true;
                        temp.Items = tempfunList;
                        tempFunList.Add(temp);
                    }
                    allFunctionList = tempFunList;
                    SaveDataJson();
                }
                else
                {
                    // On failure, the message is shown and the tree is left as it was. The
                    // progress still reaches 100 and the window closes either way.
                    MessageBox.Show(msg.MsgContent);
                }
                logWriter(Util.Com.LogType.DealInfo, $"结束分析功能", 100);

                taskShowForm.closeWin(win);
            };
            taskShowForm.ShowDialogSync(win);
        }

        /// <summary>
        /// Reads the layout that SaveDataJson writes. Name comes from "Name", "allfun" maps each
        /// root name to a list of child hashes, and "aiMessages" restores the AI history. Children
        /// are rebuilt through CreateTreeItem, and FetchStatus is then recomputed from their state.
        /// </summary>
        private void LoadDataJson(string fileName)
        {
            var tempStr = System.IO.File.ReadAllText(fileName, System.Text.Encoding.UTF8);

            var savedata = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(tempStr);
            Name = savedata.GetStringValue("Name");
            var allfunData = savedata.GetHashValue("allfun");

            aiMessages = savedata.GetHashListValue("aiMessages");

            var tempFunList = new List<TreeViewItem>();
            foreach (string funKey in allfunData.Keys)
            {
                TreeViewItem temp = new TreeViewItem() { Header = funKey };

                var value = allfunData.GetHashListValue(funKey);
                var tempfunList = new List<TreeViewItem>();
                foreach (var subValue in value)
                {
                    var menudata = new MenuFunData();
                    menudata.readFormData(subValue);
                    TreeViewItem subTemp = menudata.CreateTreeItem();

                    tempfunList.Add(subTemp);
                }
                temp.IsExpanded = true;
                temp.Items = tempfunList;
                tempFunList.Add(temp);
            }
            allFunctionList = tempFunList;
            RefreshFetchStatus();
        }

        /// <summary>
        /// 保存数据和状态
        /// </summary>
        private void SaveDataJson()
        {
            // Same layout LoadDataJson reads. The file name depends only on Name, so renaming the
            // project writes a new file and leaves the old one in place.
            var savedata = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            savedata.Add("Name", Name);

            var tempAllFun = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            // Each root header becomes a key, and its value is the list of its children's data
            // written by writeToData.
            foreach (var item in allFunctionList)
            {
                var itemSub = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                foreach (var sub in item.Items)
                {
                    var item1 = ((TreeViewItem)sub).Tag as MenuFunData;
                    var itemData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    item1.writeToData(itemData);
                    itemSub.Add(itemData);
                }
                tempAllFun.Add(item.Header.ToString(), itemSub);
            }
            savedata.Add("allfun", tempAllFun);
            //aiMessages
            savedata.Add("aiMessages", aiMessages);


            // The folder is created on demand, so the first save works even if Load found no
            // folder.
            var saveTo = QuanoTec.Sys.Global.AppEnvironment.fastCreatePath;

            if (!System.IO.Directory.Exists(saveTo))
            {
                System.IO.Directory.CreateDirectory(saveTo);
            }

            var fileName = System.IO.Path.Combine(saveTo, Name + ".json");

            // An existing file with the same name is deleted, then fully rewritten in UTF-8.
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
            var content = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(savedata);
            System.IO.File.WriteAllText(fileName, content, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Closes the host window passed in.
        /// </summary>
        internal void closeWin(FastCreateFun win)
        {
            win.Close();
        }

        /// <summary>
        /// Entry point for the generate button; delegates to genProjectCore.
        /// </summary>
        internal void genProject(FastCreateFun win)
        {
            genProjectCore(win);
        }
        /// <summary>
        /// 生成项目
        /// </summary>
        private void genProjectCore(FastCreateFun win)
        {
            // Collects only finished children into an InitDataContent named after Name. If
            // CheckAndRepairData reports OK, a JSON copy goes to RootPath/test/test.json, the
            // content becomes the window's DialogResult and the window closes. Otherwise a message
            // is shown and the window stays open.
            var name = Name;
            Util.InitDataContent initContent = new Util.InitDataContent();
            initContent.Name = name;
            AddFunDataCore(initContent);
            if (QuanoTec.Util.AiUtil.CheckAndRepairData(initContent).IsStatusOk())
            {
                var jsonData = initContent.ToJson();
                var testFilePath = System.IO.Path.Combine(QuanoTec.Sys.Global.AppEnvironment.RootPath, "test");
                if (!System.IO.Directory.Exists(testFilePath))
                {
                    System.IO.Directory.CreateDirectory(testFilePath);
                }
                System.IO.File.WriteAllText(System.IO.Path.Combine(testFilePath, "test.json"), jsonData, System.Text.Encoding.UTF8);
                win.DialogResult = initContent;
                closeWin(win);
            }
            else
            {
                MessageBox.Show("获取的信息不合法！");
            }

        }

        /// <summary>
        /// 设置修改的数据
        /// </summary>
        /// <param name="reserveText"></param>
        internal void SetModify(string reserveText)
        {
            // Parses the given text into an InitDataContent and selects the history entry whose
            // file name equals its Name plus ".json". It relies on HisFileList from Load. The
            // count starts at 1 because of the offset: with files [.../A.json, .../B.json] and
            // name B, the index becomes 2. Both path separators are split on, and with no match
            // the index is left unchanged.
            Formstatus = FormStatus.Modify;

            var initContent = new Util.InitDataContent();
            initContent.FormJson(reserveText);

            Name = initContent.Name;
            var jsonfilename = initContent.Name + ".json";

            // 设置选中的是哪个文件
            var tempIndex = 1;
            foreach (var item in HisFileList)
            {
                var oldnames = item.Split('\\', '/');

                if (oldnames[oldnames.Length - 1] == jsonfilename)
                {
                    CreateTypeSelectedIndex = tempIndex;
                }
                tempIndex++;
            }
        }
        #endregion



        /// <summary>
        /// Runs the per-function AI requests for the chosen children in a modal progress window,
        /// then recomputes FetchStatus and possibly generates the project.
        /// </summary>
        internal void saveWin(FastCreateFun win)
        {
          
            if (allFunctionList == null || allFunctionList.Count < 1)
            {
                MessageBox.Show("请先进行分析！");
                return;
            }

            // In release mode every child is chosen; otherwise at most the first two children of
            // the first two roots.
            var SelectedKeyValues = SelectedFunKeyValues();

            var allSelectCount = SubFunCount(SelectedKeyValues);//选中的个数

            if (allSelectCount < 1)
            {
                MessageBox.Show("没有可以分析的子功能！");
                return;
            }

            var taskShowFormModel = new QuanoTec.FormLib.CommonTools.TaskShowFormModel();
            var taskShowForm = QuanoTec.FormLib.CommonTools.TaskShowForm.NewWin(taskShowFormModel);
            // Children are handled one after another in grouping order, and each attempted child
            // saves the JSON file.
            taskShowFormModel.DelTaskshowProcess = (logWriter) =>
            {
                logWriter(Util.Com.LogType.DealInfo, "开始分析子功能，平均一个子功能耗时30秒", 5);

                int dealCount = 0;
                foreach (var SelectedKey in SelectedKeyValues.Keys)
                {
                    foreach (var subFun in SelectedKeyValues[SelectedKey])
                    {
                        var functionname = subFun.FunName;
                        // Progress is 5 + 90 × done / total with integer maths. With 4 selected
                        // children, the first message shows 5 and its success message shows 5 + 90
                        // × 1 / 4 = 27.
                        logWriter(Util.Com.LogType.DealInfo, "正在分析子功能：" + functionname + " " + (dealCount + 1).ToString() + "/" + allSelectCount.ToString(), 5 + 90 * dealCount / allSelectCount);
                        dealCount++;
                        // Finished children are skipped but still counted, so the progress
                        // numbering still covers every selected child.
                        if (!subFun.IsFinish)
                        {
                            var temp_aiMessages = new ZmHashList();
                            var funDics = new Dictionary<string, List<string>>();
                            var addContent = "";

                            try
                            {
                                var msg1 = com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg();
                                // A renamed child or an empty AI history sends the whole tree as a
                                // name dictionary. Otherwise the stored history is copied into a
                                // new list, and only that copy is passed to the request, not
                                // aiMessages itself.
                                if (subFun.NameChanged || aiMessages == null || aiMessages.Count == 0)
                                {
                                    SetFunDics(funDics);

                                    msg1 = Util.AiUtil.RequestSingleFunByFuns(Name, funDics, functionname, addContent);
                                }
                                else
                                {
                                    foreach (var temp in aiMessages)
                                    {
                                        temp_aiMessages.Add(temp);
                                    }
                                    msg1 = Util.AiUtil.RequestSingleFun(temp_aiMessages, functionname, addContent);

                                }

                                if (msg1.IsStatusOk())
                                {
                                    var tempContent = msg1.GetHashValue("data");

                                    // Success stores DealStatus 1 and the returned data. A failed
                                    // reply or an exception stores DealStatus 9 and logs the
                                    // message, treating a null message as empty.
                                    subFun.DealStatus = 1;
                                    subFun.ResultData = tempContent;

                                    logWriter(Util.Com.LogType.DealInfo, "子功能：" + functionname + " 分析成功", 5 + 90 * dealCount / allSelectCount);
                                }
                                else
                                {
                                    subFun.DealStatus = 9;
                                    var tempError = msg1.MsgContent;
                                    if (tempError == null)
                                        tempError = "";
                                    logWriter(Util.Com.LogType.DealInfo, "子功能：" + functionname + $" 分析出错{tempError}", 5 + 90 * dealCount / allSelectCount);
                                }
                            }
                            catch (Exception ex)
                            {
                                subFun.DealStatus = 9;
                                var tempError = ex.Message;
                                if (tempError == null)
                                    tempError = "";
                                logWriter(Util.Com.LogType.DealInfo, "子功能：" + functionname + $" 分析出错{tempError}", 5 + 90 * dealCount / allSelectCount);
                            }
                            // Saving after each child keeps the results gathered so far even if
                            // later requests fail.
                            SaveDataJson();
                        }
                    }
                }

                logWriter(Util.Com.LogType.DealInfo, $"结束分析子功能", 100);
                taskShowForm.closeWin(win);
            };
            taskShowForm.ShowDialogSync(win);
            // After the dialog returns, status 0 does nothing. In release mode a partial status of
            // 9 asks first and generates only on a bool true reply. Every other case above 0
            // generates directly.
            RefreshFetchStatus();
            if (FetchStatus > 0)
            {
                if (QuanoTec.Sys.Global.AppEnvironment.aiRelease && FetchStatus == 9)
                {
                    var msg = MessageBox.ShowSync("要将目前获取成功生成项目吗？点击关闭为暂时不生成，后期进一步获取后再生成,OK为确定生成！");
                    if (msg != null && msg is bool)
                    {
                        if (((bool)msg) == true)
                        {
                            genProjectCore(win);
                        }
                    }
                }
                else
                {
                    genProjectCore(win);
                }
            }
        }
        /// <summary>
        /// Fills the caller's dictionary with each root header mapped to its children's FunName
        /// values, in tree order.
        /// </summary>
        private void SetFunDics(Dictionary<string, List<string>> funDics)
        {
            foreach (var parNode in allFunctionList)
            {
                var parName = parNode.Header.ToString();
                var subFuns = new List<string>();
                foreach (var childNode in parNode.Items)
                {
                    var funData = (childNode as TreeViewItem).Tag as MenuFunData;
                    subFuns.Add(funData.FunName);
                }
                funDics.Add(parName, subFuns);
            }

        }

        /// <summary>
        /// Only children whose IsFinish is true contribute. Each one passes its ResultData together
        /// with its root's header.
        /// </summary>
        private void AddFunDataCore(Util.InitDataContent initContent)
        {
            foreach (var parNode in allFunctionList)
            {
                var parName = parNode.Header.ToString();
                foreach (var childNode in parNode.Items)
                {
                    var funData = (childNode as TreeViewItem).Tag as MenuFunData;
                    var funName = funData.FunName;
                    if (funData.IsFinish)
                    {
                        Util.AiUtil.AddSingleFunDataCore(funName, funData.ResultData, parName, initContent);
                    }
                }
            }
        }
        /// <summary>
        /// Sums the list sizes: {A: [x, y], B: [z]} gives 3.
        /// </summary>
        private int SubFunCount(Dictionary<string, List<MenuFunData>> SelectedKeyValues)
        {
            int allCount = 0;
            foreach (var key in SelectedKeyValues.Keys)
            {
                allCount += SelectedKeyValues[key].Count;
            }
            return allCount;
        }

        /// <summary>
        /// Counts finished and unfinished children across all roots. For example, 5 children with 2
        /// finished give 9, 0 finished give 0, all 5 finished give 1, and no children at all give
        /// 0.
        /// </summary>
        private void RefreshFetchStatus()
        {
            if (allFunctionList == null || allFunctionList.Count <= 0)
            {
                FetchStatus = 0;
            }

            int allSub = 0;
            int doneSub = 0;
            int noneSub = 0;

            foreach (var item in allFunctionList)
            {
                foreach (var sub in item.Items)
                {
                    allSub++;

                    var funD = ((TreeViewItem)sub).Tag as MenuFunData;
                    if (funD.IsFinish == true)
                    {
                        doneSub++;
                    }
                    else
                    {
                        noneSub++;
                    }
                }
            }
            if (allSub > 0)
            {
                if (doneSub == 0)
                {
                    FetchStatus = 0;
                }
                else if (noneSub == 0)
                {
                    FetchStatus = 1;
                }
                else
                {
                    FetchStatus = 9;
                }
            }
            else
            {
                FetchStatus = 0;
            }
        }

        /// <summary>
        /// Outside release mode, only the first two roots are read, each limited to its first two
        /// children, so at most 4 children are chosen. A root without children does not appear in
        /// the result.
        /// </summary>
        private Dictionary<string, List<MenuFunData>> SelectedFunKeyValues()
        {
            if (Sys.Global.AppEnvironment.aiRelease)
            {
                return SelectedFunKeyValuesAll(allFunctionList);
            }
            var SelectedKeyValues = new Dictionary<string, List<MenuFunData>>();
            int allFunIndex = 0;
            foreach (var fun in allFunctionList)
            {
                var funname = fun.Header.ToString();
                if (allFunIndex > 1)
                {
                    break;
                }
                int funItemIndex = 0;
                foreach (var funItem in fun.Items)
                {
                    if (funItemIndex > 1)
                    {
                        break;
                    }
                    var funD = ((TreeViewItem)funItem).Tag as MenuFunData;
                    if (SelectedKeyValues.ContainsKey(funname))
                    {
                        SelectedKeyValues[funname].Add(funD);
                    }
                    else
                    {
                        var tempList = new List<MenuFunData>();
                        tempList.Add(funD);
                        SelectedKeyValues.Add(funname, tempList);
                    }
                    funItemIndex++;
                }
                allFunIndex++;
            }
            return SelectedKeyValues;
        }

        /// <summary>
        /// Groups every child's data under its root header. Roots with the same header merge into
        /// one list, and roots without children are left out.
        /// </summary>
        private Dictionary<string, List<MenuFunData>> SelectedFunKeyValuesAll(List<TreeViewItem> allFunctionList)
        {
            var SelectedKeyValues = new Dictionary<string, List<MenuFunData>>();

            foreach (var fun in allFunctionList)
            {
                var funname = fun.Header.ToString();

                foreach (var funItem in fun.Items)
                {
                    var funD = ((TreeViewItem)funItem).Tag as MenuFunData;
                    if (SelectedKeyValues.ContainsKey(funname))
                    {
                        SelectedKeyValues[funname].Add(funD);
                    }
                    else
                    {
                        var tempList = new List<MenuFunData>();
                        tempList.Add(funD);
                        SelectedKeyValues.Add(funname, tempList);
                    }
                }
            }
            return SelectedKeyValues;
        }
    }
}
