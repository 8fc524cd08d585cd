using System.Security.Cryptography;
using PelvaVo.Data;
using PelvaVo.Types;

namespace PelvaVo.StaticLib;

/// <summary>
/// Derives and validates per-organization bill prefixes used to generate sale BillIds.
/// </summary>
public static class BillIdPrefixManager
{
    // 32 chars total (no I, O, 0, or 1)
    private const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    /// <summary>
    /// Deterministically derives a 5-character prefix from the org's GUID. Same org always
    /// yields the same prefix, so existing bills keep their original BillIds after rename.
    /// </summary>
    public static string Derive(Guid orgId)
    {
        // Guid.ToByteArray has a fixed byte layout, so one org always hashes to the same bytes on
        // every machine.
        byte[] hash = SHA256.HashData(orgId.ToByteArray());

        char[] prefixArray = new char[5];
        for (int i = 0; i < prefixArray.Length; i++)
        {
            // Keeping the low 5 bits gives 0..31, exactly the alphabet length, so no letter is
            // favoured. For example, byte 0xE7 keeps 7 and maps to 'H'.
            int alphabetIndex = hash[i] & 0b00011111; // equal for % 32
            prefixArray[i] = Alphabet[alphabetIndex];
        }

        return new string(prefixArray);
    }

    /// <summary>
    /// Validates and normalizes a manual override prefix. Returns the uppercased prefix on
    /// success; otherwise a user-facing error message.
    /// </summary>
    public static Result<string, string> Normalize(string prefix)
    {
        // A null prefix throws NullReferenceException here instead of returning an error.
        string normalized = prefix.Trim().ToUpperInvariant();

        int length = normalized.Length;
        // Length is checked after trimming, so " ab " passes as "AB".
        if (length is < 1 or > DataBounds.MaxBillIdPrefixLength)
            return Result<string, string>.AsError("Bill ID prefix must be 1 to 5 letters or digits (A-Z, 0-9).");

        foreach (char c in normalized)
        {
            // Unlike Derive, accepted prefixes may contain I, O, 0 and 1. Non-ASCII letters fail
            // even after upper-casing.
            if (!char.IsAsciiLetterUpper(c) && !char.IsAsciiDigit(c))
                return Result<string, string>.AsError("Bill ID prefix must be 1 to 5 letters or digits (A-Z, 0-9).");
        }

        return Result<string, string>.AsValue(normalized);
    }

    /// <summary>
    /// Picks the stored prefix when set; otherwise the deterministic derivation. Use for
    /// generation and search paths so legacy orgs without a stored prefix still work.
    /// </summary>
    public static string Resolve(Guid orgId, string? storedPrefix)
    {
        // A whitespace-only value counts as unset. A stored value is returned as is, without going
        // through Normalize.
        if (string.IsNullOrWhiteSpace(storedPrefix))
            return Derive(orgId);
        return storedPrefix;
    }
}
