/*
 * Protobuf enum for the state of a zip export job: Unspecified, Pending, Running, Completed or
 * Failed.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum ZipExportJobState {
    /// <summary>
    /// OriginalName keeps proto names such as ZipExportJobStatePending, which Google.Protobuf uses
    /// in JSON instead of the C# member names.
    /// </summary>
    [pbr::OriginalName("ZipExportJobStateUnspecified")] Unspecified = 0,
    [pbr::OriginalName("ZipExportJobStatePending")] Pending = 1,
    [pbr::OriginalName("ZipExportJobStateRunning")] Running = 2,
    [pbr::OriginalName("ZipExportJobStateCompleted")] Completed = 3,
    [pbr::OriginalName("ZipExportJobStateFailed")] Failed = 4,
  }

  #endregion

}

#endregion Designer generated code
