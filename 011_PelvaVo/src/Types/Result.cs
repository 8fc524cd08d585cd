using PelvaVo.Data;

namespace PelvaVo.Types;

/// <summary>
/// Represents a result that can either contain a value or an error.
/// </summary>
/// <typeparam name="TValue">The type of the successful value.</typeparam>
/// <typeparam name="TError">The type of the error.</typeparam>
public class Result<TValue, TError>
{
    /// <summary>
    /// Only the constructors set this. It alone decides IsError; Value and Error can both be read
    /// either way, and the unused side returns its default.
    /// </summary>
    private bool _isError;
    private readonly TValue _value;
    private readonly TError _error;

    /// <summary>
    /// Initializes a new instance of the <see cref="Result{TValue, TError}"/> class with a successful value.
    /// </summary>
    /// <param name="value">The successful value.</param>
    public Result(TValue value)
    {
        _isError = false;
        _value = value;
        // default! suppresses the nullable warning, so reading Error on a success returns the
        // default for TError.
        _error = default!;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Result{TValue, TError}"/> class with an error.
    /// </summary>
    /// <param name="error">The error.</param>
    public Result(TError error, int debugCode = DebugCodes.GenericError)
    {
        _isError = true;
        _error = error;
        _value = default!;
        // Error results get debug code 100 unless the caller passes one.
        DebugCode = debugCode;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="Result{TValue, TError}"/> class with an error.
    /// </summary>
    /// <param name="error">The error.</param>
    public Result(TError error)
    {
        // A one-argument new(error) binds to this overload rather than the optional-parameter one,
        // so it repeats the 100 default.
        _isError = true;
        _error = error;
        _value = default!;
        DebugCode = DebugCodes.GenericError;
    }

    /// <summary>
    /// Success results always keep 0.
    /// </summary>
    public int DebugCode { get; }

    /// <summary>
    /// Gets a value indicating whether the result is an error.
    /// </summary>
    public bool IsError => _isError;

    /// <summary>
    /// Gets a value indicating whether the result is successful.
    /// </summary>
    public bool IsSuccess => !_isError;

    /// <summary>
    /// Gets the successful value of the result.
    /// </summary>
    public TValue Value => _value;

    /// <summary>
    /// Gets the error of the result.
    /// </summary>
    public TError Error => _error;

    /// <summary>
    /// Creates a new result that represents an error.
    /// </summary>
    /// <param name="error">The error.</param>
    /// <returns>A new result.</returns>
    public static Result<TValue, TError> AsError(TError error) => new(error);

    /// <summary>
    /// Creates a new result that represents an error.
    /// </summary>
    /// <param name="error">The error.</param>
    /// <returns>A new result.</returns>
    public static Result<TValue, TError> AsError(TError error, int debugCode) => new(error, debugCode);

    /// <summary>
    /// Creates a new result that represents a success.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>A new result.</returns>
    public static Result<TValue, TError> AsValue(TValue value) => new(value);
}
