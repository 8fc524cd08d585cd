/*
 * Holds an auth bridge id and code with an optional UTC expiry, turns them into QR image bytes and
 * rebuilds them from colon-separated text.
 */
using PelvaVo.Extensions;
using QRCoder;

namespace LorviZo.Models;

public record AuthBridgeCode(Guid Id, string Code, DateTime? ExpiryUtc = null)
{

    /// <summary>
    /// The QR bitmap encodes a JSON object holding the id, the code and the type name "AuthBridgeCode".
    /// </summary>
    public async Task<byte[]> GenerateQrCodeAsync()
    {
        var qrPayload = new
        {
            Id,
            Code,
            type = nameof(AuthBridgeCode)
        }.ToJson();

        var pngBytes = new byte[]{};

        using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
        using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(qrPayload, QRCodeGenerator.ECCLevel.Q))
        using (BitmapByteQRCode qrCode = new BitmapByteQRCode(qrCodeData))
        {
            // 30 is the number of pixels per QR module passed to QRCoder.
            pngBytes = qrCode.GetGraphic(30);
        }

        return pngBytes;
    }

    /// <summary>
    /// Expects "guid:code"; text after a second colon is dropped, a payload with no colon throws,
    /// and ExpiryUtc stays null.
    /// </summary>
    public static AuthBridgeCode Parse(string payload)
    {
        var arr = payload.Split(':');
        var id = Guid.Parse(arr[0]);
        var code = arr[1];

        return new AuthBridgeCode(id, code);
    }
}
