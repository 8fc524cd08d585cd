/*
 * Fixed list of two app-store test account identifiers, held in an immutable array.
 */
namespace PelvaVo.Data;

using System.Collections.Immutable;
using System.Runtime.InteropServices;

public static class TestAccounts {
  public static ImmutableArray<string> AppStoreTestAccounts = ImmutableCollectionsMarshal.AsImmutableArray(new[] { "google_test_932992", "apple_test_673893" });
}
