namespace ValnoNor.Proto;

public sealed partial class CtResponseMeta
{
    /// <summary>
    /// Any status other than Ok counts as an error.
    /// </summary>
    public bool IsError => Status != CtStatusCode.Ok;
}
