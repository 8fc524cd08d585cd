namespace PelvaVo.Types;

/// <summary>
/// Represents a result that either succeeds with a value or signals failure with a debug code and no error payload.
/// </summary>
/// <typeparam name="TValue">The successful value type.</typeparam>
public class ValueResult<TValue>
{
    /// <summary>
    /// Shared failure instance with debug code 0.
    /// </summary>
    static public ValueResult<TValue> Error { get; } = new(0);

    private readonly bool _isError;
    /// <summary>
    /// Stays at the default for TValue on every failure.
    /// </summary>
    private readonly TValue _value;

    /// <summary>
    /// Initializes a new instance of the <see cref="ValueResult{TValue}"/> class for the failure case.
    /// </summary>
    /// <param name="debugCode">Correlation or log discriminator for the failed operation.</param>
    public ValueResult(int debugCode = 0)
    {
        // new ValueResult<T>() lands here and is a failure. For ValueResult<int>, new(x) also
        // binds here, because a non-generic parameter wins the tie over TValue; it gives a failure
        // with code x.
        _isError = true;
        DebugCode = debugCode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ValueResult{TValue}"/> class with a successful value.
    /// </summary>
    /// <param name="value">The successful value.</param>
    public ValueResult(TValue value)
    {
        _value = value;
        // Successes keep DebugCode 0.
        _isError = false;
    }

    /// <summary>
    /// Gets the debug code associated with this result (in the error case).
    /// </summary>
    public int DebugCode { get; }

    /// <summary>
    /// Gets a value indicating whether the result is a failure (no usable <see cref="Value"/>).
    /// </summary>
    public bool IsError => _isError;

    /// <summary>
    /// Gets a value indicating whether the result is successful.
    /// </summary>
    public bool IsSuccess => !_isError;

    /// <summary>
    /// Gets the successful value. Callers must check <see cref="IsSuccess"/> first; on failure this may be the default for <typeparamref name="TValue"/>.
    /// </summary>
    public TValue Value => _value;
}
