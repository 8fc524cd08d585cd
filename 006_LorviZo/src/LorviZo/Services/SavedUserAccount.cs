/*
 * A record that keeps a display name and email with their Bearer, compared by value.
 */
using System.Runtime.Intrinsics.Arm;
using PelvaVo.Models;

namespace LorviZo.Services;

public record SavedUserAccount(string DisplayName, string Email, Bearer Bearer);
