/*
 * Keeps one table that maps a tag-style string to a display text and a factory delegate, so
 * designer models can be created by tag name. Register adds entries, and its first call also loads
 * the built-in layout, form and chart entries under the same lock. CreateModelFor finds an entry,
 * runs its factory and stamps the new model with the entry's text and tag. Lookups do not load the
 * built-in entries themselves, so the table holds only what Register has added so far.
 */
using Widgets;
using Models;
using Containers;
using PageGeneration;
using App.Scripting;
using Core2;
using QuanoTec.Design;
using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// chart元数据注册管理
    /// 设计器解析模型 及 模型类型实体
    /// </summary>
    internal class ModelRegistry2
    {
        /// <summary>
        /// Keyed by tag-style string; each value holds the output text as its name, the tag as its
        /// text and the factory as its parent.
        /// </summary>
        internal Dictionary<string, NamedItem> Entries = new Dictionary<string, NamedItem>();
        private object syncRoot = new object();
        /// <summary>
        /// Read once without the lock and again inside it, so the defaults are added only once.
        /// </summary>
        private bool defaultsRegistered = false;
        private ModelRegistry2()
        {
        }

        internal void Register(string outputText, ModelTagStyle tagStyle, DesignModelFactory factory)
        {
            // An enum tag is stored by its name, so ModelTagStyle.barChart and the string
            // "barChart" reach the same entry.
            Register(outputText, tagStyle.ToString(), factory);
        }

        internal void Register(string outputText, string tagStyle, DesignModelFactory factory)
        {
            if (!defaultsRegistered)
            {
                lock (syncRoot)
                {
                    if (!defaultsRegistered)
                    {
                        RegisterDefaults();
                    }
                }
            }
            // Dictionary.Add throws ArgumentException on an existing key, so registering a tag
            // that is already present, built-in tags included, fails instead of replacing it.
            lock (syncRoot)
            {
                Add(outputText, tagStyle, factory);
            }
        }

        private void Add(string outputText, string tagStyle, DesignModelFactory factory)
        {
            var item = new NamedItem();
            item.SetName(outputText);
            item.SetText(tagStyle);
            item.SetParent(factory);
            Entries.Add(tagStyle, item);
        }

        private void Add(string outputText, ModelTagStyle tagStyle, DesignModelFactory factory)
        {
            Add(outputText, tagStyle.ToString(), factory);
        }

        /// <summary>
        /// Runs inside Register's lock and calls Add directly, because Register here would recurse:
        /// the flag is still false and the lock is reentrant.
        /// </summary>
        private void RegisterDefaults()
        {
            // 布局设计
            Add(ResourceKeys.awwl(), ModelTagStyle.rowsInfo, c => new RowsModel());
            Add(ResourceKeys.awwm(), ModelTagStyle.colsInfo, c => new ColumnsModel());
            Add(ResourceKeys.awwn(), ModelTagStyle.rich, c => new SplitPanelModel());
            Add(ResourceKeys.awwo(), ModelTagStyle.carouselPics, c => new ChartSection());
            Add(ResourceKeys.ahpz(), ModelTagStyle.bannerTitle, c => new TranslationPage());
            Add(ResourceKeys.alts(), ModelTagStyle.imageControl, c => new BindableControl());
            Add(ResourceKeys.avds(), ModelTagStyle.buttonControl, c => new ButtonModel());
            Add(ResourceKeys.awwp(), ModelTagStyle.shareCtr, c => new ShareControlModel());
            Add(ResourceKeys.awwq(), ModelTagStyle.conditionFilter, c => new ConditionFilterModel());
            Add(ResourceKeys.awwr(), ModelTagStyle.imageList, c => new ContentDesignModel());
            Add(ResourceKeys.awws(), ModelTagStyle.menuNav, c => new GroupDesignModel());
            Add(ResourceKeys.awwt(), ModelTagStyle.liveMap, c => new LabelModel());
            Add(ResourceKeys.awwu(), ModelTagStyle.flv, c => new FormFieldModel());
            Add(ResourceKeys.awwv(), ModelTagStyle.siteTitle, c => new PageModel());
            Add(ResourceKeys.awww(), ModelTagStyle.siteNav, c => new SiteNavModel());
            Add(ResourceKeys.awwx(), ModelTagStyle.vflex, c => new VerticalFlex());
            Add(ResourceKeys.awwy(), ModelTagStyle.hflex, c => new HorizontalFlex());
            Add(ResourceKeys.avzh(), ModelTagStyle.cusControl, c => new CustomControl());
            Add(ResourceKeys.awwz(), ModelTagStyle.funPkgControl, c => new FunPackageModel());
            Add(ResourceKeys.awxa(), ModelTagStyle.headerPart, c => new HeaderPartModel());
            Add(ResourceKeys.awxb(), ModelTagStyle.centerPart, c => new CenterPartModel());
            Add(ResourceKeys.awxc(), ModelTagStyle.footerPart, c => new FooterPartModel());
            // 表单设计
            Add(ResourceKeys.awar(), ModelTagStyle.formListDesigner, c => new DetailPage());
            Add(ResourceKeys.awat(), ModelTagStyle.formEditDesigner, c => new ListPage());
            Add(ResourceKeys.alqu(), ModelTagStyle.reportDesigner, c => new ConfigAttr());
            // 图表设计
            Add(ResourceKeys.amzp(), ModelTagStyle.barChart, c => new BarChartModel());
            Add(ResourceKeys.amzq(), ModelTagStyle.lineChart, c => new LineChartRegistration());
            Add(ResourceKeys.anaq(), ModelTagStyle.pieChart, c => new PieChartModel());
            Add(ResourceKeys.anar(), ModelTagStyle.radarChart, c => new RadarChartModel());
            Add(ResourceKeys.anau(), ModelTagStyle.mapChart, c => new MapChartModel());
            Add(ResourceKeys.anat(), ModelTagStyle.gaugeChart, c => new GaugeChartModel());
            Add(ResourceKeys.anas(), ModelTagStyle.funnelChart, c => new FunnelChartModel());
            Add(ResourceKeys.anav(), ModelTagStyle.scatterChart, c => new ScatterChartModel());
            // Set last, so a Register call that sees true finds every built-in entry above already
            // in the table.
            defaultsRegistered = true;
        }

        /// <summary>
        /// Returns null for an unknown tag.
        /// </summary>
        internal static BaseDesignModel CreateModel(string tagStyle)
        {
            return Instance.CreateModelFor(tagStyle);
        }

        internal static NamedItem LookupEntry(string tagStyle)
        {
            return Instance.FindEntry(tagStyle);
        }

        /// <summary>
        /// For example, an int that matches ModelTagStyle.pieChart returns "pieChart"; an undefined
        /// number throws an Exception whose message is a resource string followed by the number.
        /// </summary>
        internal static string StyleNameOf(int value)
        {
            if (Enum.IsDefined(typeof(ModelTagStyle), value))
            {
                return ((ModelTagStyle)value).ToString();
            }
            throw new Exception(ResourceKeys.avyo() + value.ToString());
        }

        internal BaseDesignModel CreateModelFor(string tagStyle)
        {
           NamedItem item =  FindEntry(tagStyle);
            if (item != null) {
               // Parent() returns the stored factory, which is called with null; the built-in
               // factories ignore that argument and build a new model on each call.
               BaseDesignModel model = item.Parent()(null);
                model.outputText = item.GetName();
                model.TagStyleText = tagStyle;
                return model;
            }
            return null;
        }

        internal BaseDesignModel CreateModelFor(ModelTagStyle tagStyle)
        {
            return CreateModelFor(tagStyle.ToString());
        }

        internal NamedItem FindEntry(string tagStyle)
        {
            lock (syncRoot)
            {
                // A missing key gives null rather than an exception, and the check and the read
                // share one lock so no Add runs between them.
                return Entries.ContainsKey(tagStyle) ? Entries[tagStyle] : null;
            }
        }
        /// <summary>
        /// Created once, when the class is first used; the private constructor makes it the only
        /// instance.
        /// </summary>
        internal static ModelRegistry2 Instance = new ModelRegistry2();
    }
}
