namespace PelvaVo.Data;

public static class ServerConfigData {
  /// <summary>
  /// Maximum raw HTTP request body (50 MB).
  /// </summary>
  public static readonly int MaxRequestSizeBytes = 50000 * 1000;

  /// <summary>
  /// Batch-upload total file size cap. <c>null</c> = unlimited.
  /// </summary>
  public static readonly int? MaxBatchFileUploadTotalSize = null;
}
