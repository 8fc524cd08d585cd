/*
 * Declares the protobuf enums that Drive filesystem messages use for access, item kind, file
 * requests, sharing and moves. None of them has an Unknown member, so in each one the zero value
 * is a real choice that an unset field also takes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum DrivePermissionAccessMessage {
    /// <summary>
    /// Read is zero, so a permission whose access field is unset carries read, not write.
    /// </summary>
    [pbr::OriginalName("DRIVE_PERMISSION_ACCESS_READ")] DrivePermissionAccessRead = 0,
    [pbr::OriginalName("DRIVE_PERMISSION_ACCESS_WRITE")] DrivePermissionAccessWrite = 1,
  }

  public enum DriveItemKindMessage {
    [pbr::OriginalName("DRIVE_ITEM_KIND_FILE")] DriveItemKindFile = 0,
    [pbr::OriginalName("DRIVE_ITEM_KIND_DIRECTORY")] DriveItemKindDirectory = 1,
  }

  public enum DriveFileRequestStatusMessage {
    [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_OPEN")] DriveFileRequestStatusOpen = 0,
    [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_SUBMITTED")] DriveFileRequestStatusSubmitted = 1,
    [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_REVOKED")] DriveFileRequestStatusRevoked = 2,
    /// <summary>
    /// Submitting is 3, numbered after Revoked, so a range check such as value &lt;= Submitted does
    /// not cover it; compare named values instead.
    /// </summary>
    [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_SUBMITTING")] DriveFileRequestStatusSubmitting = 3,
  }

  public enum DriveShareLinkKindMessage {
    [pbr::OriginalName("DRIVE_SHARE_LINK_KIND_DOWNLOAD")] DriveShareLinkKindDownload = 0,
    [pbr::OriginalName("DRIVE_SHARE_LINK_KIND_REFERENCE")] DriveShareLinkKindReference = 1,
  }

  public enum DriveShareTargetKindMessage {
    [pbr::OriginalName("DRIVE_SHARE_TARGET_KIND_FILE")] DriveShareTargetKindFile = 0,
    [pbr::OriginalName("DRIVE_SHARE_TARGET_KIND_DIRECTORY")] DriveShareTargetKindDirectory = 1,
  }

  public enum DriveMoveConflictPolicyMessage {
    /// <summary>
    /// Fail is zero, so a move request that omits the policy carries Fail rather than AutoRename.
    /// </summary>
    [pbr::OriginalName("DRIVE_MOVE_CONFLICT_POLICY_FAIL")] DriveMoveConflictPolicyFail = 0,
    [pbr::OriginalName("DRIVE_MOVE_CONFLICT_POLICY_AUTO_RENAME")] DriveMoveConflictPolicyAutoRename = 1,
  }

  public enum DriveMoveItemStatusMessage {
    /// <summary>
    /// Moved is zero, so a result entry with no status set reads as Moved, not Failed.
    /// </summary>
    [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_MOVED")] DriveMoveItemStatusMoved = 0,
    [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_UNCHANGED")] DriveMoveItemStatusUnchanged = 1,
    [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_FAILED")] DriveMoveItemStatusFailed = 2,
  }

}

#endregion Designer generated code
