namespace PelvaVo.Models;

/// <summary>
/// Identifies which AI workflow generated an <see cref="AiUsageRecord"/>.
/// </summary>
public enum AiUsageRecordType
{
    /// <summary>
    /// Azure OpenAI was used to scan a bill file.
    /// </summary>
    AzureOpenAiBillScan = 1000
}
