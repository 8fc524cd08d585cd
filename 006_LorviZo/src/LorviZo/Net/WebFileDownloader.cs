/*
 * Downloads a URL's bytes with one shared HttpClient and returns them or an error result.
 */
using PelvaVo.Types;

namespace LorviZo.Net
{
    public static class WebFileDownloader
    {
        private static HttpClient _httpClient = new HttpClient();
        public static async Task<Result<byte[], string>> GetResourceAsync(string url)
        {
            try
            {
                return new Result<byte[],string>( await _httpClient.GetByteArrayAsync(url));
            }
            catch (Exception)
            {
                // Every exception, including a non-success status, gives the same empty error
                // text.
                return new Result<byte[], string>(string.Empty);
            }
        }
    }
}
