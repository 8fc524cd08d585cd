/*
 * Exposes a SessionService's Bearer through IOfficeSession, reading it from the session on every
 * access.
 */
using LorviZo.Services;
using BrivaLor.Services;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Office;

internal sealed class ClientsV2OfficeSessionBridge(SessionService session) : IOfficeSession
{
    public Bearer Bearer => session.Bearer;
}
