/*
 * Builds the purchase catalog editing page from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Purchase catalog editing page.</summary>
public partial class PurchaseEditor : UserControl
{
    public PurchaseEditor()
    {
        InitializeComponent();
    }
}
