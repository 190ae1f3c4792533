using System.Diagnostics;
using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.ViewModels;

public sealed class SessionViewModel : ObservableObject
{
    private readonly Stopwatch _stopwatch = new();
    private string _metric = "Ready";
    private string _state = Worker.Idle;
    private string _status = "Idle";

    public ModuleInfo? Active { get; private set; }
    public string? Id { get; private set; }
    public bool Preview { get; private set; }
    public bool Busy => _state is Worker.Starting or Worker.Running or Worker.Stopping;

    public string Name => Active?.Name ?? "No module";

    public string Status => _state switch
    {
        Worker.Starting => _status,
        Worker.Running => "🟢 Running",
        Worker.Stopping => "🟠 Stopping",
        Worker.Failed => "🔴 Failed",
        _ => "Idle"
    };

    public string Color => _state switch
    {
        Worker.Running => "#22C847",
        Worker.Failed => "#FF005D",
        Worker.Starting or Worker.Stopping => "#D0AB00",
        _ => "#2BA3FF"
    };

    public string Elapsed => _stopwatch.Elapsed.ToString(@"hh\:mm\:ss");

    public string Metric
    {
        get => _metric;
        set => SetProperty(ref _metric, value);
    }

    public string Begin(ModuleInfo module, bool preview)
    {
        Active = module;
        // Each session gets a fresh Id, so late events from an earlier session fail Accepts and
        // are dropped.
        Id = Guid.NewGuid().ToString("N");
        Preview = preview;
        Metric = "Ready";
        _status = "Idle";
        _stopwatch.Reset();
        Set(Worker.Starting);
        return Id;
    }

    /// <summary>
    /// Id is null before the first Begin, and the explicit check stops an event with a null
    /// SessionId from matching it.
    /// </summary>
    public bool Accepts(WorkerEvent e) => e.SessionId == Id && Id is not null;

    public void Handle(WorkerEvent e)
    {
        if (!Accepts(e)) return;
        if (e.Type == "State")
        {
            if (e.State == Worker.Starting && !string.IsNullOrWhiteSpace(e.Message)) _status = e.Message!;
            // The clock starts only on the first Running. A repeated Running neither restarts nor
            // resets it, and Stopping leaves it running.
            if (e.State == Worker.Running && !_stopwatch.IsRunning) _stopwatch.Start();
            if (e.State is Worker.Idle or Worker.Failed) _stopwatch.Stop();
            Set(e.State ?? Worker.Idle);
        }
        if (e.Type is "Metric" or "JsStats" or "Log") Metric = e.Message ?? "Ready";
    }

    public void Fail()
    {
        _stopwatch.Stop();
        Set(Worker.Failed);
    }

    private void Set(string state)
    {
        _state = state;
        if (Active is not null) Active.State = state;
        // Each of these reads _state or Active, so every state change refreshes all of them.
        foreach (var property in new[] { nameof(Busy), nameof(Name), nameof(Status), nameof(Color), nameof(Elapsed), nameof(Active) })
            OnPropertyChanged(property);
    }

    public void Tick()
    {
        // Only a running clock changes, so a stopped session raises nothing.
        if (_stopwatch.IsRunning) OnPropertyChanged(nameof(Elapsed));
    }
}
