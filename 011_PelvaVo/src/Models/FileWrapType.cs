/*
 * File wrapping: raw at 0 or archive at 1.
 */
namespace PelvaVo.Models;

public enum FileWrapType
{
    Raw = 0,
    Archive = 1
}
