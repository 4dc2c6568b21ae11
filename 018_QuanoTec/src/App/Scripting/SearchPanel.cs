/*
 * Builds a search form: labelled input cells go into ResultPanel as rows are added, and the filter
 * bar with its search button is put together only when the empty-hook write runs. AddRow,
 * AddSingleRow and AddPair all pass through AddPairRow. AddPairRow wraps each label and control in
 * a FitLayoutCell and, for pairs, adds a spacer so the two cells stay aligned. WriteEmptyHook then
 * places ResultPanel ahead of FilterPanel in this layout's children before the base write, so rows
 * must be added before that hook runs.
 */
namespace App.Scripting;

using Core2;
using App.Wrappers;
using Containers;
using Widgets;
using QuanoTec.Sys.GenCode;
using QuanoTec.Design;
using System.Collections.Generic;

internal class SearchPanel : VerticalLayout
{
    /// <summary>
    /// Receives every row cell and spacer that AddPairRow creates; its child count decides whether
    /// a spacer is needed.
    /// </summary>
    internal FitLayoutContainer ResultPanel = new FitLayoutContainer();
    internal HorizontalLayout FilterPanel = new HorizontalLayout();

    internal SearchPanel()
    {
        SetTagStyle(ModelTagStyle.SearchPanel);
        SetValueText(ResourceKeys.bzli());

        FilterPanel.SetValueText(FilterPanel.GetValueText()+ ResourceKeys.bzlj());
        ResultPanel.SetValueText(ResultPanel.GetValueText()+ ResourceKeys.bzlk());
    }
    internal void AddRow(string label, BaseModel control, string display, bool resetValue= false)
    {
        AddPairRow(label, false, control, null, display, resetValue);
    }
    /// <summary>
    /// Makes the same call as AddRow: one unpaired cell, with secondControl left null.
    /// </summary>
    internal void AddSingleRow(string label, BaseModel control, string display, bool resetValue = false)
    {
        AddPairRow(label, false, control, null, display, resetValue);
    }
    internal void AddPair(string label, BaseModel control, BaseModel secondControl, string display, bool resetValue = false)
    {
        AddPairRow(label, true, control, secondControl, display,resetValue);
    }
    /// <summary>
    /// Unpaired adds one cell. Paired adds a spacer first when ResultPanel holds an odd number of
    /// children, so the pair starts on an even index. With 3 children the spacer lands at 3 and the
    /// pair at 4 and 5; with 4 children the pair goes straight to 4 and 5.
    /// </summary>
    internal void AddPairRow(string label, bool paired, BaseModel control, BaseModel secondControl, string display, bool resetValue = false)
    {
        FitLayoutCell cell = new FitLayoutCell();
        ApplyDisplayBinding(cell, display);
        cell.SetValueText(cell.GetValueText() + ResourceKeys.bzll());
        LabelControl labelControl = new LabelControl();
        labelControl.AppendValueText(ResourceKeys.bzlm());
        labelControl.contentText = label;
        // resetValue applies to both labels this method creates, the first here and the second in
        // the paired branch below.
        if (resetValue)
        {
            labelControl.ResetValueBinding();
        }
        cell.Children.Add(labelControl);
        cell.Children.Add(control);

        if (paired&& ResultPanel.Children.Count% 2==1)
        {
            // 单数跨度
            FitLayoutCell spacer = new FitLayoutCell();
            ApplyDisplayBinding(spacer, display);
            spacer.SetValueText(spacer.GetValueText() + ResourceKeys.bzln());
            ResultPanel.Children.Add(spacer);
        }

        ResultPanel.Children.Add(cell);

        if (paired)
        {
            cell = new FitLayoutCell();
            ApplyDisplayBinding(cell, display);
            cell.SetValueText(cell.GetValueText() + ResourceKeys.bzll());
            LabelControl secondLabel = new LabelControl();
            secondLabel.AppendValueText(ResourceKeys.bzlo());
            secondLabel.contentText = ResourceKeys.bzlp();
            if (resetValue)
            {
                secondLabel.ResetValueBinding();
            }
            cell.Children.Add(secondLabel);
            cell.Children.Add(secondControl);
            ResultPanel.Children.Add(cell);
        }
    }
    /// <summary>
    /// A null or empty display leaves the cell without any display binding.
    /// </summary>
    private void ApplyDisplayBinding(FitLayoutCell cell, string display)
    {
        if (!string.IsNullOrEmpty(display))
        {
            cell.AddDisplayBinding(display);
        }
    }

    /// <summary>
    /// ResultPanel is added before FilterPanel, and the search button is appended after any
    /// children FilterPanel already has, all before the base hook writes them.
    /// </summary>
    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> context)
    {
        Children.Add(ResultPanel);
        OperateButtonModel searchButton = new OperateButtonModel(ResourceKeys.bzlq(),ResourceKeys.bzlr());
        searchButton.SetValueText(ResourceKeys.bzls());
        FilterPanel.Children.Add(searchButton);
        Children.Add(FilterPanel);
        base.WriteEmptyHook(writer,context);
    }
}
