using LorviZo.Net.MessagePipe;
using PelvaVo.Models;
using PelvaVo.Types;

namespace LorviZo.Models;

// Actual messages

public record BatchScanProgressResult(
    int JobId,
    MultiScanBillStatus Status,
    Result<BusinessCost[], string> Result)
    : ICtMessage;
