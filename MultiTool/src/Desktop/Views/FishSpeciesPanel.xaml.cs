/*
 * Builds the fish species selection panel from the layout its markup declares.
 */
using System.Windows.Controls;

namespace MultiTool.Desktop.Views;

/// <summary>Fish species selection panel.</summary>
public partial class FishSpeciesPanel : UserControl
{
    public FishSpeciesPanel()
    {
        InitializeComponent();
    }
}
