/*
 * Unit tests for pricing, settlement, validation, proto mapping and localization rules in the
 * domain models and services. Small builders create bill lines, bills and lifecycle events with
 * only the fields the checks need. Each test works a few numbers through one method and compares
 * the exact result.
 */
using System.Text.Json;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;

namespace ValnoNor.Tests.PelvaVo;

public sealed class PelvaVoRulesTests
{
    private static BillLineItem Line(decimal price, decimal taxPercentage, TaxScheme scheme, int count) => new()
    {
        Product = new BillLineShopProduct
        {
            TotalPrice = price, TaxPercentage = taxPercentage, TaxScheme = scheme,
            Name = "p", Lifetime = ItemLifetime.Permanent, DiscountPercentage = 0m,
        },
        SaleCount = count,
    };

    /// <summary>
    /// Totals start at zero until RebuildPricing runs. LifecycleEvents is never assigned here,
    /// which is what the test at 664 relies on.
    /// </summary>
    private static CustomerBill Bill(CustomerBillStatus status, params BillLineItem[] lines) => new()
    {
        NamespaceId = Guid.NewGuid(), CustomerId = Guid.NewGuid(),
        CreatedDate = DateTime.UtcNow, EffectiveDate = DateTime.UtcNow,
        TotalNoTax = 0m, TaxAmount = 0m, Status = status, CurrencyDenomination = "EUR",
        CheckoutMethod = CustomerBillCheckoutMethod.Untracked,
        SoldProductsInformation = new BillSoldProductsInformation { LineItems = [.. lines] },
    };

    private static BillLifecycleEvent Event(BillLifecycleEventKind kind, decimal amount) => new()
    {
        Kind = kind, SourceKind = BillLifecycleEventSourceKind.ManuallyEntered, Amount = amount,
        OccurredAt = DateTime.UtcNow, CreatedDate = DateTime.UtcNow, SourceReference = "t", Metadata = JsonDocument.Parse("{}"),
    };

    [Fact]
    public void RebuildPricing_SumsNetAndTaxPerLine_ForBothTaxSchemes()
    {
        // 121 with 21% included splits into 100 net + 21 tax. 12.50 excluding 20%, times 3, gives
        // 37.50 net + 7.50 tax. So net is 137.50 and tax is 28.50.
        var bill = Bill(CustomerBillStatus.Unpaid,
            Line(121m, 21m, TaxScheme.TaxIncludedInProduct, 1),
            Line(12.50m, 20m, TaxScheme.TaxExcludedFromProduct, 3));

        bill.RebuildPricing();

        bill.TotalNoTax.Should().Be(137.50m);
        bill.TaxAmount.Should().Be(28.50m);
    }

    [Fact]
    public void CreditNotePricing_PricesAFractionalQuantity()
    {
        // A quantity of 1.5 at 10 gives 15 net, and 20% of that is 3 tax.
        var lines = new CreditNoteLinesInformation
        {
            LineItems = [new CreditNoteLine { Label = "l", Amount = 10m, TaxPercentage = 20m, TaxScheme = TaxScheme.TaxExcludedFromProduct, Quantity = 1.5m }],
        };

        CreditNotePricing.Compute(lines).Should().Be((15m, 3m));
    }

    [Fact]
    public void DateOfBirthValidate_AcceptsTheFirstOfJanuary1970()
    {
        UserProfileDateOfBirth.Validate(new DateOnly(1970, 1, 1), new DateOnly(2026, 1, 1)).IsError.Should().BeFalse();
    }

    [Fact]
    public void ExportSummary_NetProfitTakesTheCostsOffThePaidTotals()
    {
        // The cost of 121 with 21% included is 100 net. Profit excluding tax is 1000 − 100 = 900;
        // including tax it is 1000 + 200 − 121 = 1079.
        var summary = new DataExportSummary
        {
            BillCount = 1, ItemCount = 1, TotalTax = 200m, TotalNoTax = 1000m, PaidTotalTax = 200m, PaidTotalNoTax = 1000m,
            ItemSaleCountRecords = [], Bills = [],
            BusinessCosts = [new BusinessCost
            {
                NamespaceId = Guid.NewGuid(), BatchScanWorkItemId = null, DateCreated = DateTime.UtcNow, EffectiveDate = DateTime.UtcNow,
                CostAmount = 121m, CostTaxPercentage = 21m, TaxScheme = TaxScheme.TaxIncludedInProduct, FileId = null,
            }],
        };

        summary.NetProfitExclTax.Should().Be(900m);
        summary.NetProfitInclTax.Should().Be(1079m);
    }

    [Fact]
    public void CalculateSettledAmounts_ProratesLedgerPaymentsAcrossNetAndTax()
    {
        var bill = Bill(CustomerBillStatus.Unpaid, Line(100m, 20m, TaxScheme.TaxExcludedFromProduct, 1));
        bill.RebuildPricing();
        // The bill totals 120 (100 net + 20 tax). Only the Payment event counts; the Informational
        // 500 is ignored. 60 is half of 120, so 50 net and 10 tax are settled and 60 is still due.
        bill.LifecycleEvents = [Event(BillLifecycleEventKind.Payment, 60m), Event(BillLifecycleEventKind.Informational, 500m)];

        var settled = bill.CalculateSettledAmounts();

        settled.IsError.Should().BeFalse();
        settled.Value.SettledTax.Should().Be(10m);
        settled.Value.SettledNoTax.Should().Be(50m);
        settled.Value.OutstandingTotal.Should().Be(60m);
        settled.Value.IsFullySettled.Should().BeFalse();
    }

