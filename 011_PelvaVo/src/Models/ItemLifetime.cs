/*
 * Item lifetimes: Permanent at 0 is the default, and OneTime is 1.
 */
namespace PelvaVo.Models;

public enum ItemLifetime
{
    Permanent = 0,
    OneTime = 1
}
