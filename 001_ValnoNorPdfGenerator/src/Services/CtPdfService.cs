/*
 * Builds a customer bill as a QuestPDF document and renders it in memory as PDF or XPS.
 * GenerateDocumentAsync converts the bill's dates to the requested time zone and resolves how
 * payment is shown, along with the header and footer text. It then downloads the logo and one
 * image per distinct product, and describes the page layout. GenerateBillAsync calls it and turns
 * that description into bytes inside a MemoryStream. The _entityLocales field is shared state:
 * GenerateDocumentAsync sets it from the requested language, and the date helper, error paths and
 * layout lambdas read it afterwards. Failures are logged and then returned as error Results with a
 * localized message and a debug code, while cancellation exceptions are never caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace ValnoNorPdfGenerator.Services;

/// <summary>
/// Each instance keeps a logger used by every logging call below, plus the locale repository chosen
/// by its most recent GenerateDocumentAsync call.
/// </summary>
public class CtPdfService
{
    private readonly ICtLogger _logger;
    private string EsLogoUrl = "https://brand.example/logo_light.png";
    private string TmpItemImageUrl1 = "https://brand.example/images/content/servers.webp";
    /// <summary>
    /// Starts as null! and is replaced on each GenerateDocumentAsync call, so any member that reads
    /// it needs that call to have happened first.
    /// </summary>
    private EntityLocales _entityLocales = null!;

    /// <summary>
    /// Runs once before the type is first used and sets QuestPDF's process-wide settings: the
    /// Community license and debugging mode, which adds layout detail to QuestPDF exceptions. An
    /// exception from these assignments is caught and ignored, so it does not stop the type from
    /// loading.
    /// </summary>
    static CtPdfService()
    {
        try
        {
            QuestPDF.Settings.License = LicenseType.Community;
            QuestPDF.Settings.EnableDebugging = true;
        }
        catch (Exception)
        {
        }
    }

    public CtPdfService(LocaleService locales, ICtLogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Renders a bill to PDF or XPS bytes wrapped in a new MemoryStream positioned at zero, which
    /// the caller then owns. Errors returned by GenerateDocumentAsync are passed through with their
    /// message and debug code unchanged.
    /// </summary>
    public async Task<Result<MemoryStream, string>> GenerateBillAsync(
        BillTemplate template,
        CustomerBill bill,
        ClientLanguage language,
        string timeZone,
        ExportFormat format = ExportFormat.Pdf,
        string? overrideLogoUrl = null)
    {
        // Must run first: besides describing the layout, it sets _entityLocales, which both error
        // branches below read for the UnknownError message.
        var documentResult = await GenerateDocumentAsync(template, bill, language, timeZone, overrideLogoUrl);
        if (documentResult.IsError)
        {
            return Result<MemoryStream, string>.AsError(documentResult.Error, documentResult.DebugCode);
        }

        try
        {
            // Rendering happens in this switch. QuestPDF runs the layout lambdas from
            // GenerateDocumentAsync during GeneratePdf or GenerateXps, so exceptions thrown inside
            // them are caught by this method's catch block and not by GenerateDocumentAsync's.
            var document = documentResult.Value;

            // Generates the document
            byte[] buffer = format switch
            {
                ExportFormat.Pdf => document.GeneratePdf(),
                ExportFormat.Xps => document.GenerateXps(),
                _ => []
            };

            // Reached for any format other than Pdf or Xps, because the switch maps those to an
            // empty array, and also for a render that yields no bytes. Both cases log and return
            // BillPdfRenderEmpty.
            if (buffer.Length == 0)
            {
                _logger.LogError(
                    null,
                    "Bill PDF render produced no output",
                    new Dictionary<string, object?>
                    {
                        ["billId"] = bill.Id,
                        ["templateId"] = template.Id,
                        ["exceptionType"] = null
                    },
                    "bills.pdf.server.render_failed",
                    DebugCodes.BillPdfRenderEmpty);
                return Result<MemoryStream, string>.AsError(_entityLocales.UnknownError, DebugCodes.BillPdfRenderEmpty);
            }

            var stream = new MemoryStream();
            stream.Write(buffer);
            // Writing leaves the position at the end of the buffer; without moving it back to
            // zero, the caller's first read would return no bytes.
            stream.Position = 0; // Resets stream position
            return new(stream);
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // OperationCanceledException propagates to the caller. Any other render exception is
            // logged with its type name and mapped to BillPdfRenderFailed with the generic
            // localized message.
            _logger.LogError(
                e,
                "Bill PDF render failed",
                new Dictionary<string, object?>
                {
                    ["billId"] = bill.Id,
                    ["templateId"] = template.Id,
                    ["exceptionType"] = e.GetType().Name
                },
                "bills.pdf.server.render_failed",
                DebugCodes.BillPdfRenderFailed);
            return Result<MemoryStream, string>.AsError(_entityLocales.UnknownError, DebugCodes.BillPdfRenderFailed);
        }
    }

    /// <summary>
    /// Converts a UTC DateTime to the given zone through a new SharedDateService built on the
    /// current locales and logger. A null or blank id falls back to the machine's local zone id,
    /// and if that is also blank, to "UTC". Conversion errors come back as an error Result instead
    /// of being thrown.
    /// </summary>
    private Result<DateTime, string> _convertDateToLocal(string? timezoneId, DateTime dateTime)
    {
        var resolvedTimezone = string.IsNullOrWhiteSpace(timezoneId) ? TimeZoneInfo.Local.Id : timezoneId;
        if (string.IsNullOrWhiteSpace(resolvedTimezone))
        {
            resolvedTimezone = "UTC";
        }

        return new SharedDateService(_entityLocales, _logger, resolvedTimezone).ConvertUtcToConfigured(dateTime);
    }

    /// <summary>
    /// Gathers all data and describes the bill layout without rendering it. Before each step runs,
    /// the step's name is stored in stage, so the catch block can log where an exception happened.
    /// Date conversions that return an error Result leave early through FailDateConversion instead.
    /// </summary>
    public async Task<Result<Document, string>> GenerateDocumentAsync(BillTemplate template, CustomerBill bill,
        ClientLanguage language, string timeZone, string? overrideLogoUrl = null)
    {
        // Set before the try block so that every error path, the catch included, can read the
        // localized UnknownError message.
        _entityLocales = new LocaleService { CurrentLanguage = language }.Repo;
        // Only the value "dates" changes which debug code the catch block returns; the other stage
        // names appear only in the log.
        var stage = "dates";
        // Declared outside the try so the final debug log and the layout lambdas can read it. It
        // stays null when no logo is configured or the download returns nothing.
        byte[]? logoBytes = null;

        try
        {
            // The converted effective date is written back into bill.EffectiveDate, so the
            // caller's bill object holds local time after this call. The layout later formats that
            // field directly.
            var localBillDateResult = _convertDateToLocal(timeZone, bill.EffectiveDate);
            if (localBillDateResult.IsError)
            {
                return FailDateConversion(bill, template, stage, "effective", localBillDateResult.DebugCode);
            }
            bill.EffectiveDate = localBillDateResult.Value;

            // The due date goes into a local variable instead, leaving the bill's own DueDate
            // untouched. A null DueDate skips conversion and also removes the due-date line from
            // the layout.
            DateTime? localDueDate = null;
            if (bill.DueDate.HasValue)
            {
                var localDueResult = _convertDateToLocal(timeZone, bill.DueDate.Value);
                if (localDueResult.IsError)
                {
                    return FailDateConversion(bill, template, stage, "due", localDueResult.DebugCode);
                }
                localDueDate = localDueResult.Value;
            }

            stage = "payment_presentation";
            // The kind resolved here controls three parts of the layout: the paid and outstanding
            // rows, the status label, and the list of received payments.
            var paymentPresentation = BillPdfPaymentPresentation.Resolve(bill);
            // For a StatusOnly bill that is not Paid, the settled amounts are calculated only so
            // their debug code can be attached to a debug log. The PDF still shows the plain
            // status label.
            if (paymentPresentation.Kind == BillPdfPaymentKind.StatusOnly
                && bill.Status is not CustomerBillStatus.Paid)
            {
                var settledAmounts = bill.CalculateSettledAmounts();
                _logger.LogDebugLazy(
                    "Bill PDF settlement unavailable; using status label",
                    null,
                    () => new Dictionary<string, Func<object?>>
                    {
                        ["billId"] = () => bill.Id,
                    },
                    "bill.pdf.settlement_unavailable",
                    settledAmounts.DebugCode);
            }

            stage = "decorative_defaults";
            // Header and footer text are resolved from the template together with the current
            // locale, before any download starts.
            var displayHeader = BillTemplateDecorativeDefaults.ResolveHeader(_entityLocales, template);
            var displayFooter = BillTemplateDecorativeDefaults.ResolveFooter(_entityLocales, template);

            stage = "logo";
            // An override URL takes precedence over the template's LogoMediaId. With neither one
            // set, nothing is downloaded and logoBytes stays null. A download that returns null is
            // logged and the document is still built, with an empty logo slot.
            if (overrideLogoUrl != null)
            {
                logoBytes = await WebStreamManager.LoadBytesFromWeb(overrideLogoUrl, _logger);
                if (logoBytes == null)
                {
                    LogAssetMiss(bill, template, "logo");
                }
            }
            else if (template.LogoMediaId != null)
            {
                logoBytes = await WebStreamManager.LoadBytesFromWeb(FileUriManager.GetImageFileUrl(template.LogoMediaId.Value), _logger);
                if (logoBytes == null)
                {
                    LogAssetMiss(bill, template, "logo");
                }
            }

            stage = "product_images";
            // imageKeyByLine maps each line to a cache key, and imageLoadCache holds one download
            // task per key. Lines that share a ProductId therefore share a single download.
            var imageKeyByLine = new Dictionary<BillLineItem, Guid>(bill.SoldProductsInformation.LineItems.Count);
            var imageLoadCache = new Dictionary<Guid, Task<byte[]?>>();
            foreach (var line in bill.SoldProductsInformation.LineItems)
            {
                var productId = line.Product.ProductId;
                // Each line whose ProductId is Guid.Empty gets a fresh version-7 Guid, so such
                // lines never share a cache entry. For example, lines for products A, A and an
                // empty id give keys A, A and a new Guid, which means two downloads.
                var imageKey = productId == Guid.Empty ? Guid.CreateVersion7() : productId;
                imageKeyByLine[line] = imageKey;
                if (!imageLoadCache.ContainsKey(imageKey))
                {
                    // The task starts here without being awaited, so downloads for different keys
                    // run concurrently while the loop goes on.
                    imageLoadCache[imageKey] = LoadProductImageAsync(line);

                    // Resolves and downloads one line's product image. A set ImageId wins and
                    // overwrites line.Product.ImageUrl with the file URL built from it. With
                    // neither ImageId nor ImageUrl set, it returns null without making a request.
                    // Exceptions other than cancellation are logged and turned into null, so a bad
                    // image only leaves its cell empty.
                    async Task<byte[]?> LoadProductImageAsync(BillLineItem line)
                    {
                        try
                        {
                            if (line.Product.ImageId != null)
                            {
                                line.Product.ImageUrl = FileUriManager.GetImageFileUrl(line.Product.ImageId.Value);
                            }

                            if (line.Product.ImageUrl == null)
                            {
                                return null;
                            }
                            return await WebStreamManager.LoadBytesFromWeb(line.Product.ImageUrl, _logger);
                        }
                        catch (Exception e) when (e is not OperationCanceledException)
                        {
                            _logger.LogError(
                                e,
                                "Could not get bill product image bytes",
                                new Dictionary<string, object?>
                                {
                                    ["billId"] = bill.Id,
                                    ["productId"] = line.Product.ProductId,
                                    ["imageId"] = line.Product.ImageId,
                                    ["kind"] = "product"
                                },
                                "bills.pdf.server.asset_load_failed",
                                DebugCodes.BillPdfAssetLoadFailed);
                            return null;
                        }
                    }
                }
            }

            // Awaits each task in turn and stores its result by key, null results included.
            // Because every task was already started above, these awaits overlap the downloads
            // instead of serializing them.
            var imagesRequests = new Dictionary<Guid, byte[]?>();
            foreach (var pair in imageLoadCache)
            {
                imagesRequests.Add(pair.Key, await pair.Value);
            }

            stage = "payment_lines";
            // Filled only for partially paid bills that have a lifecycle event list. Otherwise it
            // stays empty.
            var paymentLines = new List<(string Date, string Amount)>();
            if (paymentPresentation.Kind == BillPdfPaymentKind.PartiallyPaid && bill.LifecycleEvents != null)
            {
                // Maps the template's date pattern to a .NET custom format, for example
                // "YYYY/MM/DD" to "yyyy/MM/dd". Any other pattern, null included, falls back to
                // "dd/MM/yyyy". The layout repeats the same mapping for the bill date and the due
                // date.
                var receiptDateFormat = template.DateFormat switch
                {
                    "DD/MM/YYYY" => "dd/MM/yyyy",
                    "MM/DD/YYYY" => "MM/dd/yyyy",
                    "YYYY/MM/DD" => "yyyy/MM/dd",
                    _ => "dd/MM/yyyy"
                };
                // Only Payment events are listed, oldest first. A receipt with no amount
                // prints as 0.
                foreach (var lifecycleEvent in bill.LifecycleEvents
                             .Where(e => e.Kind == BillLifecycleEventKind.Payment)
                             .OrderBy(e => e.OccurredAt))
                {
                    // Each payment time is converted separately. One failed conversion abandons
                    // the whole document through FailDateConversion, tagged with stage
                    // "payment_lines" and field "payment".
                    var localEventTimeResult = _convertDateToLocal(timeZone, lifecycleEvent.OccurredAt);
                    if (localEventTimeResult.IsError)
                    {
                        return FailDateConversion(bill, template, stage, "payment", localEventTimeResult.DebugCode);
                    }
                    paymentLines.Add((
                        localEventTimeResult.Value.ToString(receiptDateFormat),
                        template.GetDisplayAmount(lifecycleEvent.Amount ?? 0)));
                }
            }

            stage = "compose";
            // Document.Create only stores this description; QuestPDF runs the lambdas when
            // GeneratePdf or GenerateXps is called. At that point they read the captured locals
            // and the _entityLocales field, and any exception they throw surfaces in
            // GenerateBillAsync rather than in this method's catch.
            var document = Document.Create(container =>
            {
                container.Page(page =>
                    {
                        page.Margin(10);

                        // QuestPDF repeats the header and footer slots on every page it produces,
                        // while the content column flows across pages.
                        page.Header().Element(headerContainer => GenerateHeader(headerContainer, template, logoBytes));

                        page.Footer().Element(footerContainer => GenerateFooter(footerContainer, template));

                        page.Content().AlignCenter().Column(column =>
                        {
                            column.Spacing(5);

                            // HeaderSize scales a 17-point base, so a HeaderSize of 2 gives a
                            // 34-point title.
                            var headerSize = 17 * template.HeaderSize;
                            column.Item().Padding(5);

                            // This switch has no default, so an alignment outside the three cases
                            // draws no title at all instead of throwing.
                            switch (template.HeaderAlignment)
                            {
                                case BillElementAlignment.Left:
                                    column.Item().AlignLeft().Text(text =>
                                        text.Span(displayHeader).FontSize(headerSize).SemiBold());
                                    break;
                                case BillElementAlignment.Right:
                                    column.Item().AlignRight().Text(text =>
                                        text.Span(displayHeader).FontSize(headerSize).SemiBold());
                                    break;
                                case BillElementAlignment.Center:
                                    column.Item().AlignCenter().Text(text =>
                                        text.Span(displayHeader).FontSize(headerSize).SemiBold());
                                    break;
                            }

                            column.Item().ExtendHorizontal().LineHorizontal(0.25f).LineColor(Colors.Black);

                            column.Item().Row(row =>
                            {
                                row.RelativeItem().Column(leftCol =>
                                {
                                    leftCol.Spacing(0);
                                    leftCol.Item().Text(text =>
                                    {
                                        text.Span(_entityLocales.BtDate).SemiBold();
                                        text.Span(" ");
                                        // Formats the effective date that was already converted to
                                        // local time above.
                                        text.Span(bill.EffectiveDate.ToString(template.DateFormat switch
                                            {
                                                "DD/MM/YYYY" => "dd/MM/yyyy",
                                                "MM/DD/YYYY" => "MM/dd/yyyy",
                                                "YYYY/MM/DD" => "yyyy/MM/dd",
                                                _ => "dd/MM/yyyy"
                                            }));
                                    });
                                    // Present only when the bill had a DueDate, which was
                                    // converted at the start of the method.
                                    if (localDueDate.HasValue)
                                    {
                                        leftCol.Item().Text(text =>
                                        {
                                            text.Span(_entityLocales.BtDueDate).SemiBold();
                                            text.Span(" ");
                                            text.Span(localDueDate.Value.ToString(template.DateFormat switch
                                            {
                                                "DD/MM/YYYY" => "dd/MM/yyyy",
                                                "MM/DD/YYYY" => "MM/dd/yyyy",
                                                "YYYY/MM/DD" => "yyyy/MM/dd",
                                                _ => "dd/MM/yyyy"
                                            }));
                                        });
                                    }
                                });
                                row.RelativeItem().Column(refCol =>
                                {
                                    refCol.Item().Text(text =>
                                    {
                                        text.Span(_entityLocales.BtBillNumber).SemiBold();
                                        text.Span(" ");
                                        text.Span(bill.EasyId);
                                    });
                                    // Each previous reference id adds its own "Ref:" line under
                                    // the bill number; an empty list adds none.
                                    foreach (var id in bill.PreviousReferenceDocumentIds)
                                    {
                                        refCol.Item().Text(t => t.Span("Ref: " + id));
                                    }
                                });
                            });

                            column.Item().Column(companyDetailsCol =>
                            {
                                companyDetailsCol.Item().Row(companyDetailsRow =>
                                {
                                    companyDetailsRow.RelativeItem().Column(selfComCol =>
                                    {
                                        selfComCol.Item().Text(text =>
                                            text.Span(_entityLocales.BtBillFrom).FontSize(14).SemiBold());
                                        selfComCol.Item().Text(text => text.Span(template.SelfCompanyDetails));
                                    });

                                    companyDetailsRow.RelativeItem().Column(selfComCol =>
                                    {
                                        selfComCol.Item().Text(text =>
                                            text.Span(_entityLocales.BtCustomer).FontSize(14).SemiBold());
                                        // A null CustomerInfo prints the localized no-information
                                        // text instead of an empty cell.
                                        if (bill.CustomerInfo == null)
                                        {
                                            selfComCol.Item().Text(text => text.Span(_entityLocales.BtNoInfoProvided));
                                        }
                                        else
                                        {
                                            selfComCol.Item().Text(text => text.Span(bill.CustomerInfo));
                                        }
                                    });
                                });
                            });

                            column.Item().ExtendHorizontal().LineHorizontal(0.25f).LineColor(Colors.Black);

                            column.Item().AlignCenter().Text(text =>
                                text.Span(_entityLocales.BtPurchasedItems).FontSize(12.5f).SemiBold().Italic());


                            // The column definitions and the cells added for each row must agree:
                            // five columns, or six when DisplayItemImages adds the 80-point image
                            // column after the SKU. QuestPDF fills cells from left to right, so
                            // the header and every line add their image cell under the same flag
                            // to keep the columns aligned.
                            column.Item().Table(itemsTable =>
                            {
                                itemsTable.ColumnsDefinition(colDef =>
                                {
                                    colDef.ConstantColumn(75);
                                    if (template.DisplayItemImages)
                                    {
                                        colDef.ConstantColumn(80);
                                    }

                                    colDef.RelativeColumn(3);
                                    colDef.RelativeColumn(1);
                                    colDef.RelativeColumn(1);
                                    colDef.RelativeColumn(1);
                                });

                                // Header
                                itemsTable.Header(colHead =>
                                {
                                    colHead.Cell().AlignLeft().Text(text =>
                                        text.Span(_entityLocales.BtItemSku).SemiBold());
                                    if (template.DisplayItemImages)
                                    {
                                        // A blank heading keeps the header row's cell count equal
                                        // to the column count when the image column is present.
                                        colHead.Cell().AlignLeft().Text(text =>
                                            text.Span("").SemiBold());
                                    }

                                    colHead.Cell().PaddingLeft(2.5f).PaddingBottom(2).AlignLeft().Text(text =>
                                        text.Span(_entityLocales.BtItemName).SemiBold());
                                    colHead.Cell().AlignRight().PaddingBottom(2).Text(text =>
                                        text.Span(_entityLocales.BtPrice).SemiBold());
                                    colHead.Cell().AlignRight().PaddingBottom(2).Text(text =>
                                        text.Span(template.TaxName).SemiBold());
                                    colHead.Cell().AlignRight().PaddingBottom(2).Text(text =>
                                        text.Span(_entityLocales.BtQuantity).SemiBold());
                                });

                                // Line text uses a 12-point base scaled by LineItemScale, and
                                // images use a 40-point box scaled by LineImageScale. With both
                                // scales at 1.5, that gives 18-point text and 60-point images.
                                var itemTextSize = 12 * template.LineItemScale;
                                var lineImageSize = 40 * template.LineImageScale;
                                foreach (var item in bill.SoldProductsInformation.LineItems)
                                {
                                    var product = item.Product;

                                    itemsTable.Cell().AlignMiddle().PaddingBottom(1.5f).Text(text =>
                                        text.Span(product.Sku).FontSize(itemTextSize));

                                    if (template.DisplayItemImages)
                                    {
                                        // An image is drawn only when both lookups succeed and the
                                        // bytes are not null. A failed or skipped download gets an
                                        // empty text cell, which still fills the column so the
                                        // following cells stay in place.
                                        if (imageKeyByLine.TryGetValue(item, out var imageKey)
                                            && imagesRequests.TryGetValue(imageKey, out var imageBytes)
                                            && imageBytes != null)
                                        {
                                            itemsTable.Cell().AlignCenter().AlignMiddle().MaxWidth(lineImageSize).MaxHeight(lineImageSize).Padding(1.5f)
                                                .Image(imageBytes)
                                                .FitArea();
                                        }
                                        else
                                        {
                                            itemsTable.Cell().AlignCenter().AlignMiddle().Text(string.Empty);
                                        }
                                    }

                                    // Negative-balance products get a fixed English suffix after
                                    // the name, whatever the selected language.
                                    var productName = product.IsNegativeBalance
                                        ? $"{product.Name} (Negative balance)"
                                        : product.Name;
                                    itemsTable.Cell().AlignMiddle().PaddingLeft(2.5f).Text(text =>
                                        text.Span(productName).FontSize(itemTextSize));

                                    // The price cell shows the sum of NoTaxUnitPrice and
                                    // TaxUnitPrice, as returned for this line's price, tax
                                    // percentage, tax scheme and sale count.
                                    var lineMoney = BillLineTaxCalculator.Compute(
                                        product.TotalPrice,
                                        product.TaxPercentage,
                                        product.TaxScheme,
                                        item.SaleCount);
                                    var lineTotalWithTax = lineMoney.NoTaxUnitPrice + lineMoney.TaxUnitPrice;
                                    // A nonzero discount adds a smaller note such as " (-10%)"
                                    // after the price. It is drawn 3 points below the line text
                                    // size, which is 9 points at the default scale of 1.
                                    var offsetString = product.DiscountPercentage == decimal.Zero
                                        ? string.Empty
                                        : $" (-{product.DiscountPercentage}%)";

                                    itemsTable.Cell().AlignRight().AlignMiddle().Text(text =>
                                        {
                                            // An alignment other than Pre or Post throws while
                                            // the page is being laid out.
                                            text.Span(template.CurrencySymbolAlignment switch
                                            {
                                                CurrencySymbolAlignment.Pre =>
                                                    template.CurrencyFormat + " " + CurrencyManager.ToCtFormatString(lineTotalWithTax),
                                                CurrencySymbolAlignment.Post =>
                                                    CurrencyManager.ToCtFormatString(lineTotalWithTax) + " " + template.CurrencyFormat,
                                                _ => throw new ArgumentOutOfRangeException()
                                            }).FontSize(itemTextSize).SemiBold();
                                            if (!string.IsNullOrWhiteSpace(offsetString))
                                            {
                                                text.Span(offsetString).FontColor(Colors.BlueGrey.Darken4).FontSize(itemTextSize - 3);
                                            }
                                        });

                                    // Shows the product's own tax percentage followed by " %".
                                    itemsTable.Cell().AlignRight().AlignMiddle().Text(text =>
                                        text.Span($"{product.TaxPercentage} %").FontSize(itemTextSize));
                                    itemsTable.Cell().AlignRight().AlignMiddle().Text(text =>
                                        text.Span(item.SaleCount.ToString()).FontSize(itemTextSize));
                                }
                            });

                            column.Item().ExtendHorizontal().LineHorizontal(0.25f).LineColor(Colors.Black);

                            // The recap row is split between the footer text, which takes all
                            // remaining width, and a fixed 80-point totals box on the right.
                            column.Item().Row(recapRow =>
                            {
                                var emptyRelContainer = recapRow.RelativeItem();

                                // Like the title switch, this one has no default, so an unknown
                                // FooterAlignment leaves the left area empty.
                                switch (template.FooterAlignment)
                                {
                                    case BillElementAlignment.Left:
                                        emptyRelContainer.AlignLeft().PaddingRight(10).Text(text =>
                                            text.Span(displayFooter));
                                        break;
                                    case BillElementAlignment.Right:
                                        emptyRelContainer.AlignRight().PaddingRight(10).Text(text =>
                                            text.Span(displayFooter));
                                        break;
                                    case BillElementAlignment.Center:
                                        emptyRelContainer.AlignCenter().PaddingRight(10).Text(text =>
                                            text.Span(displayFooter));
                                        break;
                                }

                                recapRow.ConstantItem(80).AlignRight().Column(totalColWrapperCol =>
                                {
                                    totalColWrapperCol.Item().AlignRight().Border(0.25f).Padding(5).Column(totalCol =>
                                    {
                                        totalCol.Item().Row(priceRow =>
                                        {
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(_entityLocales.BtTotalExclTax).SemiBold());
                                            // The total rows only test for Post, so any other
                                            // alignment prints the symbol first here, unlike the
                                            // price cells in the table.
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(template.CurrencySymbolAlignment == CurrencySymbolAlignment.Post
                                                    ? CurrencyManager.ToCtFormatString(bill.TotalNoTax) + " " +
                                                      template.CurrencyFormat
                                                    : template.CurrencyFormat + " " +
                                                      CurrencyManager.ToDisplayFormatString(bill.TotalNoTax)));
                                        });
                                        totalCol.Item().Row(priceRow =>
                                        {
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(template.TaxName + ": ").SemiBold());
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(template.CurrencySymbolAlignment == CurrencySymbolAlignment.Post
                                                    ? $"{CurrencyManager.ToDisplayFormatString(bill.TaxAmount)} {template.CurrencyFormat}"
                                                    : template.CurrencyFormat + " " +
                                                      CurrencyManager.ToDisplayFormatString(bill.TaxAmount)));
                                        });
                                        totalCol.Item().Row(priceRow =>
                                        {
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(_entityLocales.BtTotalInclTax + " ").SemiBold());
                                            // The tax-inclusive total is summed here from
                                            // TotalNoTax and TaxAmount rather than read from a
                                            // stored total.
                                            priceRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(template.CurrencySymbolAlignment == CurrencySymbolAlignment.Post
                                                        ? CurrencyManager.ToDisplayFormatString(bill.TotalNoTax + bill.TaxAmount) +
                                                          " " + template.CurrencyFormat
                                                        : template.CurrencyFormat + " " +
                                                          CurrencyManager.ToDisplayFormatString(bill.TotalNoTax + bill.TaxAmount))
                                                    .Bold());
                                        });

                                        // Partial settlement: show paid and outstanding amounts.
                                        if (paymentPresentation.Kind == BillPdfPaymentKind.PartiallyPaid)
                                        {
                                            // Settled can be null even for a partially paid bill.
                                            // In that case the paid and due rows are skipped,
                                            // while the partially-paid status and the payments
                                            // list still appear.
                                            var settled = paymentPresentation.Settled;
                                            if (settled != null)
                                            {
                                                totalCol.Item().Row(priceRow =>
                                                {
                                                    priceRow.RelativeItem().AlignRight().Text(text =>
                                                        text.Span(_entityLocales.BtAmountPaid).SemiBold());
                                                    priceRow.RelativeItem().AlignRight().Text(text =>
                                                        text.Span(template.CurrencySymbolAlignment == CurrencySymbolAlignment.Post
                                                                ? CurrencyManager.ToDisplayFormatString(settled.SettledTotal) +
                                                                  " " + template.CurrencyFormat
                                                                : template.CurrencyFormat + " " +
                                                                  CurrencyManager.ToDisplayFormatString(settled.SettledTotal))
                                                            .Bold());
                                                });
                                                totalCol.Item().Row(priceRow =>
                                                {
                                                    priceRow.RelativeItem().AlignRight().Text(text =>
                                                        text.Span(_entityLocales.BtAmountDue).SemiBold());
                                                    priceRow.RelativeItem().AlignRight().Text(text =>
                                                        text.Span(template.CurrencySymbolAlignment == CurrencySymbolAlignment.Post
                                                                ? CurrencyManager.ToDisplayFormatString(settled.OutstandingTotal) +
                                                                  " " + template.CurrencyFormat
                                                                : template.CurrencyFormat + " " +
                                                                  CurrencyManager.ToDisplayFormatString(settled.OutstandingTotal))
                                                            .Bold());
                                                });
                                            }
                                        }

                                        totalCol.Item().Row(statusRow =>
                                        {
                                            statusRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(_entityLocales.Status + ": "));
                                            // For partially paid bills, the localized
                                            // partially-paid label replaces the bill's own status.
                                            statusRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(paymentPresentation.Kind == BillPdfPaymentKind.PartiallyPaid
                                                    ? _entityLocales.BtPartiallyPaid
                                                    : bill.Status.GetLocalName(_entityLocales.Language)));
                                        });
                                        totalCol.Item().Row(statusRow =>
                                        {
                                            statusRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(_entityLocales.PaymentMethod + ": "));
                                            // The checkout method is shown in the current locale's
                                            // language, the same way as the status.
                                            statusRow.RelativeItem().AlignRight().Text(text =>
                                                text.Span(bill.CheckoutMethod.GetLocalName(_entityLocales.Language)));
                                        });
                                    });

                                    if (paymentPresentation.Kind == BillPdfPaymentKind.PartiallyPaid)
                                    {
                                        // Lists the prepared payment lines below the box, each as
                                        // date and amount separated by two spaces. If paymentLines
                                        // is empty, only the heading prints.
                                        totalColWrapperCol.Item().AlignRight().PaddingTop(3).Column(paymentsCol =>
                                        {
                                            paymentsCol.Item().AlignRight().Text(text =>
                                                text.Span(_entityLocales.BtPaymentsReceived).SemiBold());
                                            foreach (var paymentLine in paymentLines)
                                            {
                                                paymentsCol.Item().AlignRight().Text(text =>
                                                    text.Span(paymentLine.Date + "  " + paymentLine.Amount));
                                            }
                                        });
                                    }
                                });
                            });
                        });
                    }
                );
            });

            // Counts distinct image keys whose download returned bytes, not lines, so several
            // lines sharing one product count once.
            var imagesLoaded = imagesRequests.Count(pair => pair.Value != null);
            var lineCount = bill.SoldProductsInformation.LineItems.Count;

            _logger.LogDebugLazy(
                "Bill PDF document built",
                null,
                () => new Dictionary<string, Func<object?>>
                {
                    ["billId"] = () => bill.Id,
                    ["lineCount"] = () => lineCount,
                    ["hasLogo"] = () => logoBytes != null,
                    ["imagesLoaded"] = () => imagesLoaded
                },
                "bills.pdf.server.generated");

            return new(document);
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // Only an exception thrown while the stage is still "dates" maps to
            // BillPdfDateConversionFailed. Exceptions in any later stage, including converting
            // payment times, map to BillPdfDocumentBuildFailed.
            var debugCode = stage == "dates"
                ? DebugCodes.BillPdfDateConversionFailed
                : DebugCodes.BillPdfDocumentBuildFailed;
            // The line count is read null-safely because the failure itself may come from a
            // missing product list.
            _logger.LogError(
                e,
                "Bill PDF document build failed",
                new Dictionary<string, object?>
                {
                    ["billId"] = bill.Id,
                    ["templateId"] = template.Id,
                    ["stage"] = stage,
                    ["lineCount"] = bill.SoldProductsInformation?.LineItems?.Count ?? 0,
                    ["exceptionType"] = e.GetType().Name
                },
                "bills.pdf.server.document_build_failed",
                debugCode);
            return Result<Document, string>.AsError(_entityLocales.UnknownError, debugCode);
        }
    }

    /// <summary>
    /// Handles a date conversion that returned an error Result rather than throwing. The returned
    /// debug code is always BillPdfDateConversionFailed whatever the stage. The stage, the date
    /// field name and the conversion's own debug code go only into the log.
    /// </summary>
    private Result<Document, string> FailDateConversion(
        CustomerBill bill,
        BillTemplate template,
        string stage,
        string dateField,
        int innerDebugCode)
    {
        _logger.LogError(
            null,
            "Bill PDF date conversion failed",
            new Dictionary<string, object?>
            {
                ["billId"] = bill.Id,
                ["templateId"] = template.Id,
                ["stage"] = stage,
                ["lineCount"] = bill.SoldProductsInformation?.LineItems?.Count ?? 0,
                ["dateField"] = dateField,
                ["innerDebugCode"] = innerDebugCode,
                ["exceptionType"] = null
            },
            "bills.pdf.server.document_build_failed",
            DebugCodes.BillPdfDateConversionFailed);
        return Result<Document, string>.AsError(_entityLocales.UnknownError, DebugCodes.BillPdfDateConversionFailed);
    }

    /// <summary>
    /// Logs a missing logo at info level rather than as an error, since the document is still
    /// built. The asset debug code is carried inside the properties dictionary.
    /// </summary>
    private void LogAssetMiss(CustomerBill bill, BillTemplate template, string kind)
    {
        _logger.LogInfo("Bill PDF asset missing", null, new Dictionary<string, object?>
        {
            ["billId"] = bill.Id,
            ["templateId"] = template.Id,
            ["kind"] = kind,
            ["debugCode"] = DebugCodes.BillPdfAssetLoadFailed
        }, "bills.pdf.server.asset_load_failed");
    }

    /// <summary>
    /// Draws the template's SubFooter at 10 points in one full-width row item, aligned by
    /// SubFooterAlignment. Unlike the content switches, an unknown alignment throws
    /// ArgumentOutOfRangeException, and it does so during rendering.
    /// </summary>
    private void GenerateFooter(IContainer container, BillTemplate template)
    {
        container.Row(row =>
        {
            switch (template.SubFooterAlignment)
            {
                case BillElementAlignment.Left:
                    row.RelativeItem().AlignLeft().Text(text => { text.Span(template.SubFooter).FontSize(10); });
                    break;

                case BillElementAlignment.Right:
                    row.RelativeItem().AlignRight().Text(text => { text.Span(template.SubFooter).FontSize(10); });
                    break;

                case BillElementAlignment.Center:
                    row.RelativeItem().AlignCenter().Text(text => { text.Span(template.SubFooter).FontSize(10); });
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
    }

    /// <summary>
    /// Draws a fixed-height header row holding the logo and, when the logo is aligned left or
    /// right, the company name on the opposite side. All sizes scale with LogoScale: a scale of 2
    /// gives a 56-point row and a logo box of at most 200 by 50 points.
    /// </summary>
    private void GenerateHeader(IContainer container, BillTemplate template, byte[]? logoData)
    {
        var rowHeight = 28f * template.LogoScale;
        var logoWidth = 100f * template.LogoScale;
        var logoHeight = 25f * template.LogoScale;
        container.Height(rowHeight).Row(row =>
        {
            // Adding the name column before the logo column puts the name on the left when the
            // logo is aligned right. For Center, neither branch runs, so the header holds only the
            // logo column.
            if (template.LogoAlignment == BillElementAlignment.Right)
            {
                GenColText();
            }


            row.RelativeItem().Column(column =>
            {
                var logoContainer = column.Item();
                switch (template.LogoAlignment)
                {
                    case BillElementAlignment.Left:
                        logoContainer = logoContainer.AlignLeft();
                        break;

                    case BillElementAlignment.Right:
                        logoContainer = logoContainer.AlignRight();
                        break;

                    case BillElementAlignment.Center:
                        logoContainer = logoContainer.AlignCenter();
                        break;

                    default:
                        // Thrown during rendering, which makes GenerateBillAsync return
                        // BillPdfRenderFailed.
                        throw new ArgumentOutOfRangeException();
                }

                logoContainer = logoContainer.AlignMiddle().MaxHeight(logoHeight).MaxWidth(logoWidth);

                // Without logo bytes, an empty text element fills the slot, so the column and row
                // height remain but nothing is shown.
                if (logoData is null)
                {
                    logoContainer.Text(string.Empty);
                    return;
                }

                // FitArea scales the image to fit inside the capped box while keeping its aspect
                // ratio.
                logoContainer.Image(logoData).FitArea();
            });

            if (template.LogoAlignment == BillElementAlignment.Left)
            {
                GenColText();
            }


            // Adds a relative column holding the company name. A null CompanyNameSize counts as 1,
            // giving 18 points, and a size of 1.5 gives 27. Its alignment switch has no default,
            // so an unknown CompanyDetailsAlignment leaves the column empty.
            void GenColText()
            {
                var fontSize = (template.CompanyNameSize ?? 1) * 18;
                row.RelativeItem().Column(column =>
                {
                    switch (template.CompanyDetailsAlignment)
                    {
                        case BillElementAlignment.Left:
                            column.Item().AlignLeft().AlignMiddle().Text(text =>
                                text.Span(template.CompanyName).FontSize(fontSize).SemiBold());
                            break;

                        case BillElementAlignment.Right:
                            column.Item().AlignRight().AlignMiddle().Text(text =>
                                text.Span(template.CompanyName).FontSize(fontSize).SemiBold());
                            break;

                        case BillElementAlignment.Center:
                            column.Item().AlignCenter().AlignMiddle().Text(text =>
                                text.Span(template.CompanyName).FontSize(fontSize).SemiBold());
                            break;
                    }
                });
            }
        });
    }
}
