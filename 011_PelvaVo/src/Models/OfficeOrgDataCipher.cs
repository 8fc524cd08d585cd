/*
 * Declares immutable records that carry the settings for a chunked blob cipher and the byte counts
 * it reports.
 */
using System;
using System.Buffers.Binary;
using System.Security.Cryptography;

namespace PelvaVo.Models;

public sealed record OfficeOrgBlobCipherDescriptor(
	int FormatVersion,
	ReadOnlyMemory<byte> HkdfSalt,
	ReadOnlyMemory<byte> NoncePrefix,
	int ChunkSize,
	string ObjectRole,
	int AuthenticatedContextVersion);

/// <summary>
/// Pairs the descriptor used with the plaintext and ciphertext lengths, as 64-bit counts.
/// </summary>
public sealed record OfficeOrgBlobCipherResult(
	OfficeOrgBlobCipherDescriptor Descriptor,
	long PlaintextBytes,
	long CiphertextBytes);
