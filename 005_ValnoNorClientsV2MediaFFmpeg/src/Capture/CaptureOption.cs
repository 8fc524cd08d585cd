namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// One capture option key/value pair.
	/// </summary>
	/// <param name="Key">The option key.</param>
	/// <param name="Value">The option value, or null when the key stands alone.</param>
	public readonly record struct CaptureOption( string Key, string? Value );
}
