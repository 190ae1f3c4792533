/*
 * Builds the module features section from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Module features section.</summary>
public partial class ModuleFeatures : UserControl
{
    public ModuleFeatures()
    {
        InitializeComponent();
    }
}
