/*
 * A bindable setting that holds its value as text or a bool. Its editor kind, step size, range and
 * validation message all come from Kind, Minimum, Maximum and Options. Restore loads a stored JSON
 * value, Value hands it back, and every accepted change to TextValue or BoolValue raises Changed.
 * Increase and decrease write through SliderValue, so they store formatted text and pass through
 * the same Error checks as typed input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using MultiTool.Desktop.Infrastructure;

namespace MultiTool.Desktop.Models;

public sealed class SettingField : ObservableObject
{
    private readonly RelayCommand _decrease;
    private readonly RelayCommand _increase;

    public SettingField()
    {
        _decrease = new RelayCommand(_ => Nudge(-1));
        _increase = new RelayCommand(_ => Nudge(1));
    }

    public RelayCommand DecreaseCommand => _decrease;
    public RelayCommand IncreaseCommand => _increase;

    private void Nudge(int direction)
    {
        // SliderValue already falls back to Minimum on text it can't parse, but an oversized
        // number can parse to infinity, and that case also restarts from Minimum. With range
        // 0..10, Step 1 and text "10", Increase clamps 11 back to 10.
        var current = double.IsFinite(SliderValue) ? SliderValue : Minimum;
        SliderValue = Math.Clamp(current + direction * Step, Minimum, Maximum);
    }
    private JsonElement _default;
    private double _min, _max;
    private bool _isAvailable = true;

    public bool IsAvailable
    {
        get => _isAvailable;
        set => SetProperty(ref _isAvailable, value);
    }
    public string Key { get; set; } = ga.ii.z();
    public string Label { get; set; } = ga.ii.z();
    public string Hint { get; set; } = ga.ii.z();

    public bool HasHint => !string.IsNullOrEmpty(Hint);
    public string Kind { get; set; } = ga.ii.z();
    public string Group { get; set; } = ga.ii.z();
    public Dictionary<string, string> Aliases { get; set; } = new();
    public List<string> Options { get; set; } = new();
    /// <summary>
    /// Setting Default or Minimum raises no notification. Maximum raises one for each of the eight
    /// dependent properties listed below.
    /// </summary>
    public JsonElement Default { get => _default; set => _default = value; }
    public double Minimum { get => _min; set => _min = value; }
    public double Maximum
    {
        get => _max;
        set
        {
            if (SetProperty(ref _max, value))
                foreach (var name in new[]
                {
                    ga.ii.fp(), ga.ii.fi(), ga.ii.fQ(), ga.ii.fq(), ga.ii.fR(), ga.ii.fr(), ga.ii.fS(), ga.ii.fs(),
                })
                    OnPropertyChanged(name);
        }
    }

    private string _text = ga.ii.z();
    public string TextValue
    {
        get => _text;
        set
        {
            // A null value is ignored. A real change refreshes four dependent properties and then
            // raises Changed.
            if (value is not null && SetProperty(ref _text, value))
            {
                OnPropertyChanged(ga.ii.ft());
                OnPropertyChanged(ga.ii.fU());
                OnPropertyChanged(ga.ii.fp());
                OnPropertyChanged(ga.ii.fi());
                Changed?.Invoke();
            }
        }
    }

    private bool _boolValue;
    public bool BoolValue
    {
        get => _boolValue;
        set { if (SetProperty(ref _boolValue, value)) Changed?.Invoke(); }
    }

    public event Action? Changed;

    public bool IsToggle => Kind == ga.ii.fV();
    public bool IsChoice => Kind == ga.ii.fv();
    /// <summary>
    /// Up to three options, each at most 20 characters, show as segments. Anything else becomes a
    /// dropdown.
    /// </summary>
    public bool IsSegmentedChoice => IsChoice && Options.Count <= 3 && Options.All(option => option.Length <= 20);
    public bool IsDropdownChoice => IsChoice && !IsSegmentedChoice;
    public bool IsInput => Kind == ga.ii.fW() || Kind == ga.ii.fw();
    /// <summary>
    /// Step drops below 1 only when Maximum ≤ 1 and Minimum &lt; 1. So 0..1 is a slider with step
    /// 0.01, while 0..100 steps by 1. A 1..5 range always has Step 1, so a level is never a slider.
    /// </summary>
    public bool IsSlider => Kind == ga.ii.fW() && Step < 1;
    /// Levels are the five values of the range 1..5.
    public bool IsLevel => Kind == ga.ii.fW() && Minimum == 1 && Maximum == 5 && Key != ga.ii.BY();
    public bool IsStepper => Kind == ga.ii.fW() && !IsSlider && !IsLevel;
    public bool IsTextInput => Kind == ga.ii.fw();
    public string[] Levels => IsLevel ? [ga.ii.fh(), ga.ii.fX(), ga.ii.fx(), ga.ii.fY(), ga.ii.cY()] : [];

    /// A level replaces the free numeric entry.
    public string? SelectedLevel
    {
        // Stays null while the text is invalid, so no level shows as chosen. The setter writes
        // only a non-null value that differs, which avoids a redundant Changed.
        get => !IsLevel || HasError
            ? null
            : SliderValue.ToString(ga.ii.fk(), System.Globalization.CultureInfo.InvariantCulture);
        set { if (value is not null && value != SelectedLevel) TextValue = value; }
    }

    public string RangeHint => $"{ga.ii.fy()}{Minimum.ToString(ga.ii.Ew())}{ga.ii.fZ()}{Maximum.ToString(ga.ii.Ew())}";
    public double Step => Kind == ga.ii.fW() && Maximum <= 1 && Minimum < 1 ? 0.01 : 1;

    /// TextValue converted into double for sliders.
    public double SliderValue
    {
        // Commas become dots before an invariant parse, so "0,5" reads as 0.5, and text it can't
        // parse reads as Minimum. The setter picks its number pattern by whether Step is
        // fractional.
        get => double.TryParse(TextValue.Replace(',', '.'),
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out var v)
            ? v : Minimum;
        set => TextValue = value.ToString(Step < 1 ? ga.ii.fz() : ga.ii.fk(),
            System.Globalization.CultureInfo.InvariantCulture);
    }

    /// Empty when the value is valid.
    public string ValidationMessage => Error() ?? ga.ii.z();
    /// <summary>
    /// A whitespace-only message counts as no error.
    /// </summary>
    public bool HasError => !string.IsNullOrWhiteSpace(ValidationMessage);

    public void Restore(JsonElement value)
    {
        if (IsToggle)
        {
            BoolValue = value.ValueKind == JsonValueKind.True;
            return;
        }

        // A JSON string is used as it is, and any other value as its raw text, so 3 becomes "3". A
        // matching alias then replaces that text. Like user input, this raises Changed.
        var text = value.ValueKind is JsonValueKind.String ? value.GetString() ?? ga.ii.z() : value.ToString();
        TextValue = Aliases.GetValueOrDefault(text, text);
    }

    public object? Value() => IsToggle ? BoolValue : TextValue;

    public string? Error()
    {
        if (Kind == ga.ii.fv() && !Options.Contains(TextValue))
            return ga.ii.GA();
        // Text must be non-blank and at most 32 characters after trimming.
        if (Kind == ga.ii.fw() && (string.IsNullOrWhiteSpace(TextValue) || TextValue.Trim().Length > 32))
            return ga.ii.Ga();
        if (Kind != ga.ii.fW())
            return null;

        // Rejects numbers that don't parse, infinite values, values out of range and, when Step is
        // 1, fractions. With range 1..5, "2.5" fails, and with range 0..1, "0.25" passes.
        var ok = double.TryParse(TextValue.Replace(',', '.'),
                     System.Globalization.NumberStyles.Float,
                     System.Globalization.CultureInfo.InvariantCulture, out var number) &&
                 double.IsFinite(number);
        return !ok || number < Minimum || number > Maximum ||
               Step == 1 && number != Math.Truncate(number)
            ? $"{Label}{ga.ii.GB()}{Minimum}{ga.ii.fZ()}{Maximum}"
            : null;
    }
}
