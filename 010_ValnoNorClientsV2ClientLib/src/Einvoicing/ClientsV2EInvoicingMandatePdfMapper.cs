/*
 * Turns UI bridge JSON for the e-invoicing mandate flow into validated signer data and a decoded
 * signature image. It also turns server results back into JsonObject payloads or bridge responses.
 * Reading runs TryReadSignedFields, then TryReadSignerFields, then ReadRequiredTrimmed for each
 * field, then TryReadSignaturePng, which calls StripDataUrlBase64; bad input comes back as an
 * error result. The Map*Result methods check the error side first and build a payload only from a
 * success value, while the Map*Payload methods throw on null input. The class holds no state.
 */
namespace ValnoNor.ClientsV2.ClientLib.Einvoicing;

/// <summary>Maps mandate PDF bridge payloads to JSON without UI token types.</summary>
public static class ClientsV2EInvoicingMandatePdfMapper
{
  /// <summary>
  /// Holds trimmed, non-blank signer details; TryReadSignerFields builds one only after all four
  /// fields have passed ReadRequiredTrimmed.
  /// </summary>
  public sealed class SignerFields
  {
    public required string FirstName { get; init; }

    public required string LastName { get; init; }

    public required string Function { get; init; }

    public required string ContactEmail { get; init; }
  }

  /// <summary>
  /// Upper bound on the decoded signature: 1024 × 1024 = 1,048,576 bytes. It is compared with the
  /// bytes after base64 decoding, so the base64 text itself may be about a third longer.
  /// </summary>
  internal const int MaxSignaturePngBytes = 1024 * 1024;

  /// <summary>
  /// Fields are checked in the order firstName, lastName, function, contactEmail, and only the
  /// first failure is returned; a payload missing both names yields "firstName is required.". A
  /// missing payload, or a value that is not an object (array, string, JSON null), yields "Payload
  /// required.".
  /// </summary>
  public static PelvaVo.Types.Result<SignerFields, string> TryReadSignerFields(
    System.Nullable<System.Text.Json.JsonElement> payload)
  {
    System.Text.Json.JsonElement json;
    if (!payload.HasValue || (json = payload.GetValueOrDefault()).ValueKind != System.Text.Json.JsonValueKind.Object)
    {
      return PelvaVo.Types.Result<SignerFields, string>.AsError("Payload required.");
    }

    var firstNameResult = ReadRequiredTrimmed(json, "firstName");
    if (firstNameResult.IsError)
    {
      return PelvaVo.Types.Result<SignerFields, string>.AsError(firstNameResult.Error);
    }

    var lastNameResult = ReadRequiredTrimmed(json, "lastName");
    if (lastNameResult.IsError)
    {
      return PelvaVo.Types.Result<SignerFields, string>.AsError(lastNameResult.Error);
    }

    var functionResult = ReadRequiredTrimmed(json, "function");
    if (functionResult.IsError)
    {
      return PelvaVo.Types.Result<SignerFields, string>.AsError(functionResult.Error);
    }

    var emailResult = ReadRequiredTrimmed(json, "contactEmail");
    if (emailResult.IsError)
    {
      return PelvaVo.Types.Result<SignerFields, string>.AsError(emailResult.Error);
    }

    return PelvaVo.Types.Result<SignerFields, string>.AsValue(new SignerFields
    {
      FirstName = firstNameResult.Value,
      LastName = lastNameResult.Value,
      Function = functionResult.Value,
      ContactEmail = emailResult.Value,
    });
  }

  /// <summary>
  /// Builds on TryReadSignerFields, so signer errors are reported before anything about the
  /// signature image.
  /// </summary>
  public static PelvaVo.Types.Result<(SignerFields Signer, byte[] Png), string>
    TryReadSignedFields(System.Nullable<System.Text.Json.JsonElement> payload)
  {
    var signerResult = TryReadSignerFields(payload);
    if (signerResult.IsError)
    {
      return PelvaVo.Types.Result<(SignerFields Signer, byte[] Png), string>.AsError(
        signerResult.Error);
    }

    // Re-reads the element so the PNG reader gets the object; once the signer read has succeeded
    // the payload is known to be an object, so this branch is not taken then.
    System.Text.Json.JsonElement json;
    if (!payload.HasValue || (json = payload.GetValueOrDefault()).ValueKind != System.Text.Json.JsonValueKind.Object)
    {
      return PelvaVo.Types.Result<(SignerFields Signer, byte[] Png), string>.AsError(
        "Payload required.");
    }

    var pngResult = TryReadSignaturePng(json);
    if (pngResult.IsError)
    {
      return PelvaVo.Types.Result<(SignerFields Signer, byte[] Png), string>.AsError(pngResult.Error);
    }

    return PelvaVo.Types.Result<(SignerFields Signer, byte[] Png), string>.AsValue(
      (signerResult.Value, pngResult.Value));
  }

