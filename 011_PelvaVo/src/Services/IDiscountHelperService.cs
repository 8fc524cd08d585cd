/*
 * Declares an async discount calculation that returns either a record or an error string.
 */
using PelvaVo.Models;
using PelvaVo.Types;

namespace PelvaVo.Services;

public interface IDiscountHelperService
{
    public Task<Result<DiscountDataRecord, string>> CalculateDiscountAsync(Guid productId);
}