    [Fact]
    public void CalculateSettledAmounts_FailsWhenLifecycleEventsWereNotLoaded()
    {
        // Without loaded lifecycle events, settlement returns an error with a specific debug code
        // instead of treating the bill as unpaid.
        var settled = Bill(CustomerBillStatus.Unpaid).CalculateSettledAmounts();

        settled.IsError.Should().BeTrue();
        settled.DebugCode.Should().Be(DebugCodes.BillLifecycleEventsNotLoaded);
    }

    [Fact]
    public void CanonicalizeOptionalSirenSiret_TrimsDigitsAndRejectsSiretOfAnotherSiren()
    {
        // Surrounding spaces are trimmed. A SIRET is the 9-digit SIREN plus 5 more digits, so it
        // must begin with the given SIREN.
        var ok = FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret(" 123456789 ", "12345678900012");
        ok.IsError.Should().BeFalse();
        ok.Value.Should().Be(("123456789", "12345678900012"));

        FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret("123456789", "98765432100012").IsError.Should().BeTrue();
        // A letter in the SIREN fails with this exact message.
        FrenchBusinessIdentifiers.CanonicalizeSiren("12345678A").Error.Should().Be("SIREN must contain only digits.");
    }

    [Fact]
    public void EntityLocales_AnswersInTheChosenLanguage()
    {
        EntityLocales.CreateInstance(ClientLanguage.French).Login.Should().Be("Se connecter");
        EntityLocales.CreateInstance(ClientLanguage.Spanish).FieldXMaxLengthIsX("Nombre", 100)
            .Should().Be("El campo 'Nombre' está limitado a 100 caracteres");
    }

    [Fact]
    public void BusinessCostFromProto_ReadsAnEmptyFileIdAsNoFile()
    {
        var proto = new BusinessCost
        {
            NamespaceId = Guid.NewGuid(), BatchScanWorkItemId = null, DateCreated = DateTime.UtcNow, EffectiveDate = DateTime.UtcNow,
            CostAmount = 0m, CostTaxPercentage = 0m, TaxScheme = TaxScheme.TaxIncludedInProduct, FileId = null,
        }.ToProto();
        // The proto field is set to an empty string, standing for "no file".
        proto.FileId = "";

        BusinessCost.FromProto(proto).FileId.Should().BeNull();
    }

    [Fact]
    public void ShopProductFromProto_KeepsTheNote()
    {
        var product = new ShopProduct
        {
            NamespaceId = Guid.NewGuid(), DisplayName = "p", TotalPrice = 10m, TaxPercentage = 20m, HasInventory = false,
            TaxScheme = TaxScheme.TaxExcludedFromProduct, DateAdded = DateTime.UtcNow, DateUpdated = DateTime.UtcNow, Note = "fragile",
        };

        // Round trip through the proto must keep the free-text note.
        ShopProduct.FromProto(product.ToProto()).Note.Should().Be("fragile");
    }

    [Fact]
    public void ValidateManagedDiscount_RejectsANegativePercentage()
    {
        var discount = new ShopProductManagedDiscount
        {
            NamespaceId = Guid.NewGuid(), DiscountPercentage = -10m, FriendlyName = "d", ProductIds = [Guid.NewGuid()],
            DateRange = [DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(7)], TimeRange = [TimeSpan.Zero, TimeSpan.FromHours(23)],
        };

        // The discount percentage of −10 is the value under test.
        new global::PelvaVo.Validators.InputValidator(new LocaleService()).ValidateManagedDiscount(discount).IsError.Should().BeTrue();
    }

    [Fact]
    public void MeteredSessionPlan_SendsAndReadsItsTimeSpansFromMinValueInUtc_WestOfUtc()
    {
        // The zone is west of UTC, so any local-time conversion of the encoded span would shift it
        // by hours; the old TZ is restored in finally.
        var tz = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "America/New_York");
        TimeZoneInfo.ClearCachedData();
        try
        {
            var plan = new MeteredSessionPlan
            {
                NamespaceId = Guid.NewGuid(), DisplayName = "p", InitialPrice = 5m, InitialTimeSpan = TimeSpan.FromMinutes(90),
                PricePerMeteredTimeSpan = 1m, MeteredTimeSpan = TimeSpan.FromMinutes(15),
            };

            var proto = plan.ToProto();

            (proto.InitialTimeSpan.ToDateTime() - DateTime.MinValue).Should().Be(TimeSpan.FromMinutes(90));
            MeteredSessionPlan.FromProto(proto).MeteredTimeSpan.Should().Be(TimeSpan.FromMinutes(15));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", tz);
            TimeZoneInfo.ClearCachedData();
        }
    }
}
