/*
 * Writes log entries to a dump file as one JSON object per line, and keeps that file to a bounded
 * number of lines. Each public log method passes through Write or WriteRaw, which serialize a
 * payload stamped with a UTC round-trip timestamp and hand the line to FlushLine. FlushLine
 * appends under a lock and increments a running line counter. Once the counter passes
 * MaxRetainedLines, it rewrites the file so that only the newest lines remain.
 */
using System.Collections;
using System.Text.Json;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;

namespace ValnoNor.ClientsV2.ClientLib.Logging;

public sealed partial class ClientsV2NativeCtLogger : ICtLogger {
	/// <summary>
	/// The path is resolved again on every read, with no override, so it reflects the environment
	/// variable as it is at that moment.
	/// </summary>
	public static string LogDumpPath => ResolveLogDumpPath(null);

	public event EventHandler<CtLoggerEvent>? OnLogInserted;

	static ClientsV2NativeCtLogger() {
		JsonOptions = new JsonSerializerOptions();
	}

	public void LogError(Exception ex, string? message = null, Dictionary<string, object>? data = null, string? eventName = null) {
		// When message is null, the exception's own message becomes the entry text.
		Write("ERROR", message ?? ex?.Message, data, eventName, ex);
	}

	public void LogInfo(string message, object[]? args = null, Dictionary<string, object>? data = null, string? eventName = null) {
		Write("INFO", message, data, eventName, null);
	}

	public void LogDebug(string message, object[]? args = null, Dictionary<string, object>? data = null, string? eventName = null) {
		// Debug entries are discarded before serialization unless EnableDebug is set.
		if (!EnableDebug) {
			return;
		}
		Write("DEBUG", message, data, eventName, null);
	}

	public void LogAudit(string message, string eventName, bool essential, Dictionary<string, object>? data = null) {
		Write("AUDIT", message, data, eventName, null);
	}

	public void LogAnalytics(string eventName, IDictionary dataAbstract) { }

	public void LogAnalytics(string eventName, Dictionary<string, object>? data = null) { }

	public void WriteRaw(string message) {
		var payload = new {
			createdTime = DateTime.UtcNow.ToString("O"),
			level = "HOST",
			message
		};
		FlushLine(JsonSerializer.Serialize(payload, JsonOptions));
	}

	private void Write(string level, string? message, Dictionary<string, object>? data, string? eventName, Exception? ex) {
		var payload = new {
			createdTime = DateTime.UtcNow.ToString("O"),
			level,
			eventName,
			message,
			data,
			exception = ex?.ToString()
		};

		var line = JsonSerializer.Serialize(payload, JsonOptions);
		FlushLine(line);
	}

	private void FlushLine(string line) {
		// Holding the lock across the append, the counter update and any trim stops another writer
		// from appending between the read and the rewrite inside TrimToMaxLines.
		lock (_writeGate) {
			using (var stream = new FileStream(_logDumpPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) {
				using (var writer = new StreamWriter(stream)) {
					writer.WriteLine(line);
				}
			}
			_lineCount++;
			if (_lineCount > MaxRetainedLines) {
				TrimToMaxLines();
			}
		}
	}

	private void TrimToMaxLines() {
		var lines = ReadDumpLines();
		// The counter can overstate the file's size; in that case it is resynced to the real count
		// and nothing is rewritten.
		if (lines.Length <= MaxRetainedLines) {
			_lineCount = lines.Length;
			return;
		}

		var retained = lines.AsSpan(lines.Length - MaxRetainedLines).ToArray();
		WriteDumpLines(retained);
		_lineCount = retained.Length;
	}

	private string[] ReadDumpLines() {
		using var stream = new FileStream(_logDumpPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		using var reader = new StreamReader(stream);
		var lines = new List<string>();
		while (true) {
			var line = reader.ReadLine();
			if (line == null) {
				break;
			}
			lines.Add(line);
		}
		return lines.ToArray();
	}

	private void WriteDumpLines(string[] lines) {
		// FileMode.Create truncates the existing file before the retained lines are written back.
		using var stream = new FileStream(_logDumpPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		using var writer = new StreamWriter(stream);
		foreach (var line in lines) {
			writer.WriteLine(line);
		}
	}

	private static string ResolveLogDumpPath(string? overridePath) {
		// Precedence is the explicit override, then the environment variable, then a default under
		// the application-data folder.
		if (!string.IsNullOrWhiteSpace(overridePath)) {
			return overridePath;
		}
		var fromEnv = Environment.GetEnvironmentVariable(LogDumpPathEnvVar);
		if (!string.IsNullOrWhiteSpace(fromEnv)) {
			return fromEnv;
		}
		var localApp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		return Path.Combine(localApp, "Logs", ClientsV2MelvotecMode.Current.Brand.LogDumpFileName);
	}

	private static int CountLines(string path) {
		// A missing file counts as zero lines rather than throwing.
		if (!File.Exists(path)) {
			return 0;
		}
		var count = 0;
		using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		using var reader = new StreamReader(stream);
		while (reader.ReadLine() != null) {
			count++;
		}
		return count;
	}
}
