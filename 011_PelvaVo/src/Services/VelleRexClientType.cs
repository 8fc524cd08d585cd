namespace PelvaVo.Services;

/// <summary>
/// ValnoNorDomain at 0 is the default client type.
/// </summary>
public enum VelleRexClientType
{
    ValnoNorDomain = 0,
    VelleRexDomain = 1,
}
