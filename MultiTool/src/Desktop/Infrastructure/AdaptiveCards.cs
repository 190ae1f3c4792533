/*
 * Lays out child elements as equal-width cards in one or two columns, with a fixed gap between
 * columns and none between rows. MeasureOverride chooses the column count and stores each row's
 * height in shared fields, and ArrangeOverride reads them, so arranging depends on the measure
 * pass before it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultiTool.Desktop.Infrastructure;

public sealed class AdaptiveCards : Panel
{
    private const double Gap = 16;
    private int _columns = 1;
    private readonly List<double> _rows = [];

    protected override Size MeasureOverride(Size available)
    {
        // An unbounded width falls back to 900, which is enough for two columns.
        double width = double.IsInfinity(available.Width) ? 900 : available.Width;
        // For example, a width of 900 with three children gives two columns, each (900 - 16) / 2 =
        // 442 wide.
        _columns = width >= 850 && InternalChildren.Count > 1 ? 2 : 1;
        double columnWidth = (width - (Gap * (_columns - 1))) / _columns;
        _rows.Clear();
        for (int i = 0; i < InternalChildren.Count; i++)
        {
            UIElement child = InternalChildren[i];
            child.Measure(new Size(columnWidth, double.PositiveInfinity));
            int row = i / _columns;
            if (_rows.Count == row) _rows.Add(0);
            // Children fill rows left to right, so each row is as tall as its tallest child.
            _rows[row] = Math.Max(_rows[row], child.DesiredSize.Height);
        }
        return new Size(width, _rows.Sum());
    }

    protected override Size ArrangeOverride(Size size)
    {
        double columnWidth = (size.Width - (Gap * (_columns - 1))) / _columns;
        double y = 0;
        for (int row = 0; row < _rows.Count; row++)
        {
            for (int column = 0; column < _columns; column++)
            {
                int index = row * _columns + column;
                if (index < InternalChildren.Count)
                    InternalChildren[index].Arrange(new Rect(column * (columnWidth + Gap), y, columnWidth, _rows[row]));
            }
            y += _rows[row];
        }
        return size;
    }
}
