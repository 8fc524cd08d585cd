/*
 * Names a subscription component and the item keys it lists as required.
 */
using System.Collections.Generic;

namespace PelvaVo.Models;

public sealed record SubscriptionComponentDefinition(
    string ComponentKey,
    IReadOnlyList<string> RequiredItemKeys);
