/*
 * Validates incoming business entities and returns a VoidResult<string> whose error text comes
 * from the locale repository. Checks run in order, and the first failing one returns, so later
 * checks never run for that call. Several methods also normalise the input in place: they truncate
 * with TakeMax, trim, sort and deduplicate, and stamp server-side dates. Callers should therefore
 * persist the object they passed in, not a copy taken before validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Extensions;
using PelvaVo.Types;
using MimeKit;
using PelvaVo.ResourceRepositories;
using PelvaVo.Data;

namespace PelvaVo.Validators;

public class InputValidator
{
    /// <summary>
    /// MimeKit parser settings used by ValidateCustomer, where an address with no domain part fails
    /// to parse.
    /// </summary>
    private static readonly ParserOptions _customerEmailParserOptions = new()
    {
        AllowAddressesWithoutDomain = false
    };
    
    /// <summary>
    /// Allowed characters for namespace (filter) names
    /// </summary>
    private const string AllowedNamespaceCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789- ";
    
    /// <summary>
    /// Localised messages, taken once from the LocaleService passed to the constructor.
    /// </summary>
    private readonly EntityLocales _entityLocales;

    public InputValidator(LocaleService locales)
    {
        _entityLocales = locales.Repo;
    }

    /// <summary>
    /// Because the parameter is by ref, success replaces the caller's variable with the value
    /// passed through TakeMax at MaxGenericFieldLength. A null or whitespace name returns an error
    /// and leaves the variable unchanged.
    /// </summary>
    public VoidResult<string> ValidateFriendlyName(ref string friendlyName)
    {
        if (string.IsNullOrWhiteSpace(friendlyName))
            return new(_entityLocales.InvalidItemName);

        friendlyName = friendlyName.TakeMax(DataBounds.MaxGenericFieldLength);
        return VoidResult<string>.Success;
    }
    
    public VoidResult<string> ValidateEstimate(CustomerEstimate estimate)
    {
        var customerV = ValidateCustomer(estimate.Customer);
        if (customerV.IsError)
            return customerV;
        
        // Overwrites any client-supplied creation date with the server's UTC time, and only once
        // the customer has passed validation.
        estimate.DateCreated = DateTime.UtcNow;
        
        return VoidResult<string>.Success;
    }

    /// <summary>
    /// Apart from the empty-name check, oversized fields are shortened rather than rejected.
    /// Footer, LogoUrl and SignatureTemplate use ?. so a null value stays null.
    /// </summary>
    public VoidResult<string> ValidateEstimateTemplate(CustomerEstimateTemplate template)
    {
        if (string.IsNullOrWhiteSpace(template.FriendlyName))
            return new(_entityLocales.TemplateNameEmpty);
        
        template.FriendlyName = template.FriendlyName.TakeMax(DataBounds.MaxGenericFieldLength);
        template.Header = template.Header.TakeMax(DataBounds.MaxGenericFieldLength);
        template.TaxName = template.TaxName.TakeMax(DataBounds.MaxGenericShortFieldLength);
        template.Footer = template.Footer?.TakeMax(DataBounds.MaxGenericFieldLength);
        foreach (var par in template.Paragraphs)
        {
            par.Header = par.Header.TakeMax(DataBounds.MaxGenericFieldLength);
            par.Text = par.Text.TakeMax(DataBounds.MaxGenericLongTextLength);
            // Clears the template id on every paragraph.
            par.TemplateId = Guid.Empty;
        }

        template.LogoUrl = template.LogoUrl?.TakeMax(500);
        template.CurrencyFormat = template.CurrencyFormat.TakeMax(DataBounds.MaxGenericShortFieldLength);
        template.SignatureTemplate = template.SignatureTemplate?.TakeMax(DataBounds.MaxGenericFieldLength);
        
        return VoidResult<string>.Success;
    }

    public VoidResult<string> ValidateUsername(string value)
    {
        var len = value.Length;
        // Both bounds are inclusive, so a length equal to MinUsernameLength or MaxUsernameLength
        // passes.
        if (len is < DataBounds.MinUsernameLength or > DataBounds.MaxUsernameLength)
            return new(_entityLocales.UsernameBoundsError(DataBounds.MinUsernameLength, DataBounds.MaxUsernameLength));
        return new();
    }
    
    public VoidResult<string> ValidatePassword(string value)
    {
        var len = value.Length;
        if (len is < DataBounds.MinPasswordLength or > DataBounds.MaxPasswordLength)
            return new(_entityLocales.PasswordBoundsError(DataBounds.MinPasswordLength, DataBounds.MaxPasswordLength));
        
        const string whitelist = "@#%&1234567890";
        // The password must contain at least one whitelist character. "password1" passes through
        // its '1', while "password" fails.
        if (!value.Any(x => whitelist.Any(g => x == g)))
            return new(_entityLocales.PasswordRequiresChars(string.Join(',', whitelist.ToArray())));
        
        return new();
    }

    public VoidResult<string> ValidateEmail(string value)
    {
        if (value == null)
            return new(_entityLocales.EmailInvalid);
        
        // Only checks that '@' and '.' both appear somewhere. "a@b" fails for lack of a dot, while
        // "a.b@c" passes.
        bool atInText = value.Contains('@');
        bool dotInText = value.Contains('.');
        
        if (!atInText || !dotInText)
            return new(_entityLocales.EmailInvalid);

        return new();
    }
    
    public VoidResult<string> ValidateShopProduct(ShopProduct product)
    {
        if (string.IsNullOrWhiteSpace(product.DisplayName))
            return new(_entityLocales.EnterName);
        
        if (product.DisplayName.Length > DataBounds.MaxProductNameLength)
            return new(_entityLocales.ProductNameTooLongMaxChars(DataBounds.MaxProductNameLength));
        
        if (product.Description != null && product.Description.Length > DataBounds.MaxProductDescriptionLength)
            return new(_entityLocales.ProductDescriptionTooLongMaxChars(DataBounds.MaxProductDescriptionLength));
        
        if (product.Category != null && product.Category.Length > DataBounds.MaxProductCategoryLength)
            return new(_entityLocales.ProductCategoryTooLongMaxChars(DataBounds.MaxProductCategoryLength));
        
        if (product.SKU != null && product.SKU.Length > DataBounds.MaxSkuLength)
            return new(_entityLocales.ProductSkuTooLongMaxChars(DataBounds.MaxSkuLength));
        
        if (product.TotalPrice < 0)
            return new(_entityLocales.PriceCannotBeNegative);

        if (product.TaxPercentage < 0)
            return new(_entityLocales.VatCannotBeNegative);
        
        // Keeps at most MaxProductTagsCount tags, drops the rest without an error, and shortens
        // each kept tag to MaxProductTagLength before the list replaces product.Tags.
        List<string> tags = new(product.Tags.Count);
        foreach (var tag in product.Tags.Take(DataBounds.MaxProductTagsCount))
            tags.Add(tag.TakeMax(DataBounds.MaxProductTagLength));
        product.Tags = tags;

        return VoidResult<string>.Success;
    }

    public VoidResult<string> ValidateNamespaceName(string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return new(_entityLocales.EnterName);
        if (name.Length > DataBounds.MaxNamespaceLength) return new(_entityLocales.MaxLengthOf(DataBounds.MaxNamespaceLength));
        
        // Only ASCII letters, digits, hyphen and space are accepted. "My-Shop 2" passes, while
        // "shop_1" or an accented letter fails.
        bool allValid = name.All(x =>
            AllowedNamespaceCharacters.Any(g => g == x));

        if (!allValid) return new(_entityLocales.OnlyCharsNumbersAndHyphensAllowed);
        return VoidResult<string>.Success;
    }
    
    public VoidResult<string> ValidateTemplate(BillTemplate template)
    {
        if (string.IsNullOrWhiteSpace(template.Name))
            return new(_entityLocales.TemplateNameEmpty);
        
        if (string.IsNullOrWhiteSpace(template.TaxName))
            return new(_entityLocales.TemplateTaxNameEmpty);

        return VoidResult<string>.Success;
    }

    public VoidResult<string> ValidateBill(CustomerBill bill)
    {
        // When Comments or EasyId is null, the lifted comparison with null is false, so a missing
        // value passes.
        if (bill.Comments?.Length > DataBounds.MaxBillCommentLength)
            return new(_entityLocales.CommentTooLong(500.0m));
        
        if (bill.EasyId?.Length > DataBounds.MaxBillEasyIdLength)
            return new(_entityLocales.EasyIdTooLong(50.0m));
        
        if (bill.PreviousReferenceDocumentIds.Count > DataBounds.MaxBillPreviousReferenceCount)
            return new(_entityLocales.MaxItemCountIsX(20.0m));
        
        // Each reference id must be non-blank and no longer than MaxBillEasyIdLength, and any
        // failure reports the EasyIdTooLong message.
        foreach (var refId in bill.PreviousReferenceDocumentIds)
            if (string.IsNullOrWhiteSpace(refId) || refId.Length > DataBounds.MaxBillEasyIdLength)
                return new(_entityLocales.EasyIdTooLong(50.0m));
        
        return VoidResult<string>.Success;
    }

    public VoidResult<string> ValidateBillLineItems(CustomerBill bill)
    {
        foreach (var x in bill.SoldProductsInformation.LineItems)
        {
            // Every line needs a positive sale count, so 0 is rejected.
            if (x.SaleCount <= 0)
                return new(_entityLocales.InvalidNegativeBalanceLine);
            
            if (x.Product.TaxPercentage < 0)
                return new(_entityLocales.InvalidNegativeBalanceLine);
            
            // The price sign must match the IsNegativeBalance flag. A negative-balance line needs
            // a price below 0, so a price of 0 fails. Any other line needs a price of 0 or more,
            // so -1 fails.
            if (x.Product.IsNegativeBalance)
            {
                if (x.Product.TotalPrice >= 0)
                    return new(_entityLocales.InvalidNegativeBalanceLine);
            }
            else if (x.Product.TotalPrice < 0)
                return new(_entityLocales.InvalidNegativeBalanceLine);
        }

        return VoidResult<string>.Success;
    }

    public VoidResult<string> ValidateCustomer(BusinessCustomer customer)
    {
        // Guest customers are refused with a fixed English message instead of a localised one.
        if (customer.IsGuestCustomer)
            return new VoidResult<string>("Guest customer creation is not allowed, use the guest customer endpoint");
        
        // Blank email becomes null and is then skipped; any other value is trimmed before parsing.
        customer.Email = string.IsNullOrWhiteSpace(customer.Email) ? null : customer.Email.Trim();

        if (customer.Email != null)
        {
            if (!MimeKit.MailboxAddress.TryParse(_customerEmailParserOptions, customer.Email, out var mailboxAddress)
                || mailboxAddress?.Domain?.Contains('.') != true)
            {
                return new(_entityLocales.EmailInvalid);
            }
        }
        
        // A null field counts as valid, and with a minimum of 0 only the maximum length is
        // checked.
        if (!_lengthValidateNullable(customer.Email, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.Email, DataBounds.MaxGenericFieldLength));
        
        if (!_lengthValidateNullable(customer.PhoneNumber, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.Phone, DataBounds.MaxGenericFieldLength));
        
        if (!_lengthValidateNullable(customer.FirstName, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.FirstName, DataBounds.MaxGenericFieldLength));
        
        if (!_lengthValidateNullable(customer.LastName, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.LastName, DataBounds.MaxGenericFieldLength));
        
        if (!_lengthValidateNullable(customer.CompanyName, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.CompanyName, DataBounds.MaxGenericFieldLength));
        
        if (!_lengthValidateNullable(customer.AdditionalInformation, 0, 500))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.ExtraInformation, 500));
        
        // More than 4 addresses fails; exactly 4 passes.
        if (customer.Addresses.Count > 4)
            return new(_entityLocales.MaxXAddresses(4));

        // Canonicalises the optional SIREN/SIRET pair. On success the canonical values are written
        // back to the customer; on error the message and debug code are passed on.
        var frenchIdResult = FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret(customer.SirenFrance, customer.SiretFrance);
        if (frenchIdResult.IsError)
            return new VoidResult<string>(frenchIdResult.Error, frenchIdResult.DebugCode);
        
        customer.SirenFrance = frenchIdResult.Value.Siren;
        customer.SiretFrance = frenchIdResult.Value.Siret;

        // Applies the same blank-to-null and trim normalisation as the email before the length
        // check.
        customer.VatNumber = string.IsNullOrWhiteSpace(customer.VatNumber) ? null : customer.VatNumber.Trim();
        if (!_lengthValidateNullable(customer.VatNumber, 0, DataBounds.MaxGenericFieldLength))
            return new(_entityLocales.FieldXMaxLengthIsX(_entityLocales.OrgLegalVatNumber, DataBounds.MaxGenericFieldLength));
        
        return VoidResult<string>.Success;
    }
    
    public VoidResult<string> ValidateManagedDiscount(ShopProductManagedDiscount discount)
    {
        // A discount must name at least one product.
        if (discount.ProductIds.Count == 0)
            return new(_entityLocales.ResourceContainsNoElements);
        // The percentage must lie between 0 and 100 inclusive.
        if (discount.DiscountPercentage is < 0 or > 100)
            return new(_entityLocales.MaxPercentageIsX(100));
        // Compares the first and last elements of each range, so equal endpoints are accepted.
        if (discount.DateRange.First() > discount.DateRange.Last())
            return new(_entityLocales.SecondDateMustBeAfterFirst);
        if (discount.TimeRange.First() > discount.TimeRange.Last())
            return new(_entityLocales.SecondTimeMustBeAfterFirst);

        // Removes duplicate days and sorts them, so [3, 1, 3] becomes [1, 3].
        discount.DiscountDays = discount.DiscountDays.Distinct().Order().ToList();
        discount.NextProcessDate = DateTime.UtcNow; // starts from UTC today
        return VoidResult<string>.Success;
    }
    
    /// <summary>
    /// Returns true for null; otherwise the length must lie within minChars to maxChars, both ends
    /// inclusive.
    /// </summary>
    private bool _lengthValidateNullable(string? field, int minChars, int maxChars)
    {
        if (field == null) return true; 
        return field.Length >= minChars && field.Length <= maxChars;
    }
}
