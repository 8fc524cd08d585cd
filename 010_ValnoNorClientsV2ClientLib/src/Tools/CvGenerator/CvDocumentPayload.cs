namespace ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;

/// <summary>A rendered CV document: its bytes, MIME type and suggested file name.</summary>
public sealed record CvDocumentPayload(byte[] Bytes, string MimeType, string FileName);
