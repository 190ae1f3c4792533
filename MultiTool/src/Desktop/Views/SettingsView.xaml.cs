/*
 * Builds the settings page from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Settings page.</summary>
public partial class SettingsView : UserControl
{
    public SettingsView()
    {
        InitializeComponent();
    }
}
