using System;
using System.Globalization;
using System.Windows.Data;

namespace MultiTool.Desktop.Infrastructure;

/// <summary>Inverts a bool for binding; any value other than true becomes true.</summary>
public sealed class InverseBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is not true;

    /// <summary>
    /// Uses the same rule as Convert, so a null or non-bool target value writes back true.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => value is not true;
}
