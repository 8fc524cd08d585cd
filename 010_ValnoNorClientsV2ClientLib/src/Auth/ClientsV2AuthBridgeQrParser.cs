/*
 * Parses a QR payload into an AuthBridgeCode, accepting it only if it is a JSON object whose Id is
 * a GUID string and whose Code is a non-blank string. The string overload rejects blank input and
 * malformed JSON, then hands the root element to the element overload, which runs the Id and Code
 * checks through TryGetString. Every failure returns false with a null code and a one-line error
 * message.
 */
using System.Text.Json;
using LorviZo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>
/// Parses the server-shown Auth-bridge QR payload by hand into an <see cref="AuthBridgeCode"/>, accepting
/// PascalCase or camelCase property names. Pure (no I/O).
/// </summary>
public static class ClientsV2AuthBridgeQrParser
{
    public static bool TryParse(string raw, out AuthBridgeCode? code, out string error)
    {
        code = null;
        error = string.Empty;

        if (string.IsNullOrWhiteSpace(raw))
        {
            error = "QR payload is empty.";
            return false;
        }

        try
        {
            // The document is disposed when the inner TryParse returns, which is safe because the
            // result holds only a Guid and a string read out of it.
            using var document = JsonDocument.Parse(raw);
            return TryParse(document.RootElement, out code, out error);
        }
        catch (JsonException)
        {
            // Only JSON syntax errors are turned into a message here; any other exception from
            // parsing still propagates to the caller.
            error = "QR payload is not valid JSON.";
            return false;
        }
    }

    public static bool TryParse(JsonElement root, out AuthBridgeCode? code, out string error)
    {
        code = null;
        error = string.Empty;

        if (root.ValueKind != JsonValueKind.Object)
        {
            error = "QR payload is not an object.";
            return false;
        }

        // A numeric Id, a missing Id and non-GUID text all produce the same message.
        if (!TryGetString(root, "Id", "id", out var idText) || !Guid.TryParse(idText, out var id))
        {
            error = "QR payload is missing Id.";
            return false;
        }

        if (!TryGetString(root, "Code", "code", out var codeText) || string.IsNullOrWhiteSpace(codeText))
        {
            error = "QR payload is missing Code.";
            return false;
        }

        code = new AuthBridgeCode(id, codeText);
        return true;
    }

    private static bool TryGetString(JsonElement root, string pascalName, string camelName, out string value)
    {
        value = string.Empty;
        // When both spellings are present as strings, the PascalCase one wins. A PascalCase
        // property that is not a string falls through to camelCase, so {"Id":5,"id":"…"} reads the
        // camelCase value.
        if (root.TryGetProperty(pascalName, out var pascal) && pascal.ValueKind == JsonValueKind.String)
        {
            value = pascal.GetString() ?? string.Empty;
            return true;
        }

        if (root.TryGetProperty(camelName, out var camel) && camel.ValueKind == JsonValueKind.String)
        {
            value = camel.GetString() ?? string.Empty;
            return true;
        }

        return false;
    }
}
