using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

/// <summary>
/// Instances of this class store structured org metadata for a <see cref="CustomerBill"/>.
/// </summary>
public class CustomerBillOrgData
{
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// Links the org data to its bill.
    /// </summary>
    public required Guid BillId { get; set; }
    public CustomerBill? Bill { get; set; }

    /// <summary>
    /// Not a foreign key because org data always has to stay valid, even after org deletion
    /// </summary>
    public required Guid OrgId { get; set; }
    /// <summary>
    /// Optional because the org may no longer exist. OrgId is kept either way.
    /// </summary>
    public MetaOrg? Org { get; set; }

    /// <summary>
    /// Not a foreign key because org data always has to stay valid, even after org deletion
    /// </summary>
    public required Guid? UserId { get; set; }
    /// <summary>
    /// Same as Org. UserId itself may also be null.
    /// </summary>
    public User? User { get; set; }
}
