namespace PelvaVo.Models;

/// <summary>Backing row type for a customer Drive-linked file.</summary>
public enum CustomerDriveFileKind
{
    /// <summary>Loose file in the manager delivery pool.</summary>
    StrayFile = 0,

    /// <summary>File stored inside a manager office Drive.</summary>
    OfficeDriveFile = 1,
}
