using PelvaVo.Models;

namespace BrivaLor.Services;

/// <summary>Minimal bearer holder for gRPC interceptors.</summary>
public interface IOfficeSession
{
    /// <summary>
    /// Null while no bearer is held; interceptors must handle that case.
    /// </summary>
    Bearer? Bearer { get; }
}
