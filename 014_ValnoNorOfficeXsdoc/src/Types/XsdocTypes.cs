/*
 * Holds the string constants that outcomes carry. XsdocErrorCodes gives a coarse category and
 * XsdocRules names the specific rule broken, as the plain-text extractor does when it fails with
 * Invalid and InvalidStructure together. Codes are upper case with an XSDOC_ prefix, and rules are
 * lower case and hyphenated.
 */
using System.Runtime.CompilerServices;

namespace ValnoNor.Office.Xsdoc.Types;

/// <summary>Stable error codes. Callers branch on these, never on message text.</summary>
public static class XsdocErrorCodes
{
  /// <summary>
  /// These are const, so each value is copied into every compiled caller. Changing a value needs
  /// dependent assemblies rebuilt, while renaming a constant alone changes nothing at runtime.
  /// </summary>
  public const string Invalid = "XSDOC_INVALID";
  public const string VersionConflict = "XSDOC_VERSION_CONFLICT";
  public const string LeaseLost = "XSDOC_LEASE_LOST";
  public const string TooLarge = "XSDOC_TOO_LARGE";
  public const string RateLimited = "XSDOC_RATE_LIMITED";
  public const string EncryptedUnsupported = "XSDOC_ENCRYPTED_UNSUPPORTED";
  /// <summary>
  /// A prefix test on "XSDOC_COMPILE_" matches the busy, timeout and failed codes but not
  /// CompilerUnavailable, whose value starts "XSDOC_COMPILER_".
  /// </summary>
  public const string CompileBusy = "XSDOC_COMPILE_BUSY";
  public const string CompileTimeout = "XSDOC_COMPILE_TIMEOUT";
  public const string CompileFailed = "XSDOC_COMPILE_FAILED";
  public const string CompilerUnavailable = "XSDOC_COMPILER_UNAVAILABLE";
  public const string ImageForbidden = "XSDOC_IMAGE_FORBIDDEN";
  public const string ImageInvalid = "XSDOC_IMAGE_INVALID";
}

/// <summary>Stable problem rules.</summary>
public static class XsdocRules
{
  /// <summary>
  /// No two rule values here are equal, and keeping them distinct is what lets one rule string
  /// identify a single check.
  /// </summary>
  public const string MissingHeader = "missing-header";
  public const string UnsupportedVersion = "unsupported-version";
  public const string SourceTooLarge = "source-too-large";
  public const string TooManyImages = "too-many-images";
  public const string NestingTooDeep = "nesting-too-deep";
  public const string ControlCharacter = "control-character";
  public const string LoneSurrogate = "lone-surrogate";
  public const string CaretEscape = "caret-escape";
  public const string NoSection = "no-section";
  public const string TextOutsideSection = "text-outside-section";
  public const string NestedSection = "nested-section";
  public const string SetupNotFirst = "setup-not-first";
  public const string UnknownMacro = "unknown-macro";
  public const string ForbiddenMacro = "forbidden-macro";
  public const string UnknownEnvironment = "unknown-environment";
  public const string UnterminatedEnvironment = "unterminated-environment";
  public const string MismatchedEnvironment = "mismatched-environment";
  public const string UnbalancedBrace = "unbalanced-brace";
  public const string UnescapedSpecial = "unescaped-special";
  public const string ParagraphBreakInGroup = "paragraph-break-in-group";
  public const string BlockInParagraph = "block-in-paragraph";
  public const string ImageNotAlone = "image-not-alone";
  public const string ImageInAlign = "image-in-align";
  public const string InvalidFileId = "invalid-file-id";
  public const string InvalidKey = "invalid-key";
  public const string DuplicateKey = "duplicate-key";
  public const string DuplicateId = "duplicate-id";
  public const string InvalidFloat = "invalid-float";
  public const string InvalidValue = "invalid-value";
  public const string InvalidColor = "invalid-color";
  public const string InvalidLength = "invalid-length";
  public const string InvalidSize = "invalid-size";
  public const string InvalidFont = "invalid-font";
  public const string InvalidMeta = "invalid-meta";
  public const string InvalidAlign = "invalid-align";
  public const string ExpectedGroup = "expected-group";
  public const string LineBreakOption = "line-break-option";
  public const string DoubleDollar = "double-dollar";
  public const string UnterminatedMath = "unterminated-math";
  public const string InvalidColumnSpec = "invalid-column-spec";
  public const string EmptyParagraphMarker = "empty-paragraph-marker";
  public const string UnknownNode = "unknown-node";
  /// <summary>
  /// The plain-text extractor reports each of its structural failures under this rule: a wrong
  /// root, a non-section child or an unknown block type.
  /// </summary>
  public const string InvalidStructure = "invalid-structure";
  public const string InvalidDelta = "invalid-delta";
  public const string NotSupported = "not-supported";
}
