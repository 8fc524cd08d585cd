/*
 * Maps an ID to a full URL, with an expiry time stored alongside.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class ShortenedUrl
{
    [Key]
    public Guid Id { get; set; }
    public required string FullUrl { get; set; }
    public required DateTime Expiry { get; set; }
}
