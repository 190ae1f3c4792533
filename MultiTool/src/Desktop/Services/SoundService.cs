/*
 * Plays configured start and stop sounds from a folder under the application's base directory,
 * keeping one MediaPlayer per file name, matched case-insensitively. Get turns a preference value
 * into a cached or newly opened player. Prepare opens both configured players ahead of time, and
 * Play restarts the chosen one at the preference volume. Dispose closes every cached player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.Services;

public sealed class SoundService : IDisposable
{
	private readonly Dictionary<string, MediaPlayer> _players = new Dictionary<string, MediaPlayer>(StringComparer.OrdinalIgnoreCase);

	private MediaPlayer? _current;

	/// <summary>
	/// Read once at construction, so files added to the folder later are not listed.
	/// </summary>
	private readonly string[] _sounds = (Directory.Exists(DirectoryPath) ? Directory.GetFiles(DirectoryPath, ga.ii.ao()).Select(Path.GetFileName).OfType<string>()
		.ToArray() : Array.Empty<string>());

	public static string DirectoryPath => Path.Combine(AppContext.BaseDirectory, ga.ii.aN(), ga.ii.an(), ga.ii.aO());

	public string[] Sounds => _sounds;

	/// <summary>
	/// Sorted by file name; known files get fixed labels, any other file is labelled with its name
	/// minus the extension.
	/// </summary>
	public SoundChoice[] Choices => Sounds.Order().Select(delegate(string file)
	{
		string label;
		if (file == ga.ii.Fp())
		{
			label = ga.ii.Fu();
		}
		else if (file == ga.ii.FQ())
		{
			label = ga.ii.FV();
		}
		else if (file == ga.ii.FR())
		{
			label = ga.ii.Fv();
		}
		else if (file == ga.ii.Fr())
		{
			label = ga.ii.FW();
		}
		else if (file == ga.ii.Cn())
		{
			label = ga.ii.Fw();
		}
		else if (file == ga.ii.CO())
		{
			label = ga.ii.FX();
		}
		else if (file == ga.ii.Fs())
		{
			label = ga.ii.Fx();
		}
		else if (file == ga.ii.FT())
		{
			label = ga.ii.FY();
		}
		else if (file == ga.ii.FS())
		{
			label = ga.ii.Fy();
		}
		else if (file == ga.ii.FU())
		{
			label = ga.ii.FZ();
		}
		else if (file == ga.ii.Ft())
		{
			label = ga.ii.Fz();
		}
		else if (file == ga.ii.Fq())
		{
			label = ga.ii.fA();
		}
		else
		{
			label = Path.GetFileNameWithoutExtension(file);
		}
		return new SoundChoice(file, label);
	}).ToArray();

	private MediaPlayer? Get(string sound)
	{
		// Only the name part is kept, so a preference value holding a path such as "x\\y.wav"
		// resolves to "y.wav" inside DirectoryPath.
		string fileName = Path.GetFileName(sound);
		string path = Path.Combine(DirectoryPath, fileName);
		// Checked before the cache, so a file removed after caching returns null instead of its
		// old player.
		if (!File.Exists(path))
		{
			return null;
		}
		if (_players.TryGetValue(fileName, out var value))
		{
			return value;
		}
		MediaPlayer mediaPlayer = new MediaPlayer();
		mediaPlayer.Open(new Uri(path));
		_players.Add(fileName, mediaPlayer);
		return mediaPlayer;
	}

	public void Prepare(UserPreferences preferences)
	{
		Get(preferences.StartSound);
		Get(preferences.StopSound);
	}

	public void Play(UserPreferences p, bool start)
	{
		if (!p.SoundsEnabled || Environment.GetCommandLineArgs().Contains(ga.ii.F()))
		{
			return;
		}
		MediaPlayer mediaPlayer = Get(start ? p.StartSound : p.StopSound);
		if (mediaPlayer != null)
		{
			// Stops whatever played last, so at most one sound is audible; replaying the same
			// sound rewinds it.
			_current?.Stop();
			mediaPlayer.Position = TimeSpan.Zero;
			// Volume 0–100 becomes 0.0–1.0; for example 75 gives 0.75 and 150 is clamped to 1.0.
			mediaPlayer.Volume = Math.Clamp((double)p.Volume / 100.0, 0.0, 1.0);
			mediaPlayer.Play();
			_current = mediaPlayer;
		}
	}

	public void Dispose()
	{
		foreach (MediaPlayer value in _players.Values)
		{
			value.Close();
		}
		_players.Clear();
	}
}
