namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Accumulates every encoder the ladder tried as name:stage:code entries, joined with commas.
/// </summary>
internal sealed class EncoderAttemptLog
{
    private readonly List<string> _parts = new();

    public int Count => _parts.Count;

    /// <summary>
    /// Entries are joined with commas only; the names and stages are not escaped.
    /// </summary>
    public string Text => string.Join(',', _parts);

    /// <summary>
    /// Duplicates are kept, so a retried candidate shows once per attempt.
    /// </summary>
    public void Add(string name, string stage, int code)
    {
        _parts.Add($"{name}:{stage}:{code}");
    }
}
