/*
 * Builds hard-coded sample estimate and bill objects from fixed customer, address and product
 * data, giving some ids fresh GUIDs and leaving others empty. The estimate is returned exactly as
 * assembled. The bill works out its untaxed total and tax amount from its own line items through
 * TaxManager, picking the formula by each product's tax scheme. No state is shared between calls,
 * so each call returns a new, independent object.
 */
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNorPdfGenerator.Services
{
    public static class DummyGenerator
    {
        /// <summary>
        /// Both estimate lines are marked tax-excluded at a 20 rate, so their unit prices are
        /// untaxed amounts; no totals are computed here.
        /// </summary>
        public static CustomerEstimate GenerateDummyEstimate()
        {
            var estimate = new CustomerEstimate
            {
                Id = Guid.NewGuid(),
                NamespaceId = Guid.NewGuid(),
                TemplateId = Guid.NewGuid(),
                CustomerId = Guid.NewGuid(),
                Customer = new BusinessCustomer
                {
                    Id = Guid.Empty,
                    OrgId = Guid.Empty,
                    NamespaceId = Guid.Empty,
                    Email = "mail@example.com",
                    PhoneNumber = "0123456789",
                    FirstName = "Adam",
                    LastName = "Doe",
                    Addresses =
                    [
                        new CustomerAddress
                        {
                            Id = Guid.NewGuid(),
                            RoadName = "12 Sample Street",
                            Complement = "Suite 4",
                            ZipCode = "75001",
                            City = "Paris",
                            Country = "France"
                        }
                    ]
                },
                LineItems =
                [
                    new()
                    {
                        // The M and m suffixes both make decimal literals, so later price and tax
                        // arithmetic avoids binary floating-point rounding.
                        Id = Guid.NewGuid(),
                        EstimateId = Guid.Empty,
                        ProductName = "XaloPhone M91",
                        ProductUnitPrice = 399.99M,
                        Count = 2,
                        TaxScheme = TaxScheme.TaxExcludedFromProduct,
                        TaxRate = 20.0M
                    },
                    new()
                    {
                        Id = Guid.NewGuid(),
                        EstimateId = Guid.Empty,
                        ProductName = "LP Laptop Z3900-B 16/1024",
                        ProductUnitPrice = 899.95m,
                        Count = 1,
                        TaxScheme = TaxScheme.TaxExcludedFromProduct,
                        TaxRate = 20.0m
                    }
                ]
            };

            return estimate;
        }


        /// <summary>
        /// Two product lines are built first because the bill's TotalNoTax and TaxAmount are
        /// derived from them rather than typed in.
        /// </summary>
        public static CustomerBill GenerateDummyBill()
        {
            var lineItems = new List<BillLineItem>
            {
                new()
                {
                    // TaxScheme is not set in this initializer, so the switches below act on
                    // whatever value BillLineShopProduct gives by default, and that value decides
                    // which tax formula runs.
                    Product = new BillLineShopProduct
                    {
                        ProductId = Guid.NewGuid(),
                        Name = "Computer repair service",
                        Category = "MANUAL LABOR",
                        ImageUrl = "https://cdn.example/PreviewItemImage_Computer.png",
                        ImageId = null,
                        TotalPrice = 29.99M,
                        TaxPercentage = 20.0M,
                        Sku = "COM-REP-1",
                        DiscountPercentage = 0,
                        Lifetime = ItemLifetime.Permanent,
                    },
                    SaleCount = 1
                },
                new()
                {
                    Product = new BillLineShopProduct
                    {
                        ProductId = Guid.NewGuid(),
                        Name = "EverSpace USB drive 64 GB",
                        Category = "STORAGE",
                        ImageUrl = "https://cdn.example/PreviewItemImage_USB.png",
                        ImageId = null,
                        TotalPrice = 14.99M,
                        TaxPercentage = 20.0M,
                        Sku = "U-ESPC-64",
                        DiscountPercentage = 0,
                        Lifetime = ItemLifetime.Permanent,
                    },
                    SaleCount = 2
                }
            };

            // Tax is worked out on the line total (price times SaleCount), not per unit; for the
            // USB line the base is 14.99 × 2 = 29.98.
            var breakdowns = lineItems.Select(x =>
            {
                // A tax-excluded price is already untaxed and is only multiplied, while a
                // tax-included price has its tax stripped by TaxManager; any other scheme throws,
                // so no bill is built. If both lines were tax-excluded, TotalNoTax would be 29.99
                // + 29.98 = 59.97.
                var noTax = x.Product.TaxScheme switch
                {
                    TaxScheme.TaxExcludedFromProduct => x.Product.TotalPrice * x.SaleCount,
                    TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(x.Product.TotalPrice * x.SaleCount,
                        x.Product.TaxPercentage),
                    _ => throw new ArgumentOutOfRangeException()
                };

                // The tax amount also depends on the scheme: it is added on top of an untaxed
                // price, or extracted from a price that already contains it.
                var taxAmt = x.Product.TaxScheme switch
                {
                    TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(x.Product.TotalPrice * x.SaleCount,
                        x.Product.TaxPercentage),
                    TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(x.Product.TotalPrice * x.SaleCount,
                        x.Product.TaxPercentage),
                    _ => throw new ArgumentOutOfRangeException()
                };

                // Each line's untaxed amount and tax are kept together as a pair, and ToArray runs
                // the projection once. Without it, each of the two Sum calls would rerun the
                // switches and any exception.
                return new
                {
                    NoTax = noTax,
                    TaxAmt = taxAmt
                };
            }).ToArray();

            // Id and NamespaceId are default, meaning Guid.Empty. DiscountTotal is a fixed 5.99
            // that is not derived from the lines, whose DiscountPercentage is 0. The two UtcNow
            // reads are separate calls, so CreatedDate and EffectiveDate can differ slightly.
            var bill = new CustomerBill
            {
                Id = default,
                NamespaceId = default,
                CreatedDate = DateTime.UtcNow,
                EffectiveDate = DateTime.UtcNow,
                CustomerId = Guid.NewGuid(),
                CustomerInfo = "Zoog Corporation \n23 Road of the Kings \n684990 Satarville \nEmpire State, Arkutia",
                TotalNoTax = breakdowns.Sum(x => x.NoTax), //Total without tax
                TaxAmount = breakdowns.Sum(x => x.TaxAmt),
                SoldProductsInformation = new()
                {
                    LineItems = lineItems
                },
                Status = CustomerBillStatus.Unpaid,
                PaymentMethod = "Credit Card",
                Comments = "Note that warranties are only applicable with the manufacturer",

                LastConfirmationEmailSentDate = null,
                EasyId = "ID-102039",
                DiscountTotal = 5.99M,
                CurrencyDenomination = string.Empty,
                CheckoutMethod = CustomerBillCheckoutMethod.TerminalCheckout,
                PreviousReferenceDocumentIds = ["F-2026-100", "F-2026-101"],
            };

            return bill;
        }
    }
}
