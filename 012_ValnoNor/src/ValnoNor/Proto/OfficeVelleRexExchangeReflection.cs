#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace ValnoNor.Proto {

  /// <summary>
  /// A static holder with no instances; its only state is the cached descriptor field.
  /// </summary>
  public static class OfficeVelleRexExchangeReflection {

    #region Descriptor
    /// <summary>
    /// Other reflection classes and runtime lookups reach this file's schema through this property.
    /// If decoding or building fails in the static constructor, reading it throws
    /// TypeInitializationException instead of returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached instance, so repeated reads share one descriptor object and never
      // rebuild it.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor. The runtime runs type initialization a single time
    /// even under concurrent first access, so no locking is needed here.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Two steps must happen in order: decode the bytes, then build the descriptor against its
    /// dependency. The dependency is read during the build, which triggers that class's own static
    /// initialization first.
    /// </summary>
    static OfficeVelleRexExchangeReflection() {
      // The chunks are joined with string.Concat before decoding. Base64 only decodes correctly as
      // one continuous string, and concatenation restores it exactly wherever the splits fall.
      // Decoding a chunk by itself could fail or give misaligned bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChtPZmZpY2VOZXRTZW5kRXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoZT2Zm",
            "aWNlTmV0U2VuZE1vZGVscy5wcm90bzLAGQoVT2ZmaWNlTmV0U2VuZEV4Y2hh",
            "bmdlEnsKHkxpc3ROZXRTZW5kTGljZW5zZVRlbXBsYXRlc1JwYxItLkNhc2hU",
            "cmFjay5MaXN0TmV0U2VuZExpY2Vuc2VUZW1wbGF0ZXNNZXNzYWdlGiouQ2Fz",
            "aFRyYWNrLk5ldFNlbmRMaWNlbnNlVGVtcGxhdGVzUmVzcG9uc2USZAoXRW5z",
            "dXJlTmV0U2VuZEFjY291bnRScGMSJi5DYXNoVHJhY2suRW5zdXJlTmV0U2Vu",
            "ZEFjY291bnRNZXNzYWdlGiEuQ2FzaFRyYWNrLk5ldFNlbmRBY2NvdW50UmVz",
            "cG9uc2UScwobR2V0TmV0U2VuZEJpbGxpbmdTdW1tYXJ5UnBjEiouQ2FzaFRy",
            "YWNrLkdldE5ldFNlbmRCaWxsaW5nU3VtbWFyeU1lc3NhZ2UaKC5DYXNoVHJh",
            "Y2suTmV0U2VuZEJpbGxpbmdTdW1tYXJ5UmVzcG9uc2UScgoZQWN0aXZhdGVO",
            "ZXRTZW5kTGljZW5zZVJwYxIoLkNhc2hUcmFjay5BY3RpdmF0ZU5ldFNlbmRM",
            "aWNlbnNlTWVzc2FnZRorLkNhc2hUcmFjay5OZXRTZW5kQmlsbGluZ0FjdGl2",
            "YXRpb25SZXNwb25zZRKCAQolU2NoZWR1bGVOZXRTZW5kQmlsbGluZ0NhbmNl",
            "bGxhdGlvblJwYxI0LkNhc2hUcmFjay5TY2hlZHVsZU5ldFNlbmRCaWxsaW5n",
            "Q2FuY2VsbGF0aW9uTWVzc2FnZRojLkNhc2hUcmFjay5OZXRTZW5kT3BlcmF0",
            "aW9uUmVzcG9uc2USYAoVTGlzdE5ldFNlbmRTZXJ2ZXJzUnBjEiQuQ2FzaFRy",
            "YWNrLkxpc3ROZXRTZW5kU2VydmVyc01lc3NhZ2UaIS5DYXNoVHJhY2suTmV0",
            "U2VuZFNlcnZlcnNSZXNwb25zZRJbChNHZXROZXRTZW5kU2VydmVyUnBjEiIu",
            "Q2FzaFRyYWNrLkdldE5ldFNlbmRTZXJ2ZXJNZXNzYWdlGiAuQ2FzaFRyYWNr",
            "Lk5ldFNlbmRTZXJ2ZXJSZXNwb25zZRJhChZDcmVhdGVOZXRTZW5kU2VydmVy",
            "UnBjEiUuQ2FzaFRyYWNrLkNyZWF0ZU5ldFNlbmRTZXJ2ZXJNZXNzYWdlGiAu",
            "Q2FzaFRyYWNrLk5ldFNlbmRTZXJ2ZXJSZXNwb25zZRJhChZVcGRhdGVOZXRT",
            "ZW5kU2VydmVyUnBjEiUuQ2FzaFRyYWNrLlVwZGF0ZU5ldFNlbmRTZXJ2ZXJN",
            "ZXNzYWdlGiAuQ2FzaFRyYWNrLk5ldFNlbmRTZXJ2ZXJSZXNwb25zZRJrChtD",
            "cmVhdGVMb2NhbE5ldFNlbmRTZXJ2ZXJScGMSKi5DYXNoVHJhY2suQ3JlYXRl",
            "TG9jYWxOZXRTZW5kU2VydmVyTWVzc2FnZRogLkNhc2hUcmFjay5OZXRTZW5k",
            "U2VydmVyUmVzcG9uc2USfAofRW5zdXJlTmV0U2VuZERldkltYWdlUHVibGlz",
            "aFJwYxIuLkNhc2hUcmFjay5FbnN1cmVOZXRTZW5kRGV2SW1hZ2VQdWJsaXNo",
            "TWVzc2FnZRopLkNhc2hUcmFjay5OZXRTZW5kRGV2SW1hZ2VQdWJsaXNoUmVz",
            "cG9uc2USbQoZR2V0TmV0U2VuZFNlcnZlclN0YXR1c1JwYxIoLkNhc2hUcmFj",
            "ay5HZXROZXRTZW5kU2VydmVyU3RhdHVzTWVzc2FnZRomLkNhc2hUcmFjay5O",
            "ZXRTZW5kU2VydmVyU3RhdHVzUmVzcG9uc2USYgoVUHVyZ2VOZXRTZW5kU2Vy",
            "dmVyUnBjEiQuQ2FzaFRyYWNrLlB1cmdlTmV0U2VuZFNlcnZlck1lc3NhZ2Ua",
            "Iy5DYXNoVHJhY2suTmV0U2VuZE9wZXJhdGlvblJlc3BvbnNlEnAKG0xpc3RN",
            "eU5ldFNlbmRNZW1iZXJzaGlwc1JwYxIqLkNhc2hUcmFjay5MaXN0TXlOZXRT",
            "ZW5kTWVtYmVyc2hpcHNNZXNzYWdlGiUuQ2FzaFRyYWNrLk5ldFNlbmRNZW1i",
            "ZXJzaGlwc1Jlc3BvbnNlEnIKHkxpc3RCcm93c2FibGVOZXRTZW5kU2VydmVy",
            "c1JwYxItLkNhc2hUcmFjay5MaXN0QnJvd3NhYmxlTmV0U2VuZFNlcnZlcnNN",
            "ZXNzYWdlGiEuQ2FzaFRyYWNrLk5ldFNlbmRTZXJ2ZXJzUmVzcG9uc2USZQoW",
            "Sm9pbk5ldFNlbmRCeUludml0ZVJwYxIlLkNhc2hUcmFjay5Kb2luTmV0U2Vu",
            "ZEJ5SW52aXRlTWVzc2FnZRokLkNhc2hUcmFjay5OZXRTZW5kTWVtYmVyc2hp",
            "cFJlc3BvbnNlEnMKHUpvaW5Ccm93c2FibGVOZXRTZW5kU2VydmVyUnBjEiwu",
            "Q2FzaFRyYWNrLkpvaW5Ccm93c2FibGVOZXRTZW5kU2VydmVyTWVzc2FnZRok",
            "LkNhc2hUcmFjay5OZXRTZW5kTWVtYmVyc2hpcFJlc3BvbnNlEmEKFkNyZWF0",
            "ZU5ldFNlbmRJbnZpdGVScGMSJS5DYXNoVHJhY2suQ3JlYXRlTmV0U2VuZElu",
            "dml0ZU1lc3NhZ2UaIC5DYXNoVHJhY2suTmV0U2VuZEludml0ZVJlc3BvbnNl",
            "EmQKFlJldm9rZU5ldFNlbmRJbnZpdGVScGMSJS5DYXNoVHJhY2suUmV2b2tl",
            "TmV0U2VuZEludml0ZU1lc3NhZ2UaIy5DYXNoVHJhY2suTmV0U2VuZE9wZXJh",
            "dGlvblJlc3BvbnNlEmAKFUxpc3ROZXRTZW5kSW52aXRlc1JwYxIkLkNhc2hU",
            "cmFjay5MaXN0TmV0U2VuZEludml0ZXNNZXNzYWdlGiEuQ2FzaFRyYWNrLk5l",
            "dFNlbmRJbnZpdGVzUmVzcG9uc2USdAoaQ2hhbmdlTmV0U2VuZFNlcnZlclBs",
            "YW5ScGMSKS5DYXNoVHJhY2suQ2hhbmdlTmV0U2VuZFNlcnZlclBsYW5NZXNz",
            "YWdlGisuQ2FzaFRyYWNrLk5ldFNlbmRCaWxsaW5nQWN0aXZhdGlvblJlc3Bv",
            "bnNlEoABCiBGaW5pc2hOZXRTZW5kU2VydmVyUGxhbkNoYW5nZVJwYxIvLkNh",
            "c2hUcmFjay5GaW5pc2hOZXRTZW5kU2VydmVyUGxhbkNoYW5nZU1lc3NhZ2Ua",
            "Ky5DYXNoVHJhY2suTmV0U2VuZEJpbGxpbmdBY3RpdmF0aW9uUmVzcG9uc2US",
            "bwodSW5jcmVhc2VOZXRTZW5kQmxvY2tWb2x1bWVScGMSLC5DYXNoVHJhY2su",
            "SW5jcmVhc2VOZXRTZW5kQmxvY2tWb2x1bWVNZXNzYWdlGiAuQ2FzaFRyYWNr",
            "Lk5ldFNlbmRTZXJ2ZXJSZXNwb25zZRJ3CiFTZXROZXRTZW5kQmxvY2tWb2x1",
            "bWVBdXRvU2NhbGVScGMSMC5DYXNoVHJhY2suU2V0TmV0U2VuZEJsb2NrVm9s",
            "dW1lQXV0b1NjYWxlTWVzc2FnZRogLkNhc2hUcmFjay5OZXRTZW5kU2VydmVy",
            "UmVzcG9uc2USdQocU2V0TmV0U2VuZFN0b3JhZ2VTcGVuZENhcFJwYxIrLkNh",
            "c2hUcmFjay5TZXROZXRTZW5kU3RvcmFnZVNwZW5kQ2FwTWVzc2FnZRooLkNh",
            "c2hUcmFjay5OZXRTZW5kQmlsbGluZ1N1bW1hcnlSZXNwb25zZRJ2Ch1TZWFy",
            "Y2hQdWJsaWNOZXRTZW5kU2VydmVyc1JwYxIsLkNhc2hUcmFjay5TZWFyY2hQ",
            "dWJsaWNOZXRTZW5kU2VydmVyc01lc3NhZ2UaJy5DYXNoVHJhY2suTmV0U2Vu",
            "ZFB1YmxpY1NlcnZlcnNSZXNwb25zZRJqChdQcmV2aWV3TmV0U2VuZEludml0",
            "ZVJwYxImLkNhc2hUcmFjay5QcmV2aWV3TmV0U2VuZEludml0ZU1lc3NhZ2Ua",
            "Jy5DYXNoVHJhY2suTmV0U2VuZEludml0ZVByZXZpZXdSZXNwb25zZRJpChZX",
            "YXJtVXBOZXRTZW5kU2VydmVyUnBjEiUuQ2FzaFRyYWNrLldhcm1VcE5ldFNl",
            "bmRTZXJ2ZXJSZXF1ZXN0GiYuQ2FzaFRyYWNrLldhcm1VcE5ldFNlbmRTZXJ2",
            "ZXJQcm9ncmVzczABEn0KHkxpc3RNeU5ldFNlbmRTZXJ2ZXJBY3Rpdml0eVJw",
            "YxItLkNhc2hUcmFjay5MaXN0TXlOZXRTZW5kU2VydmVyQWN0aXZpdHlNZXNz",
            "YWdlGiwuQ2FzaFRyYWNrLk5ldFNlbmRTZXJ2ZXJBY3Rpdml0eUxpc3RSZXNw",
            "b25zZUISqgIPQ2FzaFRyYWNrLlByb3RvYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and checks the dependency array against the imports
      // listed in the serialized descriptor, matching both count and names in order. A missing or
      // reordered entry makes the build throw. Passing GeneratedClrTypeInfo with three null
      // arguments registers no CLR enum, extension or message types for this file, so none are
      // bound from here.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ValnoNor.Proto.OfficeVelleRexModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