  /// <summary>
  /// Serializes the compliance payload with the bridge JSON options and adds the document as
  /// pdfBase64 on the same object, overwriting any key of that name; three document bytes become
  /// four base64 characters. Throws when the compliance payload does not serialize to an object,
  /// since the PDF field needs an object to attach to.
  /// </summary>
  public static System.Text.Json.Nodes.JsonObject MapPdfPayload(
    byte[] documentBytes,
    PelvaVo.Models.EInvoicingCompliance compliance,
    System.Collections.Generic.IReadOnlyList<string> allowedCountries,
    string fallbackOrgName)
  {
    if (documentBytes is null)
    {
      throw new System.ArgumentNullException(nameof(documentBytes));
    }

    if (compliance is null)
    {
      throw new System.ArgumentNullException(nameof(compliance));
    }

    var getNode = System.Text.Json.JsonSerializer.SerializeToNode(
      ClientsV2EInvoicingComplianceMapper.MapCompliancePayload(
        compliance,
        allowedCountries,
        fallbackOrgName),
      ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options);
    if (getNode is not System.Text.Json.Nodes.JsonObject payloadObj)
    {
      throw new System.InvalidOperationException("Compliance payload must serialize to a JSON object.");
    }

    payloadObj["pdfBase64"] = System.Convert.ToBase64String(documentBytes);
    return payloadObj;
  }

