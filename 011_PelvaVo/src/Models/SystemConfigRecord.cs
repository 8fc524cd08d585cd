/*
 * Key-value configuration entry whose Key is the primary key.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class SystemConfigRecord
{
    [Key]
    public required string Key { get; set; }
    public required string Value { get; set; }
}
