/*
 * Holds user settings as a mutable object whose property initializers supply the defaults. The
 * JsonElement values suit System.Text.Json. Module and craft-profile settings are kept as raw JSON
 * keyed by strings, so this class does not fix their shape.
 */
using System.Text.Json;

namespace MultiTool.Desktop.Models;

public sealed class UserPreferences
{
    /// <summary>
    /// A new instance starts at 3, but deserialized data can carry another value.
    /// </summary>
    public int SchemaVersion { get; set; } = 3;
    public string BackgroundStyle { get; set; } = "stars";
    public double BackgroundIntensity { get; set; } = 35;
    public bool BackgroundMotion { get; set; } = true;
    public int StarDensity { get; set; } = 50;
    public bool ShootingStars { get; set; } = true;
    public double BackgroundSpeed { get; set; } = 100;
    public string Theme { get; set; } = "auto";
    public string SelectedGame { get; set; } = "Sol's RNG";
    public string SelectedModule { get; set; } = "Sol's RNG";
    public bool SoundsEnabled { get; set; } = true;
    public string StartSound { get; set; } = "success";
    public string StopSound { get; set; } = "bell";
    public double Volume { get; set; } = 50;
    public bool LaunchMinimized { get; set; }
    public string Resolution { get; set; } = "1366x768";
    public string StartHotkey { get; set; } = "Alt+P";
    public string StopHotkey { get; set; } = "Alt+O";
    /// <summary>
    /// The outer key selects a module and the inner key a setting, and each value stays an untyped
    /// JsonElement until it is read.
    /// </summary>
    public Dictionary<string, Dictionary<string, JsonElement>> Modules { get; set; } = new();
    /// <summary>
    /// This has one more level of string keys than Modules.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<string, JsonElement>>> CraftProfiles { get; set; } = new();
    /// <summary>
    /// Totals are kept per string key, separately from the overall PurchasedQuantity and
    /// PurchasedSpent counters.
    /// </summary>
    public Dictionary<string, PurchaseStatistics> PurchaseStatistics { get; set; } = new();
    public long PurchasedQuantity { get; set; }
    public long PurchasedSpent { get; set; }
}

public sealed class PurchaseStatistics
{
    public long Quantity { get; set; }
    public long Spent { get; set; }
}
