using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.Models;
using MultiTool.Desktop.Services;

namespace MultiTool.Desktop.ViewModels;

/// <summary>Preference editing state. Each change is written to the preferences and saved at once.</summary>
public sealed class SettingsViewModel : ObservableObject
{
    private readonly UserPreferences _preferences;
    private readonly SoundService _sounds;
    /// <summary>
    /// This is called after every accepted change with no batching, so each set writes the
    /// preferences.
    /// </summary>
    private readonly Action _save;

    // The application owns hotkey registration, so notify it when a hotkey changes.
    public event Action? HotkeysChanged;

    private readonly string[] _resolutionOptions;
    private readonly string[] _themeOptions;
    private readonly string[] _backgroundOptions;
    public string[] ResolutionOptions => _resolutionOptions;
    public SoundChoice[] Sounds => _sounds.Choices;

    public string[] ThemeOptions => _themeOptions;
    public string[] BackgroundOptions => _backgroundOptions;

    public SettingsViewModel(UserPreferences preferences, SoundService sounds, Action save)
    {
        _preferences = preferences;
        _sounds = sounds;
        _save = save;
        _resolutionOptions = [Strings.ResolutionAuto, Strings.Resolution1080, Strings.Resolution2K];
        _themeOptions = [Strings.ThemeAuto, Strings.ThemeDark, Strings.ThemeLight];
        _backgroundOptions = [Strings.BackgroundOff, Strings.BackgroundSoft, Strings.BackgroundVivid, Strings.BackgroundShifting, Strings.BackgroundStarry];
        // Test playback uses the current preferences; true plays the start sound and false the
        // stop sound.
        TestStartCommand = new RelayCommand(_ => _sounds.Play(_preferences, true));
        TestStopCommand = new RelayCommand(_ => _sounds.Play(_preferences, false));
    }

    public double BackgroundSpeed
    {
        // Saved values outside 50–200 read clamped (250 reads as 200), and NaN or infinity reads
        // as 100.
        get => double.IsFinite(_preferences.BackgroundSpeed) ? Math.Clamp(_preferences.BackgroundSpeed, 50, 200) : 100;
        set
        {
            // Non-finite input is dropped so the stored value stays a real number.
            if (!double.IsFinite(value)) return;
            _preferences.BackgroundSpeed = Math.Clamp(value, 50, 200);
            OnPropertyChanged(nameof(BackgroundSpeed));
            _save();
        }
    }

    // The selected background style.
    public string BackgroundStyle
    {
        // A saved style that is not in the option list reads as Off.
        get => _backgroundOptions.Contains(_preferences.BackgroundStyle) ? _preferences.BackgroundStyle : Strings.BackgroundOff;
        set
        {
            // Values outside the list are rejected, and an unchanged value does nothing, so
            // nothing is saved twice.
            if (!_backgroundOptions.Contains(value) || value == BackgroundStyle) return;
            _preferences.BackgroundStyle = value;
            OnPropertyChanged(nameof(BackgroundStyle));
            // These three derive from BackgroundStyle and must be raised with it.
            OnPropertyChanged(nameof(IsStarry));
            OnPropertyChanged(nameof(BackgroundDescription));
            OnPropertyChanged(nameof(HasBackground));
            _save();
        }
    }

    // Whether the starry background is selected, used to show its extra controls.
    public bool IsStarry => BackgroundStyle == Strings.BackgroundStarry;

    public string BackgroundDescription => BackgroundStyle switch
    {
        var s when s == Strings.BackgroundSoft => Strings.BackgroundSoftDescription,
        var s when s == Strings.BackgroundVivid => Strings.BackgroundVividDescription,
        var s when s == Strings.BackgroundShifting => Strings.BackgroundShiftingDescription,
        var s when s == Strings.BackgroundStarry => Strings.BackgroundStarryDescription,
        _ => Strings.BackgroundOffDescription
    };

    // How many stars show, from a sparse field to a dense one.
    public int StarDensity
    {
        // The range is 20–100, so a stored 5 reads and saves as 20.
        get => Math.Clamp(_preferences.StarDensity, 20, 100);
        set
        {
            _preferences.StarDensity = Math.Clamp(value, 20, 100);
            OnPropertyChanged(nameof(StarDensity));
            _save();
        }
    }

