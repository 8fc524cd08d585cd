/*
 * Routes Console.Out and Console.Error through writers that still write to the original streams
 * and also collect the text into complete lines for the host log. Standard error lines are
 * prefixed with '[stderr] '. Each writer buffers characters until a newline or a WriteLine, then
 * passes the whole line to the logging callback.
 */
using System.Text;
using PelvaVo.Chronology;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Mirrors process stdout/stderr lines to the shared native JSONL session when
/// <c>CLIENTS_V2_NATIVE_LOG_PATH</c> is set, while still writing to the terminal.
/// </summary>
internal static class NativeHostConsoleTee
{
    public static void Install(NativeHostLogging logging)
    {
        // The originals are captured before replacement, so the tee writes to the real streams and
        // not back into itself.
        var originalOut = Console.Out;
        var originalError = Console.Error;

        Console.SetOut(new TeeTextWriter(originalOut, line => logging.WriteRaw(line)));
        Console.SetError(new TeeTextWriter(originalError, line => logging.WriteRaw("[stderr] " + line)));
    }

    private sealed class TeeTextWriter(TextWriter inner, Action<string> onCompleteLine) : TextWriter
    {
        private readonly StringBuilder _lineBuffer = new();

        public override Encoding Encoding => inner.Encoding;

        public override void Write(char value)
        {
            try
            {
                inner.Write(value);
            }
            finally
            {
                // Runs in finally, so the log still gets the character if the terminal write
                // throws. '\r' is dropped, so a CRLF ending yields one line with no carriage
                // return.
                if (value == '\n')
                    EmitBufferedLine();
                else if (value != '\r')
                    _lineBuffer.Append(value);
            }
        }

        public override void Write(string? value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            foreach (var c in value)
                Write(c);
        }

        public override void WriteLine(string? value)
        {
            try
            {
                inner.WriteLine(value);
            }
            finally
            {
                // Any buffered prefix is joined to the WriteLine text; for example, Write("a")
                // then WriteLine("b") logs "ab".
                onCompleteLine(_lineBuffer.ToString() + (value ?? string.Empty));
                _lineBuffer.Clear();
            }
        }

        public override void Flush() => inner.Flush();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A trailing partial line is logged before the inner writer is disposed.
                EmitBufferedLine();
                inner.Dispose();
            }

            base.Dispose(disposing);
        }

        private void EmitBufferedLine()
        {
            if (_lineBuffer.Length == 0)
                return;

            onCompleteLine(_lineBuffer.ToString());
            _lineBuffer.Clear();
        }
    }
}
