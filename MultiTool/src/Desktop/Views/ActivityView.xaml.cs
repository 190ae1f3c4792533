/*
 * Builds the event log page from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Event log page.</summary>
public partial class ActivityView : UserControl
{
    public ActivityView()
    {
        InitializeComponent();
    }
}
