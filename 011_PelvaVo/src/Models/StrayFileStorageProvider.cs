/*
 * Storage backends: Cloudflare R2 at 0 and Azure Storage at 1.
 */
namespace PelvaVo.Models;

public enum StrayFileStorageProvider
{
    CloudflareR2 = 0,
    AzureStorage = 1,
}
