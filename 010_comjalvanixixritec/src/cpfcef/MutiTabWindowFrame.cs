/*
 * Adds a row of tab headers to a window frame and shows only the selected tab's content element
 * inside the frame's content panel. Changes to items go through Items_CollectionChanged, which
 * attaches or detaches headers and content and copies the change into the outside collection given
 * to the Items setter. Changes to that outside collection come back through
 * Value_CollectionChanged, and isUpdateOld keeps them from being copied back again. Header clicks,
 * outside IsSelected changes and SelectedIndex sets all end in RegisterSelectedIndex, which
 * updates each item's flag and then calls SwitchAction or OnSwitch.
 */
using CPF;
using CPF.Controls;
using CPF.Input;
using CPF.Shapes;
using CPF.Styling;
using CPF.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using com.jalvanix.ixritec.appcom.winapp.browser;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 多选项卡窗体框架类。框架的默认页面必须是Grid布局，否则会产生无法预知的错误
    /// </summary>
    public class MutiTabWindowFrame : WindowFrame
    {
        //选择的索引
        private int? selectIndex = null;
        //是否为内部处理数据
        private bool isUpdateOld = false;

        //选项卡容器
        private Panel headerPanel;

        //内容面板
        private Panel contentPanel;

        /// <summary>
        /// 屏幕顶部选项卡左侧边距距离，如果为0需要更改样式
        /// </summary>
        public int MutiTabMarginLeft { get; set; } = 30;

        //集合备份，当设置集合时将备份到这里
        private Collection<MutiTabItem> old;

        //集合
        private Collection<MutiTabItem> items = new Collection<MutiTabItem>();

        /// <summary>
        /// 构造框架对象
        /// </summary>
        /// <param name="window">窗体对象</param>
        /// <param name="content">内容面板 可以为空</param>
        /// <param name="systemButtons">系统标按钮集合</param>

        public MutiTabWindowFrame(IWindow window, UIElement content, params UIElement[] systemButtons) : base(window, content, systemButtons)
        {
            // content becomes the panel that holds every tab's content element; when it is not a
            // Panel the cast leaves contentPanel null.
            contentPanel = content as Panel;
            // The subscription is made here, so every later change to items goes through
            // Items_CollectionChanged, including the Clear and AddRange done by the Items setter.
            items.CollectionChanged += Items_CollectionChanged;
        }

        /// <summary>
        /// This and AfterTabsControl are read only in InitializeComponent, where they are placed
        /// left and right of the tab headers, so a value set after that has no effect.
        /// </summary>
        public UIElement BeforeTabsControl { get; set; }

        public UIElement AfterTabsControl { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            Panel root = Find<Grid>().First().Find<Panel>().First();
            StackPanel tabControl = new StackPanel() { Name = "mainTabControl", MarginLeft = 0, Orientation = Orientation.Horizontal };
            StackPanel wrapControl = new StackPanel() { Name = "wrapCaptionControl", MarginLeft = MutiTabMarginLeft, Orientation = Orientation.Horizontal };
            if(BeforeTabsControl != null)
            {
                wrapControl.Children.Add(BeforeTabsControl);
            }
            wrapControl.Children.Add(tabControl);
            if(AfterTabsControl != null)
            {
                wrapControl.Children.Add(AfterTabsControl);
            }
            
            root.Children.Insert(1,wrapControl);
            headerPanel = tabControl;
        }

        /// <summary>
        /// Panel work runs only once headerPanel exists, which is after InitializeComponent; before
        /// that, OnInitialized attaches every item.
        /// </summary>
        private void Items_CollectionChanged(object sender, CollectionChangedEventArgs<MutiTabItem> e)
        {
            switch (e.Action)
            {
                case CollectionChangedAction.Add:
                    if (headerPanel)
                    {
                        AddPage(e.NewItem, e.Index);
                    }
                    break;
                case CollectionChangedAction.Remove:
                    if (headerPanel)
                    {
                        RemovePage(e.OldItem);
                        // After a removal the selection is clamped to the last tab: with three
                        // tabs and index 2 selected, removing any tab leaves two, so SelectedIndex
                        // becomes 1; an empty list gives -1.
                        if (SelectedIndex >= items.Count)
                        {
                            SelectedIndex = items.Count - 1;
                        }
                    }
                    break;
                case CollectionChangedAction.Set:
                    if (headerPanel)
                    {
                        // The new header is inserted at e.Index, which pushes the old one to
                        // e.Index + 1, and the old one is then removed by reference, so the new
                        // tab takes the old one's place. Visibility is copied because AddPage
                        // collapses the new content, and a replaced selected tab would otherwise
                        // go blank.
                        AddPage(e.NewItem, e.Index);
                        headerPanel.Children.Remove(e.OldItem);
                        e.OldItem.MouseDown -= Item_MouseDown;
                        e.OldItem.PropertyChanged -= TabItem_PropertyChanged;
                        if (e.OldItem.ContentElement != null)
                        {
                            if(e.NewItem.ContentElement != null)
                            {
                                e.NewItem.ContentElement.Visibility = e.OldItem.ContentElement.Visibility;
                            }
                            
                            contentPanel.Children.Remove(e.OldItem.ContentElement);
                        }
                        if (SelectedIndex > items.Count)
                        {
                            SelectedIndex = items.Count - 1;
                        }
                    }
                    break;
                case CollectionChangedAction.Clear:
                    if (headerPanel)
                    {
                        // items is already empty here, so the headers are taken from headerPanel
                        // instead; ToList copies them because RemovePage changes Children during
                        // the loop.
                        foreach (var tab in headerPanel.Children.OfType<MutiTabItem>().ToList())
                        {
                            RemovePage(tab);
                        }
                        if (SelectedIndex >= items.Count)
                        {
                            SelectedIndex = items.Count - 1;
                        }
                    }
                    break;
            }

            // isUpdateOld is true while Value_CollectionChanged replays a change from old, so that
            // change is not written back into old.
            if (old != null && !isUpdateOld)
            {
                switch (e.Action)
                {
                    case CollectionChangedAction.Add:
                        old.Insert(e.Index, e.NewItem);
                        break;
                    case CollectionChangedAction.Remove:
                        old.RemoveAt(e.Index);
                        break;
                    case CollectionChangedAction.Set:
                        old[e.Index] = e.NewItem;
                        break;
                    case CollectionChangedAction.Clear:
                        old.Clear();
                        // sender is items, so old is refilled with whatever items holds at this
                        // point.
                        old.AddRange(sender as IEnumerable<MutiTabItem>);
                        break;
                }
            }
        }

        /// <summary>
        /// Takes a tab's header and content out of the panels and stops listening to it.
        /// </summary>
        private void RemovePage(MutiTabItem tabItem)
        {
            headerPanel.Children.Remove(tabItem);
            if (tabItem.ContentElement != null)
            {
                contentPanel.Children.Remove(tabItem.ContentElement);
            }
            tabItem.MouseDown -= Item_MouseDown;
            tabItem.PropertyChanged -= TabItem_PropertyChanged;
        }

        /// <summary>
        /// 添加选项卡页面
        /// </summary>
        /// <param name="tabItem">要添加的项</param>
        /// <param name="index">添加的位置索引，如果是负一则索引将是最后</param>

        private void AddPage(MutiTabItem tabItem, int index = -1)
        {
            // headerPanel holds only tab headers, so an index in items is also the header's index
            // there.
            if (index == -1)
            {
                headerPanel.Children.Add(tabItem);
            }
            else
            {
                headerPanel.Children.Insert(index, tabItem);
            }

            tabItem.MouseDown += Item_MouseDown;
            tabItem.PropertyChanged += TabItem_PropertyChanged;
            // The handler is assigned, not added, so each item has one close handler, this
            // frame's.
            tabItem.CloseButtonMouseDown = CloseControl_MouseDown;
            if (tabItem.ContentElement != null)
            {
                // New content starts collapsed; the selection logic in OnSwitch or OnInitialized
                // makes the selected tab's content visible.
                tabItem.ContentElement.Visibility = Visibility.Collapsed;
                contentPanel.Children.Add(tabItem.ContentElement);
            }
        }

        /// <summary>
        /// 关闭按钮点击后调用的事件句柄
        /// </summary>
        public virtual EventHandler<MouseButtonEventArgs> CloseButtonMouseDown { get; set; }

        public virtual EventHandler<EventArgs> SelectTabChanged { get; set; }


        /// <summary>
        /// The event is marked handled only when a CloseButtonMouseDown handler is set;
        /// Item_MouseDown ignores handled events, so if the event reaches the tab, a close click
        /// does not also select it.
        /// </summary>
        private void CloseControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.CloseButtonMouseDown != null)
            {
                e.Handled = true;
                this.CloseButtonMouseDown(sender, e);
            }
        }

        private void TabItem_PropertyChanged(object sender, CPFPropertyChangedEventArgs e)
        {
            // Swapping ContentElement moves the old element out of the content panel and the new
            // one in, without changing the new element's visibility.
            if (e.PropertyName == "ContentElement")
            {
                if (contentPanel)
                {
                    contentPanel.Children.Remove(e.OldValue as UIElement);
                    contentPanel.Children.Add(e.NewValue as UIElement);
                }
            }
            else if (e.PropertyName == "IsSelected")
            {
                MutiTabItem item = sender as MutiTabItem;
                // RegisterSelectedIndex raises InnerSetIsSelected around its own writes, so this
                // test keeps those writes from re-entering SelectedIndex; only IsSelected changes
                // from outside move the selection.
                if (item != null && !item.InnerSetIsSelected)
                {
                    this.SelectedIndex = this.Items.IndexOf(item);
                }
            }
        }

        private void Item_MouseDown(object sender, MouseEventArgs e)
        {
            if (!e.Handled)
            {
                MutiTabItem item = sender as MutiTabItem;
                // An item not in items gives -1, which clears the selection. SelectTabChanged is
                // raised on every unhandled press, even on the tab that is already selected.
                this.SelectedIndex = items.IndexOf(item);
                if(this.SelectTabChanged != null)
                {
                    this.SelectTabChanged(this,e);
                }
            }
        }

        /// <summary>
        /// 设置属性时候的操作
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="value">属性值</param>
        protected override bool OnSetValue(string propertyName, ref object value)
        {
            // Clamps the value before it is stored: with 3 items, 7 becomes 2 and -5 becomes -1;
            // with no items, Count - 1 is -1, so any value becomes -1.
            if (propertyName == "SelectedIndex")
            {
                int temp = (int)value;
                if (temp < 0)
                {
                    value = -1;
                }
                else if (temp > (items.Count - 1))
                {
                    value = items.Count - 1;
                }
            }
            return base.OnSetValue(propertyName, ref value);
        }

        /// <summary>
        /// 获取或设置当前选择中第一项的索引，如果选择为空，则返回负一(-1)
        /// </summary>
        [Description("获取或设置当前选择中第一项的索引，如果选择为空，则返回负一(-1)")]
        [PropertyMetadata(-1)]
        public int SelectedIndex
        {
            get { return GetValue<int>(); }
            set
            {
                // Before initialization the value is only kept in selectIndex; OnInitialized uses
                // it when no item is already marked IsSelected.
                if (!IsInitialized)
                {
                    selectIndex = value;
                }
                else
                {
                    selectIndex = null;
                    SetValue<int>(value);
                }
            }
        }

        /// <summary>
        /// 获取当前选中的根元素，属性只读，如果需要设置请更改SelectedIndex属性
        /// </summary>
        public MutiTabItem SelectedItem { get => GetValue<MutiTabItem>(); private set => SetValue<MutiTabItem>(value); }

        /// <summary>
        /// 选项卡标题相对于选项卡内容的对齐方式
        /// </summary>
        [Description("选项卡标题相对于选项卡内容的对齐方式")]
        [PropertyMetadata(CPF.Controls.Dock.Top)]
        public Dock TabStripPlacement { get => GetValue<Dock>(); set => SetValue<Dock>(value); }

        /// <summary>
        /// 获取或设置选项卡页面集合
        /// </summary>
        [NotCpfProperty]
        public Collection<MutiTabItem> Items
        {
            get
            {
                return items;
            }
            // The internal items collection is never replaced, only refilled, so its handler stays
            // attached. old is null during Clear and AddRange, so the refill is not copied back
            // into value. The frame then follows value's later changes.
            set
            {
                if (old != null)
                {
                    old.CollectionChanged -= Value_CollectionChanged;
                }
                old = null;
                if (value == null)
                {
                    items.Clear();
                }
                else
                {
                    items.Clear();
                    items.AddRange(value);
                    old = value;
                    value.CollectionChanged += Value_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Replays each change to the outside collection into items by the same index, which in
        /// turn updates the headers and content.
        /// </summary>
        private void Value_CollectionChanged(object sender, CollectionChangedEventArgs<MutiTabItem> e)
        {
            isUpdateOld = true;
            switch (e.Action)
            {
                case CollectionChangedAction.Add:
                    items.Insert(e.Index, e.NewItem);
                    break;
                case CollectionChangedAction.Remove:
                    items.RemoveAt(e.Index);
                    break;
                case CollectionChangedAction.Set:
                    items[e.Index] = e.NewItem;
                    break;
                case CollectionChangedAction.Clear:
                    items.Clear();
                    items.AddRange(sender as IEnumerable<MutiTabItem>);
                    break;
            }
            isUpdateOld = false;
        }

        protected override void OnInitialized()
        {
            // Attaches pages for the items added before initialization. The starting tab is the
            // first item with IsSelected true, else the stored selectIndex, else 0.
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    AddPage(item);
                }

                int index = items.FindIndex(a => a.IsSelected);
                if (index < 0)
                {
                    if (selectIndex != null)
                    {
                        index = selectIndex.Value;
                    }
                    else
                    {
                        index = 0;
                    }
                }
                if (index > items.Count)
                {
                    index = items.Count - 1;
                }
                selectIndex = null;
                SelectedIndex = index;
                // Visibility is set here directly, so the chosen tab's content shows and the
                // others stay collapsed whether or not a switch callback ran for the assignment
                // above.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].ContentElement != null)
                    {
                        items[i].ContentElement.Visibility = index == i ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
            base.OnInitialized();
        }

        //设置选择的索引事件
        [PropertyChanged(nameof(SelectedIndex))]
        private void RegisterSelectedIndex(object newValue, object oldValue, PropertyMetadataAttribute attribute)
        {
            // Runs after SelectedIndex changes. Each flag write is wrapped in InnerSetIsSelected
            // so that TabItem_PropertyChanged ignores it.
            int index = (int)newValue;
            int oldIdx = (int)oldValue;
            MutiTabItem slectItem = null;
            if (index > -1 && index < items.Count)
            {
                slectItem = items[index];
                slectItem.InnerSetIsSelected = true;
                slectItem.IsSelected = true;
                slectItem.InnerSetIsSelected = false;
            }
            foreach (var item in items)
            {
                if (slectItem != item)
                {
                    item.InnerSetIsSelected = true;
                    item.IsSelected = false;
                    item.InnerSetIsSelected = false;
                }
            }

            SelectedItem = slectItem;

            MutiTabItem oldItem = null;
            // oldIdx is looked up in the current items, so after a removal it may name a different
            // item or none: old index 2 with two items left gives a null oldItem.
            if (oldIdx < items.Count && oldIdx > -1)
            {
                oldItem = items[oldIdx];
            }
            // When SwitchAction is set, it replaces OnSwitch entirely and must show and hide
            // content itself.
            if (SwitchAction != null)
            {
                SwitchAction(oldItem, slectItem);
            }
            else
            {
                this.OnSwitch(oldItem, slectItem);
            }
        }

        /// <summary>
        /// 当切换时调用（不过只有在为设置OnSwitch方法时调用）
        /// </summary>
        [NotCpfProperty]
        public Action<MutiTabItem, MutiTabItem> SwitchAction { get; set; }

        /// <summary>
        /// 切换时进行调用
        /// </summary>
        protected virtual void OnSwitch(MutiTabItem oldItem, MutiTabItem newItem)
        {
            // Collapses the previous tab's content and shows the new tab's; either side may be
            // null or have no content.
            if (oldItem != null && oldItem.ContentElement != null)
            {
                oldItem.ContentElement.Visibility = Visibility.Collapsed;
            }
            if (newItem != null && newItem.ContentElement != null)
            {
                newItem.ContentElement.Visibility = Visibility.Visible;
            }
        }
    }

}
