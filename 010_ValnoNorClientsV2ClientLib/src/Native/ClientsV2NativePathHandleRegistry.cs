/*
 * Maps file system paths to random opaque handles, so a caller can refer to a path without seeing
 * it, and guards each registration with a single-use reservation flag. Register creates a new
 * handle for a path. TryReserve finds a registration by handle, optionally checked against a path,
 * or by path alone, and marks it reserved. Commit then removes it for good, while Release clears
 * the flag so it can be reserved again. Both dictionaries are read and changed only under one
 * lock, and every failed lookup returns the same error with code 2001.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Opaque handles for OS paths expressed to web. Tokens never encode file system paths.
/// </summary>
public sealed class ClientsV2NativePathHandleRegistry
{
    private readonly object _gate = new();
    /// <summary>
    /// Keeps every handle ever registered, including older handles for a path that was registered
    /// again, because Register never removes earlier entries.
    /// </summary>
    private readonly Dictionary<string, Registration> _pathByHandle = new(StringComparer.Ordinal);
    /// <summary>
    /// Keeps only the newest handle for each path: registering a path a second time overwrites this
    /// entry, so a reservation by path alone finds the latest handle.
    /// </summary>
    private readonly Dictionary<string, string> _handleByPath = new(StringComparer.Ordinal);

    public string Register(string path)
    {
        // A blank path gets an empty string instead of a handle, and an empty handle later sends
        // TryReserve down the path-only branch.
        if (string.IsNullOrWhiteSpace(path))
        {
            return string.Empty;
        }

        // The "N" format gives 32 hex digits with no hyphens, and the handle carries nothing
        // derived from the path.
        string handle = Guid.NewGuid().ToString("N");
        lock (_gate)
        {
            _pathByHandle[handle] = new Registration(path);
            _handleByPath[path] = handle;
        }

        return handle;
    }

    public Result<Reservation, string> TryReserve(string handle, string path)
    {
        lock (_gate)
        {
            // When a handle is given, the lookup goes by handle and any path serves only as a
            // cross-check.
            if (!string.IsNullOrWhiteSpace(handle))
            {
                if (!_pathByHandle.TryGetValue(handle, out Registration? registration))
                {
                    return Unknown();
                }

                // A blank path skips the check, and any other path must match exactly by ordinal
                // comparison, so "C:\a" against "c:\a" fails.
                if (!string.IsNullOrWhiteSpace(path)
                    && !string.Equals(path, registration.Path, StringComparison.Ordinal))
                {
                    return Unknown();
                }

                // An already reserved registration is refused so two operations cannot hold one
                // handle at once; the caller gets the same error as for an unknown handle.
                if (registration.Reserved)
                {
                    return Unknown();
                }

                // Setting the flag inside the lock makes the check and the set atomic.
                registration.Reserved = true;
                return Result<Reservation, string>.AsValue(
                    new Reservation(handle, registration.Path));
            }

            if (string.IsNullOrWhiteSpace(path))
            {
                return Result<Reservation, string>.AsError(
                    "path is required.",
                    2001);
            }

            // The reservation returns the handle bound to the path, so the caller knows which
            // handle to pass to Commit or Release.
            if (!_handleByPath.TryGetValue(path, out string? boundHandle)
                || !_pathByHandle.TryGetValue(boundHandle, out Registration? boundRegistration))
            {
                return Unknown();
            }

            if (boundRegistration.Reserved)
            {
                return Unknown();
            }

            boundRegistration.Reserved = true;
            return Result<Reservation, string>.AsValue(
                new Reservation(boundHandle, boundRegistration.Path));
        }
    }

    /// <summary>
    /// Removes a reservation after a successful operation.
    /// </summary>
    public void Commit(string handle)
    {
        if (string.IsNullOrWhiteSpace(handle))
        {
            return;
        }

        lock (_gate)
        {
            // Commit does not require a reservation first, and an unknown or already committed
            // handle is a no-op, so a repeated Commit does nothing.
            if (!_pathByHandle.Remove(handle, out Registration? registration))
            {
                return;
            }

            UnindexPath(registration.Path, handle);
        }
    }

    /// <summary>
    /// Clears a reservation after failure (handle stays valid for retry).
    /// </summary>
    public void Release(string handle)
    {
        if (string.IsNullOrWhiteSpace(handle))
        {
            return;
        }

        lock (_gate)
        {
            // An unknown handle is ignored, and a known one stays registered with its flag
            // cleared.
            if (_pathByHandle.TryGetValue(handle, out Registration? registration))
            {
                registration.Reserved = false;
            }
        }
    }

    private void UnindexPath(string path, string handle)
    {
        // The path entry is removed only if it still points to this handle: if path P was
        // registered as h1 and then h2, committing h1 leaves P mapped to h2.
        if (_handleByPath.TryGetValue(path, out string? indexed) && indexed == handle)
        {
            _handleByPath.Remove(path);
        }
    }

    private static Result<Reservation, string> Unknown() =>
        Result<Reservation, string>.AsError(
            "Unknown or expired path handle.",
            2001);

    /// <summary>
    /// Carries the handle actually reserved and the path stored at registration.
    /// </summary>
    public readonly record struct Reservation(string Handle, string Path);

    /// <summary>
    /// Reserved is the only mutable state, and it is changed only while _gate is held.
    /// </summary>
    private sealed class Registration
    {
        public Registration(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public bool Reserved { get; set; }
    }
}