  public static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse MapPdfResult(
    string correlationId,
    PelvaVo.Types.Result<(
      byte[] DocumentBytes,
      PelvaVo.Models.EInvoicingCompliance Compliance
      ), string> result,
    System.Collections.Generic.IReadOnlyList<string> allowedCountries,
    string fallbackOrgName)
  {
    if (result is null)
    {
      throw new System.ArgumentNullException(nameof(result));
    }

    if (result.IsError)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, result.Error);
    }

    var (bytes, compliance) = result.Value;
    // Returns a failure response for null or zero-length bytes or a null compliance, because
    // MapPdfPayload would throw on null instead.
    if (bytes is null || bytes.Length == 0 || compliance is null)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(
        correlationId,
        "Mandate PDF was empty.");
    }

    return ClientsV2EInvoicingComplianceMapper.Ok(
      correlationId,
      MapPdfPayload(bytes, compliance, allowedCountries, fallbackOrgName));
  }

  /// <summary>
  /// Leaves blank or whitespace-only fields out of the object rather than writing empty strings, so
  /// the UI sees absent keys. The date of birth is written as yyyy-MM-dd with the invariant
  /// culture, so the output does not depend on the machine's locale.
  /// </summary>
  public static System.Text.Json.Nodes.JsonObject MapSignerPrefillPayload(
    PelvaVo.Models.EInvoicingMandateSignerPrefill prefill)
  {
    if (prefill is null)
    {
      throw new System.ArgumentNullException(nameof(prefill));
    }

    var obj = new System.Text.Json.Nodes.JsonObject();
    TryAddNonBlank(obj, "firstName", prefill.FirstName);
    TryAddNonBlank(obj, "lastName", prefill.LastName);
    TryAddNonBlank(obj, "function", prefill.Function);
    TryAddNonBlank(obj, "contactEmail", prefill.ContactEmail);
    if (prefill.DateOfBirth is { } dob)
    {
      obj["dateOfBirth"] = dob.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }

    return obj;
  }

  public static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse MapSignerPrefillResult(
    string correlationId,
    PelvaVo.Types.Result<PelvaVo.Models.EInvoicingMandateSignerPrefill, string> result)
  {
    if (result is null)
    {
      throw new System.ArgumentNullException(nameof(result));
    }

    if (result.IsError)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, result.Error);
    }

    return ClientsV2EInvoicingComplianceMapper.Ok(
      correlationId,
      MapSignerPrefillPayload(result.Value));
  }

  /// <summary>
  /// Wraps the URL unchanged under a single url key; blank checking happens in
  /// MapSignedPdfUrlResult.
  /// </summary>
  public static System.Text.Json.Nodes.JsonObject MapSignedPdfUrlPayload(string url)
  {
    if (url is null)
    {
      throw new System.ArgumentNullException(nameof(url));
    }

    return new System.Text.Json.Nodes.JsonObject
    {
      ["url"] = url,
    };
  }

  public static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse MapSignedPdfUrlResult(
    string correlationId,
    PelvaVo.Types.Result<string, string> result)
  {
    if (result is null)
    {
      throw new System.ArgumentNullException(nameof(result));
    }

    if (result.IsError)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, result.Error);
    }

    // A success holding a null, empty or whitespace URL is turned into a failure, so the UI never
    // receives an empty link.
    if (string.IsNullOrWhiteSpace(result.Value))
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(
        correlationId,
        "Mandate signed PDF URL was empty.");
    }

    return ClientsV2EInvoicingComplianceMapper.Ok(
      correlationId,
      MapSignedPdfUrlPayload(result.Value));
  }

  /// <summary>
  /// Accepts either bare base64 or a data URL: the text is trimmed, any prefix is stripped, then it
  /// is decoded. Blank input and text that decodes to zero bytes share the "required" message,
  /// invalid base64 gets its own message, and anything over MaxSignaturePngBytes is refused. The
  /// bytes are not checked to be a PNG.
  /// </summary>
  internal static PelvaVo.Types.Result<byte[], string> TryReadSignaturePng(
    System.Text.Json.JsonElement el)
  {
    if (!el.TryGetProperty("signaturePngBase64", out var raw) ||
        raw.ValueKind != System.Text.Json.JsonValueKind.String)
    {
      return PelvaVo.Types.Result<byte[], string>.AsError(
        "signaturePngBase64 is required.");
    }

    var value = raw.GetString();
    if (string.IsNullOrWhiteSpace(value))
    {
      return PelvaVo.Types.Result<byte[], string>.AsError(
        "signaturePngBase64 is required.");
    }

    var compact = StripDataUrlBase64(value.Trim());
    byte[] bytes;
    try
    {
      bytes = System.Convert.FromBase64String(compact);
    }
    catch (System.FormatException)
    {
      return PelvaVo.Types.Result<byte[], string>.AsError(
        "signaturePngBase64 is not valid base64.");
    }

    if (bytes.Length == 0)
    {
      return PelvaVo.Types.Result<byte[], string>.AsError(
        "signaturePngBase64 is required.");
    }

    if (bytes.Length > MaxSignaturePngBytes)
    {
      return PelvaVo.Types.Result<byte[], string>.AsError(
        "signaturePngBase64 exceeds 1 MiB.");
    }

    return PelvaVo.Types.Result<byte[], string>.AsValue(bytes);
  }

  /// <summary>
  /// Drops everything up to and including the first comma, but only when the part before it
  /// contains base64 in any letter case; "data:image/png;base64,AAAA" becomes "AAAA". Plain base64
  /// has no comma and passes through unchanged, while a comma with no base64 marker stays in place
  /// and later fails decoding.
  /// </summary>
  internal static string StripDataUrlBase64(string raw)
  {
    var index = raw.IndexOf(',');
    if (index >= 0 && raw[..index].Contains("base64", System.StringComparison.OrdinalIgnoreCase))
    {
      return raw[(index + 1)..];
    }

    return raw;
  }

  /// <summary>
  /// Stores values trimmed, so "  Sales " is written as "Sales".
  /// </summary>
  private static void TryAddNonBlank(
    System.Text.Json.Nodes.JsonObject obj,
    string name,
    string value)
  {
    if (string.IsNullOrWhiteSpace(value))
    {
      return;
    }

    obj[name] = value.Trim();
  }

  /// <summary>
  /// Reads the property through ClientsV2EInvoicingComplianceMapper.ReadString and treats a null,
  /// empty or whitespace value as missing. The message is built from the property name, as in
  /// "contactEmail is required."; accepted values are trimmed.
  /// </summary>
  private static PelvaVo.Types.Result<string, string> ReadRequiredTrimmed(
    System.Text.Json.JsonElement el,
    string property)
  {
    var value = ClientsV2EInvoicingComplianceMapper.ReadString(el, property);
    if (string.IsNullOrWhiteSpace(value))
    {
      return PelvaVo.Types.Result<string, string>.AsError(property + " is required.");
    }

    return PelvaVo.Types.Result<string, string>.AsValue(value.Trim());
  }
}
