/*
 * Pairs one bill-scan upload stream with its input type, number, and optional size and name.
 */
using PelvaVo.Models;

namespace LorviZo.Services;

public record BatchBillScanUploadFile(Stream Stream, BillScanInputType InputType, int FileNumber, ulong? FileSize, string? OriginalFileName = null);
