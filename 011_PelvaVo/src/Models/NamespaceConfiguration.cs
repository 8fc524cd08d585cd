/*
 * Entity with its own key, linked to one Namespace by NamespaceId.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class NamespaceConfiguration
{
    [Key]
    public Guid Id { get; set; }

    public Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }
}
