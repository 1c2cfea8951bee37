/*
 * Bundles what a group selector needs: all group uids, which are highlighted or selectable, the
 * current group, a calculator for per-group amounts, a missing-amount flag and info text. Only
 * CurrentGroupUid can be reassigned from outside.
 */
namespace Models.GroupSelector
{
using Peldevio.Collections;
using System;

public class GroupSelectorPayload
{
    public GroupSelectorPayload(List<string> groupUids, List<string> highlightedGroups, List<string> selectableGroups, string currentGroupUid, IAmountCalculator calculator, bool isMissingAmount = false, string infoText = null)
    {
        this.GroupUids = groupUids;
        this.HighlightedGroupUids = highlightedGroups;
        this.SelectableGroupUids = selectableGroups;
        this.AmountCalculator = calculator;
        this.CurrentGroupUid = currentGroupUid;
        this.IsMissingAmount = isMissingAmount;
        // Null or empty text becomes string.Empty, so InfoText is never null.
        this.InfoText = (string.IsNullOrEmpty(infoText) ? string.Empty : infoText);
    }

    public string CurrentGroupUid { get; set; }

    public List<string> GroupUids { get; private set; }

    public List<string> HighlightedGroupUids { get; private set; }

    public List<string> SelectableGroupUids { get; private set; }

    public IAmountCalculator AmountCalculator { get; private set; }

    public bool IsMissingAmount { get; private set; }

    public string InfoText { get; private set; }

    public bool IsHighlighted(string groupUid)
    {
        return this.HighlightedGroupUids.IndexOf(groupUid) != -1;
    }

    public bool IsSelectable(string groupUid)
    {
        return this.SelectableGroupUids.IndexOf(groupUid) != -1;
    }

    public bool IsCurrent(string groupUid)
    {
        // Ordinal and case-sensitive; two null uids compare equal, so a null current uid matches a
        // null argument.
        return string.CompareOrdinal(this.CurrentGroupUid, groupUid) == 0;
    }
}
}
