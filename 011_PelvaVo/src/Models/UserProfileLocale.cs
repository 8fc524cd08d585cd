/*
 * Checks that an int matches a defined ClientLanguage value, returning VoidResult<string>.Success
 * when it does and a failed result with "Invalid language." otherwise.
 */
using PelvaVo.Services;
using PelvaVo.Types;

namespace PelvaVo.Models;

public static class UserProfileLocale
{
    /// <summary>On failure, <see cref="VoidResult{TError}.ErrorResult"/> is the user-visible message.</summary>
    public static VoidResult<string> Validate(int language)
    {
        if (!Enum.IsDefined(typeof(ClientLanguage), language))
        {
            return new VoidResult<string>("Invalid language.");
        }

        return VoidResult<string>.Success;
    }
}
