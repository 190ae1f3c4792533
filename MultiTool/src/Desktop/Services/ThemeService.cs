/*
 * Switches the application's shared brush resources between two fixed palettes. Normalize returns
 * one specific name unchanged and maps every other input, null included, to a default name. Apply
 * therefore picks one palette for that name and the other for all else, writing frozen solid and
 * radial gradient brushes under fixed resource keys.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MultiTool.Desktop.Services;

public static class ThemeService
{
	public static string Normalize(string? name)
	{
		if (name != ga.ii.aP())
		{
			return ga.ii.ap();
		}
		return ga.ii.aP();
	}

	public static void Apply(string name)
	{
		// Does nothing when no WPF Application is running.
		if (Application.Current == null)
		{
			return;
		}
		bool flag = Normalize(name) == ga.ii.aP();
		Dictionary<string, string> dictionary = new Dictionary<string, string>
		{
			[ga.ii.aQ()] = (flag ? ga.ii.aR() : ga.ii.aq()),
			[ga.ii.ar()] = (flag ? ga.ii.@as() : ga.ii.aS()),
			[ga.ii.aT()] = (flag ? ga.ii.aU() : ga.ii.at()),
			[ga.ii.au()] = (flag ? ga.ii.av() : ga.ii.aV()),
			[ga.ii.aW()] = (flag ? ga.ii.aX() : ga.ii.aw())
		};
		foreach (var (key, value) in dictionary)
		{
			SolidColorBrush solidColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(value));
			// Frozen brushes cannot be modified and can be shared across threads.
			solidColorBrush.Freeze();
			Application.Current.Resources[key] = solidColorBrush;
		}
		foreach (var (key, value) in new(string, string)[]
		{
			(ga.ii.ax(), flag ? ga.ii.ay() : ga.ii.aY()),
			(ga.ii.aZ(), flag ? ga.ii.BA() : ga.ii.az()),
			(ga.ii.Ba(), flag ? ga.ii.Bb() : ga.ii.BB())
		})
		{
			Color color = (Color)ColorConverter.ConvertFromString(value);
			// Fades from the full color at the center to the same color at zero alpha at the edge.
			RadialGradientBrush radialGradientBrush = new RadialGradientBrush(color, Color.FromArgb(0, color.R, color.G, color.B));
			radialGradientBrush.Freeze();
			Application.Current.Resources[key] = radialGradientBrush;
		}
	}
}
