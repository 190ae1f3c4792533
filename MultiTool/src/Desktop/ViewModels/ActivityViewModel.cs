/*
 * Keeps a rolling activity log and runs a diagnostics request and reply exchange for a bound view.
 * Submitting sends a message with a fresh request id through the injected send delegate, then
 * waits on a TaskCompletionSource that Handle completes when an event with the same id arrives, or
 * that Disconnect faults. Toggling Diagnostics sends a configuration message and clears the
 * running flag until HandleDiagnostics reports the worker's state. A submit goes out only while
 * diagnostics are both enabled and running.
 */
using System.Collections.ObjectModel;
using System.Windows;
using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.Models;
namespace MultiTool.Desktop.ViewModels;
public sealed class ActivityViewModel : ObservableObject
{
    private readonly ObservableCollection<ActivityItem> _items = new();
    public ObservableCollection<ActivityItem> Items => _items;
    private string _note=ga.ii.z(), _support=ga.ii.z(), _code=ga.ii.z();
    private string? _requestId;
    private bool _sending, _diag, _diagRunning;
    /// <summary>
    /// Pending reply for the submit in flight, or null between submits, so Handle and Disconnect
    /// then do nothing.
    /// </summary>
    private TaskCompletionSource<WorkerEvent>? _response;
    private readonly Func<object, Task> _sendDiag;
    private readonly RelayCommand _submit, _copy;
    public ActivityViewModel(Func<object, Task> send){_sendDiag=send;_submit=new(async _=>
    {
        // Blocks re-entry even if the command is invoked while CanExecute is false.
        if(Sending)return;
        if(!_diag){Support=ga.ii.Gb();return;}
        if(!_diagRunning){Support=ga.ii.GC();return;}
        Sending=true;Support=ga.ii.Gc();Code=ga.ii.z();_requestId=Guid.NewGuid().ToString(ga.ii.i());
        // Asynchronous continuations keep the rest of this handler from running inline inside the
        // TrySetResult call in Handle or Disconnect.
        _response=new(TaskCreationOptions.RunContinuationsAsynchronously);
        try
        {
            await _sendDiag(new { type = ga.ii.GD(), note = Note.Trim(), request_id=_requestId });
            // After 25 seconds WaitAsync throws TimeoutException, which the catch turns into its
            // own message; other failures show their exception text.
            var e=await _response.Task.WaitAsync(TimeSpan.FromSeconds(25));
            Support=e.Message??ga.ii.z();Code=e.Code??ga.ii.z();
        }
        catch(Exception ex){Support=ex is TimeoutException ? ga.ii.Gd() : ex.Message;}
        finally{Sending=false;_response=null;}
    },_=>!Sending);_copy=new(_=>{if(Code.Length>0)Clipboard.SetText(Code);},_=>Code.Length>0);}
    public RelayCommand SubmitCommand=>_submit;public RelayCommand CopyCodeCommand=>_copy;
    public string Note{get=>_note;set{SetProperty(ref _note,value);SubmitCommand.RaiseCanExecuteChanged();}}public string Support{get=>_support;private set=>SetProperty(ref _support,value);}public string Code{get=>_code;private set{SetProperty(ref _code,value);CopyCodeCommand.RaiseCanExecuteChanged();}}
    public string SubmitText=>_sending?ga.ii.DD():ga.ii.Dc();
    public string CollectionStatus=>Diagnostics?(_diagRunning?ga.ii.DE():ga.ii.Dd()):ga.ii.De();
    public bool Sending{get=>_sending;private set{SetProperty(ref _sending,value);OnPropertyChanged(ga.ii.Df());SubmitCommand.RaiseCanExecuteChanged();}}
    /// <summary>
    /// Only a real change resets the running flag and starts configuration without awaiting it,
    /// since ConfigureDiagnosticsAsync handles its own failures.
    /// </summary>
    public bool Diagnostics{get=>_diag;set{if(SetProperty(ref _diag,value)){_diagRunning=false;OnPropertyChanged(ga.ii.Dg());SubmitCommand.RaiseCanExecuteChanged();_=ConfigureDiagnosticsAsync(value);}}}
    private async Task ConfigureDiagnosticsAsync(bool enabled)
    {
        try{await _sendDiag(new { type = ga.ii.EF(), enabled });}
        catch(Exception ex){_diag=false;OnPropertyChanged(ga.ii.DG());OnPropertyChanged(ga.ii.Dg());Support=ex.Message;SubmitCommand.RaiseCanExecuteChanged();}
    }
    /// <summary>
    /// Add keeps at most 500 entries by dropping the oldest first. Handle ignores replies whose id
    /// differs from the current request. HandleDiagnostics counts as running only while Diagnostics
    /// is on.
    /// </summary>
    public void Add(string title,string message,bool error=false){_items.Add(new ActivityItem(DateTime.Now.ToString(ga.ii.DH()),title,message,error?ga.ii.DI():ga.ii.Dh()));while(_items.Count>500)_items.RemoveAt(0);}public void Handle(WorkerEvent e){if(e.RequestId==_requestId)_response?.TrySetResult(e);}public void HandleDiagnostics(WorkerEvent e){_diagRunning=Diagnostics && e.State==ga.ii.cP();OnPropertyChanged(ga.ii.Dg());SubmitCommand.RaiseCanExecuteChanged();}public void Disconnect(){_response?.TrySetException(new IOException(ga.ii.Di()));Sending=false;_diag=false;_diagRunning=false;OnPropertyChanged(ga.ii.DG());OnPropertyChanged(ga.ii.Dg());SubmitCommand.RaiseCanExecuteChanged();}
}
