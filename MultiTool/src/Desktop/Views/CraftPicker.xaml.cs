/*
 * Builds the craft item picker from the layout its markup declares, with no other setup.
 */
using System.Windows.Controls;
using MultiTool.Desktop.Infrastructure;

namespace MultiTool.Desktop.Views;

/// <summary>Craft item picker.</summary>
public partial class CraftPicker : UserControl
{
    public CraftPicker()
    {
        InitializeComponent();
    }
}
