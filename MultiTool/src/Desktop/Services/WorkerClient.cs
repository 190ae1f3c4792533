/*
 * Starts a worker process from a given directory with its standard streams redirected, then
 * exchanges one JSON object per line with it. StartAsync launches the process and starts two read
 * loops. It then sends a ready message and waits up to 15 seconds for the worker to answer with a
 * "ready" event. Stdout lines are parsed into WorkerEvent objects and raised through
 * EventReceived, while stderr lines are wrapped as "workerStderr" events. SendAsync gives each
 * command an id if it lacks one and writes commands one at a time. The shuttingDown flag, set by
 * DisposeAsync and Abort, mutes read-loop output and exit error reporting.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.Services;

public sealed class WorkerClient : IAsyncDisposable
{
    /// <summary>
    /// Keeps concurrent SendAsync calls from interleaving their lines on the worker's stdin.
    /// </summary>
    private readonly SemaphoreSlim sendGate = new(1, 1);
    private Process? process;
    private Task? stdoutTask;
    private Task? stderrTask;
    /// <summary>
    /// Replaced on each CheckHealthAsync call and completed by the read loop when a
    /// "readyForCommands" event arrives.
    /// </summary>
    private TaskCompletionSource? readyTcs;
    /// <summary>
    /// Completed by a "ready" event or faulted by OnWorkerExited, and it stays in whichever state
    /// comes first. RunContinuationsAsynchronously keeps awaiting code off the read-loop thread.
    /// </summary>
    private readonly TaskCompletionSource handshakeTcs = new(
        TaskCreationOptions.RunContinuationsAsynchronously);
    private bool shuttingDown;
    private bool disposed;
    private ProcessLifetime? lifetime;

    public event EventHandler<WorkerEvent>? EventReceived;
    public event EventHandler<string>? WorkerError;

    public bool IsConnected
    {
        get
        {
            if (shuttingDown)
                return false;
            var proc = process;
            // A worker that exited before the handshake leaves this task faulted, so IsConnected
            // stays false for it.
            return proc != null && !proc.HasExited && handshakeTcs.Task.IsCompletedSuccessfully;
        }
    }

    public async Task StartAsync(string directory)
    {
        var executablePath = Path.Combine(directory, "worker.exe");
        if (!File.Exists(executablePath))
        {
            throw new FileNotFoundException("\u627e\u4e0d\u5230 worker.exe\u3002", executablePath);
        }

        const bool useAppHost = true;
        var startInfo = new ProcessStartInfo
        {
            FileName = useAppHost
                ? executablePath
                : Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
            WorkingDirectory = directory,
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardInputEncoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false),
            StandardOutputEncoding = Encoding.UTF8,
            StandardErrorEncoding = Encoding.UTF8
        };
        if (!useAppHost)
        {
            startInfo.ArgumentList.Add("exec");
            startInfo.ArgumentList.Add(Path.Combine(directory, "MultiTool.Worker.dll"));
        }

        startInfo.Environment["MULTITOOL_WORKER_ROLE"] = "1";
        startInfo.Environment["MULTITOOL_NO_SINGLE_INSTANCE"] = "1";
        startInfo.Environment["MULTITOOL_DATA_DIR"] = SettingsService.DataDirectory;

        process = new Process
        {
            StartInfo = startInfo,
            EnableRaisingEvents = true
        };
        // Attached before Start, with EnableRaisingEvents set, so even an immediate exit faults
        // the handshake.
        process.Exited += OnWorkerExited;
        process.Start();
        lifetime = new ProcessLifetime(process);
        stdoutTask = ReadLoop(process.StandardOutput, stderr: false);
        stderrTask = ReadLoop(process.StandardError, stderr: true);

        // The read loops already run before ready is sent, so the reply can't be missed. The wait
        // throws TimeoutException after 15 seconds, or rethrows the IOException set when the
        // worker exits first.
        await SendAsync(new { type = "ready", version = 1 }).ConfigureAwait(false);
        await handshakeTcs.Task.WaitAsync(TimeSpan.FromSeconds(15))
            .ConfigureAwait(false);
    }

    private async Task ReadLoop(StreamReader reader, bool stderr)
    {
        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };
        try
        {
            // The loop ends when ReadLineAsync returns null at end of stream.
            while (await reader.ReadLineAsync().ConfigureAwait(false) is { } line)
            {
                // During shutdown, lines are still read but discarded, so the pipe keeps draining
                // while the process exits.
                if (shuttingDown)
                {
                    continue;
                }

                if (stderr)
                {
                    EventReceived?.Invoke(this, new WorkerEvent
                    {
                        Type = "workerStderr",
                        Message = line
                    });
                    continue;
                }

                try
                {
                    var evt = JsonSerializer.Deserialize<WorkerEvent>(line, options);
                    if (evt is null) continue;
                    // A "ready" event both completes the handshake and is forwarded to
                    // subscribers.
                    if (evt.Type == "ready")
                    {
                        handshakeTcs.TrySetResult();
                    }
                    if (evt.Type == "readyForCommands")
                    {
                        readyTcs?.TrySetResult();
                    }
                    EventReceived?.Invoke(this, evt);
                }
                catch (JsonException)
                {
                    // The unparsable line itself is not included in this event.
                    EventReceived?.Invoke(this, new WorkerEvent
                    {
                        Type = "workerStderr",
                        Message = "解析 Worker 消息失败："
                    });
                }
            }
        }
        catch (Exception ex) when (ex is IOException or ObjectDisposedException)
        {
            // Stream errors after shutdown has begun are expected and not reported.
            if (!shuttingDown)
                WorkerError?.Invoke(this, ex.Message);
        }
    }

    public async Task SendAsync(object command)
    {
        var proc = process;
        if (proc == null || proc.HasExited)
            throw new IOException("Worker 已退出。");

        // The command must serialize to a JSON object, or AsObject throws. For example, new { type
        // = "shutdown" } becomes {"type":"shutdown","id":"<32 hex digits>"}.
        var obj = JsonSerializer.SerializeToNode(command)!.AsObject();
        if (!obj.ContainsKey("id"))
            obj["id"] = Guid.NewGuid().ToString("N");

        await sendGate.WaitAsync().ConfigureAwait(false);
        try
        {
            // The write and the flush share a 3-second budget, so a stalled pipe throws
            // OperationCanceledException instead of hanging.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(3));
            await proc.StandardInput.WriteLineAsync(obj.ToJsonString().AsMemory(), cts.Token).ConfigureAwait(false);
            await proc.StandardInput.FlushAsync(cts.Token).ConfigureAwait(false);
        }
        finally
        {
            // Released in finally so a failed write doesn't block later senders.
            sendGate.Release();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (disposed)
        {
            return;
        }

        // Set before anything else so the read loops and OnWorkerExited treat the coming exit as
        // expected.
        disposed = true;
        shuttingDown = true;
        var proc = process;
        try
        {
            if (proc is { HasExited: false })
            {
                try
                {
                    await SendAsync(new { type = "shutdown" }).ConfigureAwait(false);
                    // Closing stdin gives the worker end of input after the shutdown command.
                    proc.StandardInput.Close();
                }
                catch (Exception ex) when (ex is IOException or InvalidOperationException or TimeoutException or OperationCanceledException)
                {
                    // Worker may already be gone
                }

                bool graceful;
                try
                {
                    // Allows 10 seconds for a graceful exit before the whole process tree is
                    // killed.
                    await proc.WaitForExitAsync().WaitAsync(TimeSpan.FromSeconds(10)).ConfigureAwait(false);
                    graceful = true;
                }
                catch (TimeoutException)
                {
                    graceful = false;
                }

                if (!graceful)
                {
                    proc.Kill(entireProcessTree: true);
                    await proc.WaitForExitAsync().ConfigureAwait(false);
                }
            }
        }
        finally
        {
            lifetime?.Dispose();
            // The read loops finish once the streams close, so awaiting them drains remaining
            // output before the Process is disposed.
            if (stdoutTask != null) await stdoutTask.ConfigureAwait(false);
            if (stderrTask != null) await stderrTask.ConfigureAwait(false);
            proc?.Dispose();
        }
    }

    /// <summary>
    /// Marks shutdown without sending a shutdown command or waiting, so a later exit is not
    /// reported as an error.
    /// </summary>
    public void Abort()
    {
        shuttingDown = true;
        lifetime?.Dispose();
    }

    private void OnWorkerExited(object? sender, EventArgs e)
    {
        // Has no effect once the handshake has succeeded.
        handshakeTcs.TrySetException(new IOException("Worker 在初始化前退出。"));
        if (!shuttingDown)
        {
            lifetime?.Dispose();
            WorkerError?.Invoke(this, "Worker 进程已退出。");
        }
    }

    public async Task CheckHealthAsync()
    {
        // Sends service.status and waits up to 5 seconds for a "readyForCommands" event, throwing
        // TimeoutException otherwise.
        readyTcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        await SendAsync(new { type = "service.status" }).ConfigureAwait(false);
        await readyTcs.Task.WaitAsync(TimeSpan.FromSeconds(5)).ConfigureAwait(false);
    }
}
