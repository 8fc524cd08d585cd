namespace PelvaVo.Types;

/// <summary>
/// Represents a result that either succeeds or carries an error.
/// </summary>
/// <typeparam name="TError">The error type.</typeparam>
public class VoidResult<TError>
{
    /// <summary>
    /// This is one shared success instance, but new VoidResult&lt;TError&gt;() is also a success,
    /// so test IsSuccess rather than comparing references.
    /// </summary>
    static public VoidResult<TError> Success { get; } = new();

    private readonly bool _isError;
    private readonly TError _error;


    /// <summary>
    /// Initializes a new instance of the <see cref="VoidResult{TError}"/> class with a successful value.
    /// </summary>
    public VoidResult() { _isError = false; }

    /// <summary>
    /// Initializes a new instance of the <see cref="VoidResult{TError}"/> class with an error.
    /// </summary>
    /// <param name="error">The error.</param>
    public VoidResult(TError error, int debugCode = 0)
    {
        _error = error;
        _isError = true;
        // The default here is 0, unlike Result's 100. An error can therefore report the same debug
        // code as Success, and only IsError tells them apart.
        DebugCode = debugCode;
    }

    /// <summary>
    /// Gets the debug code associated with this result (in the error case) 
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
    /// Gets the error of the result.
    /// </summary>
    public TError Error => _error;
}
