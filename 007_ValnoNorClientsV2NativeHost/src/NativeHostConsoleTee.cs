/*
 * Replaces the process console writers with tee writers that pass all text through to the original
 * streams and also hand each completed line to the native log. Lines from the error stream are
 * prefixed with "[stderr] ". Characters are buffered until a newline and carriage returns are
 * dropped. WriteLine emits the buffer plus its argument as one line.
 */
using System.Text;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Mirrors native host Console.Out and Console.Error lines into the ClientsV2 native log.
/// </summary>
internal static class NativeHostConsoleTee
{
    public static void Install(NativeHostLogging logging)
    {
	var originalOut = Console.Out;
	var originalError = Console.Error;
	Console.SetOut(new TeeTextWriter(originalOut, line => logging.WriteRaw(line)));
	Console.SetError(new TeeTextWriter(originalError, line => logging.WriteRaw("[stderr] " + line)));
    }

    private sealed class TeeTextWriter : TextWriter
    {
	private readonly TextWriter _inner;
	private readonly Action<string> _onCompleteLine;
	private readonly StringBuilder _lineBuffer = new();

	public TeeTextWriter(TextWriter inner, Action<string> onCompleteLine)
	{
	    _inner = inner;
	    _onCompleteLine = onCompleteLine;
	}

	public override Encoding Encoding => _inner.Encoding;

	/// <summary>
	/// The inner write happens first, and the finally keeps the line buffer current even if it
	/// throws; e.g. writing "ok\r\n" passes all four characters through but logs the line "ok".
	/// </summary>
	public override void Write(char value)
	{
	    try
	    {
		_inner.Write(value);
	    }
	    finally
	    {
		if (value == '\n')
		{
		    EmitBufferedLine();
		}
		else if (value != '\r')
		{
		    _lineBuffer.Append(value);
		}
	    }
	}

	/// <summary>
	/// Routes each character through Write(char), so newlines inside the string split lines the
	/// same way.
	/// </summary>
	public override void Write(string? value)
	{
	    if (string.IsNullOrEmpty(value))
	    {
		return;
	    }

	    foreach (var ch in value)
	    {
		Write(ch);
	    }
	}

	/// <summary>
	/// Joins earlier partial text with this value, so Write("a") then WriteLine("b") logs "ab"; a
	/// call with no buffered text and an empty value still logs an empty line.
	/// </summary>
	public override void WriteLine(string? value)
	{
	    try
	    {
		_inner.WriteLine(value);
	    }
	    finally
	    {
		_lineBuffer.Append(value);
		_onCompleteLine(_lineBuffer.ToString());
		_lineBuffer.Clear();
	    }
	}

	public override void Flush()
    {
	    _inner.Flush();
	}

	/// <summary>
	/// Emits any unterminated text before disposing the inner writer.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	    if (disposing)
	    {
		EmitBufferedLine();
		_inner.Dispose();
	    }

	    base.Dispose(disposing);
	}

	private void EmitBufferedLine()
	{
	    if (_lineBuffer.Length == 0)
	    {
		return;
	    }

	    _onCompleteLine(_lineBuffer.ToString());
	    _lineBuffer.Clear();
	}
    }
}
