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
        var bill = Bill(CustomerBillStatus.Unpaid,
            Line(121m, 21m, TaxScheme.TaxIncludedInProduct, 1),
            Line(12.50m, 20m, TaxScheme.TaxExcludedFromProduct, 3));

        bill.RebuildPricing();

        bill.TotalNoTax.Should().Be(137.50m);
        bill.TaxAmount.Should().Be(28.50m);
    }

    [Fact]
    public void ExportSummary_NetProfitTakesTheCostsOffThePaidTotals()
    {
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
        var settled = Bill(CustomerBillStatus.Unpaid).CalculateSettledAmounts();

        settled.IsError.Should().BeTrue();
        settled.DebugCode.Should().Be(DebugCodes.BillLifecycleEventsNotLoaded);
    }

    [Fact]
    public void CanonicalizeOptionalSirenSiret_TrimsDigitsAndRejectsSiretOfAnotherSiren()
    {
        var ok = FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret(" 123456789 ", "12345678900012");
        ok.IsError.Should().BeFalse();
        ok.Value.Should().Be(("123456789", "12345678900012"));

        FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret("123456789", "98765432100012").IsError.Should().BeTrue();
        FrenchBusinessIdentifiers.CanonicalizeSiren("12345678A").Error.Should().Be("SIREN must contain only digits.");
    }

    [Fact]
    public void EntityLocales_AnswersInTheChosenLanguage()
    {
        EntityLocales.CreateInstance(ClientLanguage.French).Login.Should().Be("Se connecter");
        EntityLocales.CreateInstance(ClientLanguage.Spanish).FieldXMaxLengthIsX("Nombre", 100)
            .Should().Be("El campo 'Nombre' está limitado a 100 caracteres");
    }
}