    // Whether occasional shooting stars streak across.
    public bool ShootingStars
    {
        get => _preferences.ShootingStars;
        set
        {
            _preferences.ShootingStars = value;
            OnPropertyChanged(nameof(ShootingStars));
            _save();
        }
    }

    // Whether any background style is active, to hide the backdrop options when Off.
    public bool HasBackground => BackgroundStyle != Strings.BackgroundOff;

    public double BackgroundIntensity
    {
        // Keep the background subdued unless the user raised it deliberately.
        get => double.IsFinite(_preferences.BackgroundIntensity) ? Math.Clamp(_preferences.BackgroundIntensity, 0, 100) : 35;
        set
        {
            // As with BackgroundSpeed, non-finite input is ignored and the rest is clamped, here
            // to 0–100.
            if (!double.IsFinite(value)) return;
            _preferences.BackgroundIntensity = Math.Clamp(value, 0, 100);
            OnPropertyChanged(nameof(BackgroundIntensity));
            _save();
        }
    }

    public bool BackgroundMotion
    {
        get => _preferences.BackgroundMotion;
        set
        {
            if (value == _preferences.BackgroundMotion) return;
            _preferences.BackgroundMotion = value;
            OnPropertyChanged(nameof(BackgroundMotion));
            _save();
        }
    }

    public string Theme
    {
        get => ThemeService.Normalize(_preferences.Theme);
        set
        {
            // The value is normalized before comparing, so a spelling that maps to the stored
            // theme neither reapplies nor saves.
            var normalized = ThemeService.Normalize(value);
            if (_preferences.Theme == normalized) return;
            _preferences.Theme = normalized;
            // The theme is applied live, before the save.
            ThemeService.Apply(normalized);
            OnPropertyChanged(nameof(Theme));
            _save();
        }
    }

    public string Resolution
    {
        get => _preferences.Resolution;
        set
        {
            if (value == _preferences.Resolution) return;
            _preferences.Resolution = value;
            OnPropertyChanged(nameof(Resolution));
            _save();
        }
    }

    // Keyboard chords that trigger start and stop from anywhere.
    public string StartHotkey
    {
        get => _preferences.StartHotkey;
        set
        {
            if (value == _preferences.StartHotkey) return;
            _preferences.StartHotkey = value;
            OnPropertyChanged(nameof(StartHotkey));
            // This is raised before the save, and handlers read the new chord from the
            // preferences. The value is stored as typed, without parsing.
            HotkeysChanged?.Invoke();
            _save();
        }
    }

    public string StopHotkey
    {
        get => _preferences.StopHotkey;
        set
        {
            if (value == _preferences.StopHotkey) return;
            _preferences.StopHotkey = value;
            OnPropertyChanged(nameof(StopHotkey));
            HotkeysChanged?.Invoke();
            _save();
        }
    }

    public bool SoundsEnabled
    {
        get => _preferences.SoundsEnabled;
        set
        {
            _preferences.SoundsEnabled = value;
            OnPropertyChanged(nameof(SoundsEnabled));
            _save();
        }
    }

    public bool LaunchMinimized
    {
        get => _preferences.LaunchMinimized;
        set
        {
            _preferences.LaunchMinimized = value;
            OnPropertyChanged(nameof(LaunchMinimized));
            _save();
        }
    }

    public string StartSound
    {
        get => _preferences.StartSound;
        set
        {
            // A null selection is ignored and the last sound is kept.
            if (value is null) return;
            _preferences.StartSound = value;
            // Prepare runs after the choice is stored, so it reads the new sound.
            _sounds.Prepare(_preferences);
            OnPropertyChanged(nameof(StartSound));
            _save();
        }
    }

    public string StopSound
    {
        get => _preferences.StopSound;
        set
        {
            if (value is null) return;
            _preferences.StopSound = value;
            _sounds.Prepare(_preferences);
            OnPropertyChanged(nameof(StopSound));
            _save();
        }
    }

    public double Volume
    {
        get => _preferences.Volume;
        set
        {
            // The value is stored clamped to 0–100, and the getter returns the stored value
            // unchanged.
            _preferences.Volume = Math.Clamp(value, 0, 100);
            OnPropertyChanged(nameof(Volume));
            _save();
        }
    }

    public RelayCommand TestStartCommand { get; }
    public RelayCommand TestStopCommand { get; }
}
