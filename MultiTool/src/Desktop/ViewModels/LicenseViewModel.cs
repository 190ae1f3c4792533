/*
 * Manages the license window's state and turns its commands into request/response exchanges with a
 * worker. SendAsync sends a message that carries a new request id, then waits up to 20 seconds for
 * Handle to receive a matching WorkerEvent. Handle also accepts unsolicited events while no
 * request is in flight. Busy and _pending together allow only one exchange at a time, and Busy
 * enables or disables the commands. Each result sets Licensed, LicenseType and AllowedGames, which
 * CanUseModule and CanUsePremium then read to decide module access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.ViewModels;

/// <summary>
/// Estado y comandos de la ventana de licencia.
/// </summary>
public sealed class LicenseViewModel : ObservableObject
{
    /// <summary>
    /// Supplied by the constructor's caller. Awaiting it only covers sending the message; the reply
    /// comes back separately through Handle.
    /// </summary>
    private readonly Func<object, Task> _send;
    private bool _busy;
    /// <summary>
    /// The id of the latest request. Handle drops any event whose RequestId differs from it while a
    /// request is busy.
    /// </summary>
    private string _requestId;
    /// <summary>
    /// Non-null only while SendAsync is waiting. SendAsync's finally block clears it, and
    /// Disconnect faults it.
    /// </summary>
    private TaskCompletionSource<WorkerEvent> _pending;

    /// <summary>Se lanza cuando una petición termina con una licencia válida y con juegos permitidos.</summary>
    public event Action AccessGranted;

    /// <summary>Se lanza al pedir cerrar sesión desde la ventana.</summary>
    public event Action SignOutRequested;

    private string _key = ga.ii.z();
    private string _state = ga.ii.Do();
    private string _detail = ga.ii.DP();
    private string _hwid = ga.ii.z();
    private string _expires = ga.ii.Dp();
    private List<string> _allowedGames = new List<string>();
    private string _licenseType = ga.ii.z();
    private readonly RelayCommand _activateCommand;
    private readonly RelayCommand _trialCommand;
    private readonly RelayCommand _refreshCommand;
    private readonly RelayCommand _signOutCommand;
    private readonly RelayCommand _copyCommand;
    private bool _licensed;

    /// <summary><c>send</c> entrega un mensaje al worker; la respuesta llega por <see cref="Handle"/>.</summary>
    public LicenseViewModel(Func<object, Task> send)
    {
        _send = send;
        _activateCommand = new RelayCommand(async delegate
        {
            // The key is trimmed before sending. The can-execute check below keeps this command
            // disabled for a blank key.
            await SendAsync(ga.ii.Dz(), Key.Trim());
        }, (object e) => !Busy && !string.IsNullOrWhiteSpace(Key));
        _trialCommand = new RelayCommand(async delegate
        {
            await SendAsync(ga.ii.GG());
        }, (object e) => !Busy);
        _refreshCommand = new RelayCommand(async delegate
        {
            await SendAsync(ga.ii.Dz());
        }, (object e) => !Busy);
        _signOutCommand = new RelayCommand(delegate
        {
            SignOutRequested?.Invoke();
        }, (object e) => !Busy);
        _copyCommand = new RelayCommand(delegate
        {
            if (!string.IsNullOrEmpty(Hwid))
            {
                Clipboard.SetText(Hwid);
            }
        }, null);
    }

    public RelayCommand ActivateCommand => _activateCommand;

    public RelayCommand TrialCommand => _trialCommand;

    public RelayCommand RefreshCommand => _refreshCommand;

    public RelayCommand SignOutCommand => _signOutCommand;

    public RelayCommand CopyCommand => _copyCommand;

    public bool Licensed
    {
        get
        {
            return _licensed;
        }
        private set
        {
            _licensed = value;
        }
    }

    public List<string> AllowedGames
    {
        get
        {
            return _allowedGames;
        }
        private set
        {
            _allowedGames = value;
        }
    }

    public string LicenseType
    {
        get
        {
            return _licenseType;
        }
        private set
        {
            _licenseType = value;
        }
    }

    /// <summary>
    /// Maps LicenseType to display text. The five license types accepted by Handle each get their
    /// own text, and any other value, including the cleared type, gets the fallback.
    /// </summary>
    public string AccessDescription => LicenseType switch
    {
        var s when s == ga.ii.DQ() => ga.ii.Dr(),
        var s when s == ga.ii.Dq() => ga.ii.DS(),
        var s when s == ga.ii.DR() => ga.ii.Ds(),
        var s when s == ga.ii.bu() => ga.ii.DT(),
        var s when s == ga.ii.bV() => ga.ii.Dt(),
        _ => ga.ii.DU(),
    };

    /// <summary>Si el usuario puede usar el módulo: licencia del juego y tipo activo.</summary>
    public bool CanUseModule(ModuleInfo module)
    {
        // Needs an active license and the module's game in AllowedGames. The first two license
        // types unlock all modules, except that the second excludes thief modules. Each remaining
        // type unlocks only modules whose matching flag is set, and an unknown type unlocks
        // nothing.
        return Licensed && AllowedGames.Contains(module.Game) && (LicenseType == ga.ii.DQ() || (LicenseType == ga.ii.Dq() && !module.IsThief) || (LicenseType switch
        {
            var s when s == ga.ii.DR() => module.IsMine,
            var s when s == ga.ii.bu() => module.IsThief,
            var s when s == ga.ii.bV() => module.IsHunt,
            _ => false,
        }));
    }

    public bool CanUsePremium(ModuleInfo module)
    {
        // Uses the same rules as CanUseModule but excludes the second license type, which
        // therefore never gets premium access.
        return CanUseModule(module) && LicenseType != ga.ii.Dq();
    }

    public string Games
    {
        get
        {
            if (AllowedGames.Count != 0)
            {
                // Each allowed game is mapped to a label: one specific game id gets its own label
                // and every other id gets a shared one. The labels are joined with a separator. An
                // empty list returns the fallback text below instead.
                return string.Join(ga.ii.Du(), from g in AllowedGames
                                               select g switch
                                               {
                                                   var s when s == ga.ii.dg() => ga.ii.Cm(),
                                                   _ => ga.ii.dq(),
                                               });
            }
            return ga.ii.DV();
        }
    }

    public string Key
    {
        get
        {
            return _key;
        }
        set
        {
            // ActivateCommand's can-execute depends on Key, so it is re-evaluated only when the
            // value actually changes.
            if (SetProperty(ref _key, value, ga.ii.Dv()))
            {
                ActivateCommand.RaiseCanExecuteChanged();
            }
        }
    }

    public string State
    {
        get
        {
            return _state;
        }
        private set
        {
            SetProperty(ref _state, value, ga.ii.DW());
        }
    }

    public string Detail
    {
        get
        {
            return _detail;
        }
        private set
        {
            SetProperty(ref _detail, value, ga.ii.Dw());
        }
    }

    public string Hwid
    {
        get
        {
            return _hwid;
        }
        private set
        {
            SetProperty(ref _hwid, value, ga.ii.DX());
        }
    }

    public string Expires
    {
        get
        {
            return _expires;
        }
        private set
        {
            SetProperty(ref _expires, value, ga.ii.Dx());
        }
    }

    public bool Busy
    {
        get
        {
            return _busy;
        }
        private set
        {
            SetProperty(ref _busy, value, ga.ii.Dl());
            // Raises a second change notification every time Busy is set, even if SetProperty
            // found no change, because ActionText is derived from Busy.
            OnPropertyChanged(ga.ii.DY());
            // CopyCommand is left out of this loop because its can-execute is null and never reads
            // Busy.
            foreach (RelayCommand command in new RelayCommand[] { ActivateCommand, TrialCommand, RefreshCommand, SignOutCommand })
            {
                command.RaiseCanExecuteChanged();
            }
        }
    }

    public string ActionText
    {
        get
        {
            if (!Busy)
            {
                return ga.ii.Dy();
            }
            return ga.ii.DZ();
        }
    }

    /// <summary>Comprueba si queda una activación guardada.</summary>
    public Task CheckSavedAsync()
    {
        return SendAsync(ga.ii.Dz());
    }

    /// <summary>Pide al worker desactivar la licencia y devuelve si lo confirmó.</summary>
    public async Task<bool> SignOutAsync()
    {
        // A null result, from a rejected, timed-out or failed send, compares unequal, so the
        // method returns false.
        return (await SendAsync(ga.ii.Gg()))?.State == ga.ii.GI();
    }

    private async Task<WorkerEvent> SendAsync(string command, string key = "")
    {
        // Rejects overlapping calls by returning null without sending anything. Callers therefore
        // see the same result as for a failure.
        if (Busy || _pending != null)
        {
            return null;
        }
        Busy = true;
        _requestId = Guid.NewGuid().ToString(ga.ii.i());
        // RunContinuationsAsynchronously stops Handle's TrySetResult from running the rest of this
        // method inline, in the middle of Handle's own updates.
        TaskCompletionSource<WorkerEvent> pending = new TaskCompletionSource<WorkerEvent>(TaskCreationOptions.RunContinuationsAsynchronously);
        _pending = pending;
        try
        {
            Detail = (command == ga.ii.Gg()) ? ga.ii.GH() : ga.ii.cw();
            await _send(new
            {
                cmd = command,
                key = key,
                requestId = _requestId
            });
            // Handle has already applied this event before the wait completes, so Licensed already
            // reflects this response.
            WorkerEvent result = await pending.Task.WaitAsync(TimeSpan.FromSeconds(20.0));
            if (Licensed && result.AllowedGames?.Count > 0)
            {
                AccessGranted?.Invoke();
            }
            return result;
        }
        catch (Exception ex)
        {
            State = ga.ii.dE();
            // A timeout shows dedicated text. Any other exception shows its own message, including
            // the one Disconnect uses to fault the request.
            Detail = (ex is TimeoutException) ? ga.ii.Gh() : ex.Message;
            return null;
        }
        finally
        {
            // Clears _pending only if it still holds this request's source, so a newer request's
            // source is never discarded.
            if (_pending == pending)
            {
                _pending = null;
            }
            Busy = false;
        }
    }

    public void Disconnect()
    {
        // Faulting the pending source ends SendAsync's wait at once through its catch block.
        // _pending itself is cleared by SendAsync's finally block.
        _pending?.TrySetException(new InvalidOperationException(ga.ii.dA()));
        Busy = false;
    }

    /// <summary>Recibe el evento del worker y actualiza el estado visible.</summary>
    public void Handle(WorkerEvent e)
    {
        // While busy, or whenever an event carries a request id, the event must match _requestId.
        // An unsolicited event without an id is accepted only when idle.
        if (Busy || e.RequestId != null)
        {
            string requestId = e.RequestId;
            if (requestId != _requestId)
            {
                return;
            }
        }
        Detail = e.Message ?? ga.ii.z();
        if (!string.IsNullOrEmpty(e.Hwid))
        {
            Hwid = e.Hwid;
        }
        // This state is treated as progress. It sets Busy and returns early, leaving the pending
        // request waiting for a later event.
        if (e.State == ga.ii.cW())
        {
            Busy = true;
            State = ga.ii.da();
            return;
        }
        if (_pending == null)
        {
            Busy = false;
        }
        // The event counts as licensed only if it has one of two states and one of the five known
        // license types. Anything else resets the type and game list below.
        Licensed = (e.State == ga.ii.dB() || e.State == ga.ii.db()) && e.LicenseType switch
        {
            var s when s == ga.ii.DQ() => true,
            var s when s == ga.ii.Dq() => true,
            var s when s == ga.ii.DR() => true,
            var s when s == ga.ii.bu() => true,
            var s when s == ga.ii.bV() => true,
            _ => false,
        };
        LicenseType = (Licensed ? e.LicenseType : ga.ii.z());
        AllowedGames = (Licensed ? (e.AllowedGames ?? new List<string>()) : new List<string>());
        State = e.State switch
        {
            var s when s == ga.ii.dB() => ga.ii.dc(),
            var s when s == ga.ii.db() => ga.ii.dD(),
            var s when s == ga.ii.dC() => ga.ii.dd(),
            var s when s == ga.ii.cR() => ga.ii.dE(),
            _ => ga.ii.Do(),
        };
        // Keeps only the text before the first 'T' or space, so a timestamp keeps just its date
        // part. A null Expires gives the fallback text.
        Expires = e.Expires?.Split(new char[2] { 'T', ' ' })[0] ?? ga.ii.Dp();
        if (Licensed)
        {
            Key = ga.ii.z();
        }
        // The Licensed, LicenseType and AllowedGames setters raise no notifications, so four
        // change notifications are raised here by name after all updates are done.
        OnPropertyChanged(ga.ii.de());
        OnPropertyChanged(ga.ii.dF());
        OnPropertyChanged(ga.ii.df());
        OnPropertyChanged(ga.ii.dG());
        // Completes the waiting request only after all state above is applied. TrySetResult does
        // nothing if nothing is pending or the request was already faulted.
        if (e.RequestId == _requestId)
        {
            _pending?.TrySetResult(e);
        }
    }
}
