/*
 * Lays out its children either in two columns with a 16-pixel gap, or stacked in one column when
 * the width is below 620 pixels. MeasureOverride picks the mode and stores it in _stacked, and
 * ArrangeOverride then reuses it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MultiTool.Desktop.Infrastructure;

/// <summary>Exactly two equal-weight children, laid out side-by-side when there's
/// room and stacked vertically when the available width drops below 620.</summary>
public sealed class ResponsivePair : Panel
{
    private const double Gap = 16;
    private bool _stacked;

    protected override Size MeasureOverride(Size available)
    {
        // An unbounded width, as inside a horizontal ScrollViewer, is treated as 800, which
        // selects the side-by-side layout.
        double width = double.IsInfinity(available.Width) ? 800 : available.Width;
        _stacked = width < 620;
        // At a width of 1000, each column gets (1000 − 16) / 2 = 492.
        double columnWidth = _stacked ? width : (width - Gap) / 2;
        foreach (UIElement child in InternalChildren)
            child.Measure(new Size(columnWidth, double.PositiveInfinity));
        // Stacked height adds the gaps between children. Side-by-side height is the height of the
        // tallest child, or 0 when there are no children.
        double height = _stacked
            ? InternalChildren.Cast<UIElement>().Sum(c => c.DesiredSize.Height) + Gap * Math.Max(0, InternalChildren.Count - 1)
            : InternalChildren.Cast<UIElement>().Select(c => c.DesiredSize.Height).DefaultIfEmpty(0).Max();
        return new Size(width, height);
    }

    protected override Size ArrangeOverride(Size size)
    {
        double offset = 0;
        foreach (UIElement child in InternalChildren)
        {
            if (_stacked)
            {
                child.Arrange(new Rect(0, offset, size.Width, child.DesiredSize.Height));
                offset += child.DesiredSize.Height + Gap;
            }
            else
            {
                // Each child in the row starts one column width plus the gap to the right of the
                // previous one.
                double columnWidth = (size.Width - Gap) / 2;
                child.Arrange(new Rect(offset, 0, columnWidth, size.Height));
                offset += columnWidth + Gap;
            }
        }
        return size;
    }
}
