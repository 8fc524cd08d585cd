/*
 * Wraps the profile and shop-product gRPC calls for the client. Each method builds a fresh
 * generated client over the shared `_handler.Invoker`, sends one request, and turns the reply into
 * a `Result` or `VoidResult` that holds either a model or a message string. Replies report failure
 * in one of two ways: `Status == Fail` with `InfoMessage` (profile calls, product create, update
 * and delete, and the product stream), or `Meta.IsError` with `Meta.Info` (the rest).
 * `_sessionData` is the shared state: `SelectedNamespace` supplies the namespace id for many
 * requests, and the profile-picture calls write the returned profile back into `Profile`.
 * Exception handling varies by method: some return a localized error, one reports success, and
 * several have no `try`, so exceptions reach the caller.
 */
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using static ValnoNor.Proto.ShopProductsExchange;

namespace LorviZo.Services;

public partial class ServerService
{
    /// <summary>
    /// Only a `Fail` status counts as failure, so any other status code returns `Success`. Every
    /// exception, including an RPC failure, becomes the localized `UnknownError` and is not logged.
    /// </summary>
    public async Task<VoidResult<string>> SetUserLocaleAsync(PelvaVo.Services.ClientLanguage language)
    {
        try
        {
            // A new client is made on every call over the shared invoker, so no client state is
            // kept between methods.
            var client = new ValnoNor.Proto.ProfileExchange.ProfileExchangeClient(_handler.Invoker);

            // The enum goes over the wire as its integer value. Changing the numeric values of
            // `ClientLanguage` changes what the server receives.
            var result = await client.SetUserLocaleRpcAsync(new ValnoNor.Proto.SetUserLocaleMessage
            {
                Language = (int)language
            });

            if (result.Status == ValnoNor.Proto.CtStatusCode.Fail)
            {
                return new VoidResult<string>(result.InfoMessage);
            }

            return VoidResult<string>.Success;
        }
        catch (Exception)
        {
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Uploads the raw bytes and file name. On success, the returned profile replaces the session
    /// profile. On `Fail` or on an exception, the session profile is left as it was.
    /// </summary>
    public async Task<Result<UserProfile, string>> SetMyProfilePictureAsync(byte[] data, string fileName)
    {
        try
        {
            var client = new ValnoNor.Proto.ProfileExchange.ProfileExchangeClient(_handler.Invoker);
            var result = await client.SetMyProfilePictureRpcAsync(new ValnoNor.Proto.SetMyProfilePictureMessage
            {
                Data = Google.Protobuf.ByteString.CopyFrom(data),
                FileName = fileName
            });

            if (result.Status == ValnoNor.Proto.CtStatusCode.Fail)
            {
                return new Result<UserProfile, string>(result.InfoMessage);
            }

            var profile = FromServerProfile(result.ProfileObject);
            // The session profile is updated only after a successful reply, so the rest of the
            // session sees the new picture URL without fetching the profile again.
            _sessionData.Profile = profile;
            return new Result<UserProfile, string>(profile);
        }
        catch (Exception)
        {
            return new Result<UserProfile, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Same flow as `SetMyProfilePictureAsync`, but the request is empty. The server's returned
    /// profile, not a local edit, becomes the session profile.
    /// </summary>
    public async Task<Result<UserProfile, string>> ClearMyProfilePictureAsync()
    {
        try
        {
            var client = new ValnoNor.Proto.ProfileExchange.ProfileExchangeClient(_handler.Invoker);
            var result = await client.ClearMyProfilePictureRpcAsync(new ValnoNor.Proto.ClearMyProfilePictureMessage());

            if (result.Status == ValnoNor.Proto.CtStatusCode.Fail)
            {
                return new Result<UserProfile, string>(result.InfoMessage);
            }

            var profile = FromServerProfile(result.ProfileObject);
            _sessionData.Profile = profile;
            return new Result<UserProfile, string>(profile);
        }
        catch (Exception)
        {
            return new Result<UserProfile, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Maps the server profile, then overrides `ProfilePictureUrl`. Protobuf string fields default
    /// to empty, so a missing picture arrives as an empty string. For example, "" or "  " becomes
    /// null, while any non-blank URL is kept unchanged.
    /// </summary>
    private static UserProfile FromServerProfile(ValnoNor.Proto.ProfileClass proto)
    {
        var p = UserProfile.FromProto(proto);
        p.ProfilePictureUrl = string.IsNullOrWhiteSpace(proto.ProfilePictureUrl)
            ? null
            : proto.ProfilePictureUrl;
        return p;
    }

    /// <summary>
    /// Clone a product with a new price.
    /// </summary>
    public async Task<Result<(ShopProductLite lite, ShopProduct full), string>> CloneProductWithPriceAsync(
        Guid productId,
        decimal newPrice)
    {
        // Returns both the lite and the full form of the cloned product, so the caller does not
        // need a second fetch. Exceptions are logged and reported as `NetworkError` rather than
        // `UnknownError`.
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new CloneProductWithDiscountRequest
            {
                ProductId = productId.ToString(),
                NewPrice = CurrencyManager.ToCtFormatString(newPrice)
            };
            var response = await client.CloneProductWithDiscountRpcAsync(request);

            // A server-side error returns `Meta.Info` as the message, and the product fields of
            // the response are not read.
            if (response.Meta.IsError)
                return new Result<(ShopProductLite, ShopProduct), string>(response.Meta.Info);

            // The tuple order is (lite, full), matching the declared return type.
            // `CreateTemporaryProductAsync` returns the reverse order (full, lite).
            return new Result<(ShopProductLite, ShopProduct), string>((
                ShopProductLite.FromProto(response.ProductLite),
                ShopProduct.FromProto(response.Product)));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<(ShopProductLite, ShopProduct), string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Update the name and price of a temporary product.
    /// </summary>
    public async Task<Result<(ShopProductLite lite, ShopProduct full), string>> UpdateTemporaryProductAsync(
        Guid productId,
        string newName,
        decimal newPrice)
    {
        // Same flow as `CloneProductWithPriceAsync`: the name and formatted price are sent by
        // product id, and both forms of the updated product come back. Exceptions are logged and
        // mapped to `NetworkError`.
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new UpdateTemporaryProductMessage
            {
                ProductId = productId.ToString(),
                NewName = newName,
                NewPrice = CurrencyManager.ToCtFormatString(newPrice)
            };
            var response = await client.UpdateTemporaryProductRpcAsync(request);

            if (response.Meta.IsError)
                return new Result<(ShopProductLite, ShopProduct), string>(response.Meta.Info);

            return new Result<(ShopProductLite, ShopProduct), string>((
                ShopProductLite.FromProto(response.ProductLite),
                ShopProduct.FromProto(response.Product)));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<(ShopProductLite, ShopProduct), string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Send a scanned barcode to the active device.
    /// </summary>
    public async Task<VoidResult<string>> ScanBarcodeToActiveDeviceAsync(string barcode)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            // The request carries only the barcode text, with no namespace or device id.
            var response = await client.ScanBarcodeToAppRpcAsync(new ScanBarcodeToAppMessage
            {
                Barcode = barcode
            });

            if (response.Meta.IsError)
                return new VoidResult<string>(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Check whether a barcode is already registered in the current namespace.
    /// </summary>
    public async Task<VoidResult<string>> CheckBarcodeAvailabilityAsync(string barcode)
    {
        // There are three outcomes: a server error returns `Meta.Info`, a used barcode returns the
        // localized `BarcodeAlreadyUsed` message, and anything else is success. Because the catch
        // also returns success, callers cannot tell a failed call from an available barcode.
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var response = await client.CheckBarcodeAvailabilityRpcAsync(new CheckBarcodeAvailabilityMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Barcode = barcode
            });

            if (response.Meta.IsError)
                return new VoidResult<string>(response.Meta.Info);

            // The error check runs first, so `BarcodeAlreadyUsed` is ignored on error replies.
            if (response.BarcodeAlreadyUsed)
                return new VoidResult<string>(_localeService.Repo.BarcodeAlreadyUsed);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            // Barcode availability is an advisory check at scan time; a transient
            // network failure must not surface as a hard error.
            _logger.LogError(ex);
            return VoidResult<string>.Success;
        }
    }

    /// <summary>
    /// Get all barcodes registered for a product.
    /// </summary>
    public async Task<Result<ShopProductBarCode[], string>> GetShopProductBarCodesAsync(Guid productId)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var response = await client.GetProductBarcodesRpcAsync(new GetProductBarcodesMessage
            {
                ProductId = productId.ToString()
            });

            if (response.Meta.IsError)
                return new Result<ShopProductBarCode[], string>(response.Meta.Info);

            // Each repeated entry is mapped in server order. An empty list yields an empty array
            // with success, not an error.
            return new Result<ShopProductBarCode[], string>(
                response.Barcodes.Select(ShopProductBarCode.FromProto).ToArray());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<ShopProductBarCode[], string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Stream the products matching a <see cref="ShopProductFilter"/>,
    /// passing each one to <paramref name="callback"/>.
    /// </summary>
    public async Task<VoidResult<string>> GetShopProductsDeferredAsync(
        Func<ShopProductLite, Task> callback,
        ShopProductFilter filter)
    {
        // There is no `try`, so failures opening or reading the stream propagate to the caller.
        // The `using` disposes the call when the method returns, including on the early `Fail`
        // return, which ends the stream there.
        var client = new ShopProductsExchangeClient(_handler.Invoker);
        using var result = client.ProductsGetStream(new ProductsGetMessage
        {
            Filter = filter.ToProto()
        });

        // Messages are handled one at a time. Each callback is awaited before the next message is
        // read, so a slow callback slows the whole read.
        await foreach (var product in result.ResponseStream.ReadAllAsync())
        {
            // A `Fail` message stops the loop and returns its `InfoMessage`. Products already
            // handed to `callback` stay delivered, so the caller may hold a partial set alongside
            // the error.
            if (product.Status == CtStatusCode.Fail)
            {
                return new VoidResult<string>(product.InfoMessage);
            }

            // An empty stream never invokes `callback` and returns `Success`.
            await callback(ShopProductLite.FromProto(product.ProductLite));
        }

        return VoidResult<string>.Success;
    }

    /// <summary>
    /// Create a sticky (temporary) product in the current namespace.
    /// </summary>
    public async Task<Result<(ShopProduct full, ShopProductLite lite), string>> CreateTemporaryProductAsync(
        string displayName,
        decimal totalPrice,
        decimal taxPercentage,
        TaxScheme taxScheme,
        string? sku = null,
        Guid? imageId = null,
        string? note = null)
    {
        // Builds the domain model locally and converts it with `ToProto`. There is no `try`, so
        // RPC or conversion exceptions reach the caller.
        var client = new ShopProductsExchangeClient(_handler.Invoker);

        var product = new ShopProduct
        {
            NamespaceId = _sessionData.SelectedNamespace!.Id,
            DisplayName = displayName,
            ImageId = imageId,
            SKU = sku,
            Note = note,
            TotalPrice = totalPrice,
            DiscountPercentage = 0.0m,
            TaxPercentage = taxPercentage,
            TaxScheme = taxScheme,
            Lifetime = ItemLifetime.OneTime,
            HasInventory = false
        };

        var result = await client.CreateTemporaryProductRpcAsync(new CreateTemporaryProductMessage
        {
            Product = product.ToProto()
        });

        if (result.Meta.IsError)
        {
            return new Result<(ShopProduct, ShopProductLite), string>(result.Meta.Info);
        }

        // The tuple order here is (full, lite), which is the reverse of the clone and update
        // methods.
        return new Result<(ShopProduct, ShopProductLite), string>(
            (ShopProduct.FromProto(result.Product), ShopProductLite.FromProto(result.ProductLite)));
    }

    /// <summary>
    /// Each id is sent as a string, and the namespace id is added. An empty `ids` sends an empty
    /// list. Results are mapped in the order the server returns them. There is no `try`, so
    /// exceptions propagate.
    /// </summary>
    public async Task<Result<ShopProduct[], string>> GetDesignatedProductsAsync(IEnumerable<Guid> ids)
    {
        var client = new ShopProductsExchangeClient(_handler.Invoker);

        var result = await client.GetDesignatedProductsRpcAsync(new GetDesignatedProductsMessage
        {
            Ids = { ids.Select(x => x.ToString()) },
            NamespaceId = _sessionData.SelectedNamespace!.Id.ToString()
        });

        if (result.Meta.IsError)
        {
            return new Result<ShopProduct[], string>(result.Meta.Info);
        }

        return new Result<ShopProduct[], string>(result.Products.Select(ShopProduct.FromProto).ToArray());
    }

    /// <summary>
    /// Same as `GetDesignatedProductsAsync`, but it maps the lite product form.
    /// </summary>
    public async Task<Result<ShopProductLite[], string>> GetDesignatedProductsLiteAsync(IEnumerable<Guid> ids)
    {
        var client = new ShopProductsExchangeClient(_handler.Invoker);
        var result = await client.GetDesignatedProductsLiteRpcAsync(new GetDesignatedProductsLiteMessage
        {
            Ids = { ids.Select(x => x.ToString()) },
            NamespaceId = _sessionData.SelectedNamespace!.Id.ToString()
        });

        if (result.Meta.IsError)
        {
            return new Result<ShopProductLite[], string>(result.Meta.Info);
        }

        return new Result<ShopProductLite[], string>(result.Products.Select(ShopProductLite.FromProto).ToArray());
    }

    /// <summary>
    /// Looks up by product id alone, with no namespace id. Exceptions become `UnknownError` without
    /// logging.
    /// </summary>
    public async Task<Result<ShopProduct, string>> GetShopProductAsync(Guid productId)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new ProductGetMessage { Id = productId.ToString() };
            var response = await client.ProductGetRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<ShopProduct, string>(response.Meta.Info);
            }

            return new Result<ShopProduct, string>(ShopProduct.FromProto(response.Product));
        }
        catch (Exception)
        {
            return new Result<ShopProduct, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Uses the `Status`/`InfoMessage` reply shape rather than `Meta`. Returns the product as the
    /// server sent it back, not the instance passed in.
    /// </summary>
    public async Task<Result<ShopProduct, string>> CreateShopProductAsync(ShopProduct product)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new ProductCreateMessage
            {
                Product = product.ToProto()
            };
            var response = await client.ProductCreateRpcAsync(request);

            if (response.Status == CtStatusCode.Fail)
            {
                return new Result<ShopProduct, string>(response.InfoMessage);
            }

            return new Result<ShopProduct, string>(ShopProduct.FromProto(response.Product));
        }
        catch (Exception)
        {
            return new Result<ShopProduct, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Same reply shape as `CreateShopProductAsync`, but there is no `try`, so transport exceptions
    /// reach the caller.
    /// </summary>
    public async Task<Result<ShopProduct, string>> UpdateProductAsync(ShopProduct product)
    {
        var client = new ShopProductsExchangeClient(_handler.Invoker);
        var request = new ProductUpdateMessage
        {
            Product = product.ToProto()
        };
        var response = await client.ProductUpdateRpcAsync(request);

        if (response.Status == CtStatusCode.Fail)
        {
            return new Result<ShopProduct, string>(response.InfoMessage);
        }

        return new Result<ShopProduct, string>(ShopProduct.FromProto(response.Product));
    }

    /// <summary>
    /// Deletes by id with no `try`. A `Fail` status returns the server message.
    /// </summary>
    public async Task<VoidResult<string>> DeleteShopProductAsync(Guid productId)
    {
        var client = new ShopProductsExchangeClient(_handler.Invoker);
        var request = new ProductDeleteMessage { Id = productId.ToString() };
        var response = await client.ProductDeleteRpcAsync(request);

        if (response.Status == CtStatusCode.Fail)
        {
            return new VoidResult<string>(response.InfoMessage);
        }

        return new VoidResult<string>();
    }

    /// <summary>
    /// Sends the optional search text with the selected namespace id.
    /// </summary>
    public async Task<Result<List<TagMetaClass>, string>> GetShopProductTagsAsync(string? search = null)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new ProductTagMetaSearchMessage
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                Search = search
            };
            var response = await client.ProductTagMetaSearchRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<List<TagMetaClass>, string>(response.Meta.Info);
            }

            // The collection expression copies the repeated field into a new `List`. The protobuf
            // tag objects are returned as is, without mapping to a model type.
            return new Result<List<TagMetaClass>, string>([.. response.Tags]);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<TagMetaClass>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Lists the lite products carrying the given tag in the selected namespace. Exceptions are
    /// logged and mapped to `UnknownError`.
    /// </summary>
    public async Task<Result<List<ShopProductLite>, string>> GetShopProductsByTagAsync(string tagName)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            var request = new GetTaggedProductsRequest
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                TagName = tagName
            };
            var response = await client.GetTaggedProductsRpcAsync(request);

            if (response.Meta.IsError)
            {
                return new Result<List<ShopProductLite>, string>(response.Meta.Info);
            }

            // Each product is mapped to its lite form. An empty reply gives an empty list with
            // success.
            return new Result<List<ShopProductLite>, string>(
                [.. response.Products.Select(ShopProductLite.FromProto)]);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<List<ShopProductLite>, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Find a full shop product by its barcode in the currently selected namespace.
    /// </summary>
    public async Task<Result<ShopProduct, string>> GetShopProductByBarcodeAsync(string barcode)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            // The lookup is scoped to the selected namespace, so the same barcode in another
            // namespace is not found by this call.
            var response = await client.FindProductByBarcodeRpcAsync(new FindProductByBarcodeMessage
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                Barcode = barcode
            });

            if (response.Meta.IsError)
                return new Result<ShopProduct, string>(response.Meta.Info);

            // On success, only the full product from the reply is mapped and returned.
            return new Result<ShopProduct, string>(ShopProduct.FromProto(response.Product));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<ShopProduct, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Register a barcode as a compatible identifier for a product.
    /// </summary>
    public async Task<Result<ShopProductBarCode, string>> BindShopProductToBarcodeAsync(Guid productId, string barcode)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            // Sends the namespace, product and barcode together. On success, the newly registered
            // barcode object from the reply is returned.
            var response = await client.RegisterProductBarcodeRpcAsync(new RegisterProductBarcodeMessage
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                ProductId = productId.ToString(),
                Barcode = barcode
            });

            if (response.Meta.IsError)
                return new Result<ShopProductBarCode, string>(response.Meta.Info);

            return new Result<ShopProductBarCode, string>(
                ShopProductBarCode.FromProto(response.BarcodeObject));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<ShopProductBarCode, string>(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Delete a specific barcode from its product.
    /// Note: this deletes the barcode, not the product itself.
    /// </summary>
    public async Task<VoidResult<string>> DeleteShopProductBarcodeAsync(string barcode)
    {
        try
        {
            var client = new ShopProductsExchangeClient(_handler.Invoker);
            // Only the barcode text identifies the entry in this request. `BarcodeId` is set to
            // null, and no namespace id is sent.
            var response = await client.DeleteProductBarcodeRpcAsync(new DeleteProductBarcodeMessage
            {
                BarcodeId = null,
                BarcodeString = barcode
            });

            if (response.Meta.IsError)
                return new VoidResult<string>(response.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new VoidResult<string>(_localeService.Repo.UnknownError);
        }
    }
}
