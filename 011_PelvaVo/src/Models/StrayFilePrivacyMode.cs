/*
 * Stray file storage modes: Plain at 0 or Encrypted at 1.
 */
namespace PelvaVo.Models;

public enum StrayFilePrivacyMode
{
    Plain = 0,
    Encrypted = 1,
}
