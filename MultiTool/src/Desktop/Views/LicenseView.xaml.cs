/*
 * Builds the license page from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>License page.</summary>
public partial class LicenseView : UserControl
{
    public LicenseView()
    {
        InitializeComponent();
    }
}
