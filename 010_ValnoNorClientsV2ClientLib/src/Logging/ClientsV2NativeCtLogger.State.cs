using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Logging;

public sealed partial class ClientsV2NativeCtLogger {
	/// <summary>
	/// Environment variable that points the JSONL dump at another file.
	/// </summary>
	public const string LogDumpPathEnvVar = "CLIENTS_V2_NATIVE_LOG_PATH";

	/// <summary>
	/// Once the dump holds more lines than this, the oldest are trimmed away.
	/// </summary>
	private const int MaxRetainedLines = 1000;

	private static readonly JsonSerializerOptions JsonOptions;

	private readonly object _writeGate = new();
	private readonly string _logDumpPath;
	private int _lineCount;

	public ClientsV2NativeCtLogger(string? logDumpPath = null) {
		_logDumpPath = ResolveLogDumpPath(logDumpPath);
		var directory = Path.GetDirectoryName(_logDumpPath);
		if (!string.IsNullOrEmpty(directory)) {
			Directory.CreateDirectory(directory);
		}
		_lineCount = CountLines(_logDumpPath);
	}

	public string LogSystem => nameof(ClientsV2NativeCtLogger);
	public bool EnableErrors { get; set; } = true;
	public bool EnableInfo { get; set; } = true;
	public bool EnableDebug { get; set; }
}
