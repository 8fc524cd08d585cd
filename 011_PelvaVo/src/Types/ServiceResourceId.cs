/*
 * Gives resource identifiers value equality: two ids match only when their runtime types match and
 * their Value strings are ordinally equal, and hashing, ToString and the == operators all follow
 * that rule.
 */
namespace PelvaVo.Types;

/// <summary>
/// Base class for service-specific resource identifiers.
/// Derived types are distinct DTO types, supporting upstream service-per-id response typing.
/// </summary>
public abstract class ServiceResourceId : IEquatable<ServiceResourceId>
{
    public abstract string Value { get; }

    public sealed override string ToString() => Value;

    public bool Equals(ServiceResourceId? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The type check keeps ids of different derived types that share the same string unequal.
        return GetType() == other.GetType()
            && string.Equals(Value, other.Value, StringComparison.Ordinal);
    }

    public override bool Equals(object? obj)
        => obj is ServiceResourceId other && Equals(other);

    public override int GetHashCode()
        => HashCode.Combine(GetType(), Value);

    /// <summary>
    /// Two nulls compare equal; a null against an id is unequal.
    /// </summary>
    public static bool operator ==(ServiceResourceId? left, ServiceResourceId? right)
        => left is null ? right is null : left.Equals(right);

    public static bool operator !=(ServiceResourceId? left, ServiceResourceId? right)
        => !(left == right);
}
