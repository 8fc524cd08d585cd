/*
 * Implements IDiscountHelperService on the client, declaring no members of its own.
 */
using PelvaVo.Services;

namespace LorviZo.Services;

public class ClientDiscountHelperService : IDiscountHelperService
{
}
