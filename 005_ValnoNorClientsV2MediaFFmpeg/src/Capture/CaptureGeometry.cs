namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture {
	/// <summary>
	/// A capture source's geometry: the top-left offset plus the source's width and height.
	/// </summary>
	/// <param name="OffsetX">The top-left x offset.</param>
	/// <param name="OffsetY">The top-left y offset.</param>
	/// <param name="Width">The source width.</param>
	/// <param name="Height">The source height.</param>
	public readonly record struct CaptureGeometry( int OffsetX, int OffsetY, int Width, int Height );
}
