/*
 * Renders one tab header for a multi-tab window frame: a border open at the bottom around a
 * horizontal strip holding the bound Header and an "x" close glyph, whose mouse-down is forwarded
 * to the CloseButtonMouseDown delegate. Selection styling comes only from triggers on IsSelected.
 * Setting Content or ContentTemplate rebuilds ContentElement, the element that stands for this
 * tab's body: a UIElement content is used directly, and anything else is wrapped by the template.
 */
using CPF.Controls;
using CPF.Drawing;
using System;
using CPF.Shapes;
using CPF;

using CPF.Design;
using CPF.Input;
using System.ComponentModel;

namespace com.jalvanix.ixritec.appcom.winapp.browser
{
    /// <summary>
    /// 表示 MutiTabWindowFrame 内某个可选择的项
    /// </summary>
    /// <remarks>初始化一个 MutiTabITem类的新实例</remarks>
    [Description("表示 MutiTabWindowFrame 内某个可选择的项")][Browsable(false)]
    public class MutiTabItem : ContentControl, IHeadered
    {
     

        internal bool InnerSetIsSelected;

        /// <summary>
        /// 获取一个值，该值指示项是否当前被选中
        /// </summary>
        public bool IsSelected
        {
            // While true, triggers give the Border a light gray edge and a white fill and switch
            // the text from white to black.
            get { return GetValue<bool>(); }
            set { SetValue<bool>(value); }
        }

        /// <summary>
        /// 获取或设置子项
        /// </summary>
        [TypeConverter(typeof(StringConverter))]
        public object Header
        {
            get { return GetValue<object>(); }
            set { SetValue<object>(value); }
        }

        /// <summary>
        /// 获取或设置子项的模板
        /// </summary>
        [Browsable(false)]
        public UIElementTemplate<ContentTemplate> HeaderTemplate
        {
            get { return GetValue<UIElementTemplate<ContentTemplate>>(); }
            set { SetValue<UIElementTemplate<ContentTemplate>>(value); }
        }




        /// <summary>
        /// 初始化组件
        /// </summary>
        protected override void InitializeComponent()
        {
            ViewFill textHover = "255,255,255,40";
         

        
            ContentControl closeControl = new  ContentControl
            {
                MarginLeft = 8,
                MarginTop = -1,

                Content = "x",
                Triggers =
                {
                    new CPF.Styling.Trigger(nameof(IsMouseOver), Relation.Me)
                    { Setters = { { BackgroundProperty, textHover } } },
                }

            };
            closeControl.MouseDown += CloseControl_MouseDown;



            Children.Add(new Border()
            {
                Background = null,
                BorderFill = null,
             
                BorderType = BorderType.BorderThickness,
                BorderThickness = new Thickness(1f, 1f, 1f, 0f),
                Child = new StackPanel()
                {
                    MarginBottom = 5,
                    MarginLeft = 5,
                    MarginRight = 5,
                    MarginTop = 5,
                    Orientation = Orientation.Horizontal,
                    Children =
                    {

                        new ContentControl(){ Bindings ={{ nameof(ContentControl.Content), nameof(Header),this },
                                { nameof(ContentControl.ContentTemplate), nameof(HeaderTemplate),this } } },
                          closeControl
                    }
                }
            });

            Foreground = "#fff";
            Triggers.Add(new CPF.Styling.Trigger
            {
                Property = nameof(IsSelected),
                TargetRelation = Relation.Me.Children(a => a is Border),
                Setters =
                {
                    { BorderFillProperty, "230,230,230" },
                    { BackgroundProperty, "#fff" },
                },
            });
            Triggers.Add(new CPF.Styling.Trigger
            {
                Property = nameof(IsSelected),
                TargetRelation = Relation.Me,
                Setters =
                {
                    { ForegroundProperty, "#000" },
                },
            });


        }

        /// <summary>
        /// Invoked with the tab item as sender; if it is unset, clicks on the close glyph are
        /// ignored.
        /// </summary>
        public virtual EventHandler<MouseButtonEventArgs> CloseButtonMouseDown { get; set; }

        private void CloseControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.CloseButtonMouseDown != null)
                CloseButtonMouseDown(this, e);
        }

        /// <summary>
        /// 获取设置当前选项内容的源
        /// </summary>
        public UIElement ContentElement { get => GetValue<UIElement>(); private set => SetValue<UIElement>(value); }

        //处理内容
        protected override void OnContentChanged(object oldValue, object newValue)
        {
            // The templated path hands the raw content to the new element both as DataContext and,
            // when the element has one, as its Content property, then disposes the element it
            // replaced.
            if (newValue is UIElement)
            {
                ContentElement = newValue as UIElement;
            }
            else
            {
                var old = this.ContentElement;
                var ui = ContentTemplate.CreateElement();
                ContentElement = ui;
                ui.DataContext = this.Content;

                if (ui.HasProperty("Content"))
                {
                    ui.SetValue("Content", this.Content);
                }

                if (old)
                    old.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds ContentElement from the new template with the current content, even when that
        /// content is itself a UIElement.
        /// </summary>
        protected override void OnContentTemplateChanged(UIElementTemplate<ContentTemplate> oldValue, UIElementTemplate<ContentTemplate> newValue)
        {
            var old = this.ContentElement;
            var ui = newValue.CreateElement();
            ContentElement = ui;
            ui.DataContext = this.Content;

            if (ui.HasProperty("Content"))
            {
                ui.SetValue("Content", this.Content);
            }

            if (old)
                old.Dispose();
        }



        protected override void OnOverrideMetadata(OverrideMetadata overridePropertys)
        {
            base.OnOverrideMetadata(overridePropertys);
            // The default HeaderTemplate is a plain ContentTemplate, so the header ContentControl
            // renders without one being set.
            overridePropertys.Override("HeaderTemplate", new PropertyMetadataAttribute((UIElementTemplate<ContentTemplate>)new ContentTemplate()));
        }

    }


}
