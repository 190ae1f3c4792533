/*
 * Builds the community page from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Community page.</summary>
public partial class CommunityView : UserControl
{
    public CommunityView()
    {
        InitializeComponent();
    }
}
