/*
 * Wraps remote calls for managed discounts, media conversion uploads, organization legal data and
 * e-invoicing compliance setup, and turns each reply into a result value. Every method builds a
 * fresh client over the shared `_handler.Invoker` and sends one request. When `Meta.IsError` is
 * set it returns `Meta.Info` as the error; otherwise it converts the proto payload to a model.
 * Exceptions are logged through `_logger` and replaced by a localized message from
 * `_localeService.Repo`, so failures come back as error results. The two media methods instead
 * stream their input in 32,000-byte shards tagged with the session's selected namespace, complete
 * the stream, then await a single reply.
 */
using ValnoNor.Proto;
using static ValnoNor.Proto.EInvoicingComplianceExchange;
using static ValnoNor.Proto.ManagedDiscountExchange;
using static ValnoNor.Proto.MetaOrgExchange;
using PelvaVo.Models;
using PelvaVo.Models.Dto;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf;
using System.IO;

namespace LorviZo.Services
{
    public partial class ServerService
    {
        /// <summary>
        /// Adds a managed discount.
        /// </summary>
        /// <param name="discount">Managed discount definition.</param>
        /// <returns>Created discount or an error.</returns>
        public async Task<Result<ShopProductManagedDiscount, string>> AddManagedDiscountAsync(ShopProductManagedDiscount discount)
        {
            try
            {
                // A client is created per call over the shared invoker; nothing about the
                // connection is kept on this class between calls.
                var client = new ManagedDiscountExchangeClient(_handler.Invoker);
                AddManagedDiscountMessage message = new()
                {
                    Discount = discount.ToProto()
                };
                AddManagedDiscountResponse response = await client.AddManagedDiscountsRpcAsync(message);

                // A server-side failure is not an exception: it arrives as a normal reply whose
                // `Meta` carries the flag and a message for the user.
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // The value returned is the discount rebuilt from the server's reply, not the
                // argument that was passed in.
                return new(ShopProductManagedDiscount.FromProto(response.Discount));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                // Transport or conversion exceptions lose their detail for the caller, who only
                // sees the generic localized message; the detail goes to the log.
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Deletes a managed discount.
        /// </summary>
        /// <param name="discountId">Managed discount identifier.</param>
        /// <returns>Success or an error.</returns>
        public async Task<VoidResult<string>> DeleteManagedDiscountAsync(Guid discountId)
        {
            try
            {
                var client = new ManagedDiscountExchangeClient(_handler.Invoker);
                // The identifier travels as the standard hyphenated text form of the Guid.
                DeleteManagedDiscountMessage message = new()
                {
                    DiscountId = discountId.ToString()
                };
                DeleteManagedDiscountResponse response = await client.DeleteManagedDiscountRpcAsync(message);

                if (response.Meta.IsError)
                {
                    // A void result carries only the error side, so the server message is wrapped
                    // with a default second value.
                    return new(response.Meta.Info, default);
                }

                return VoidResult<string>.Success;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError, default);
            }
        }

        /// <summary>
        /// Uploads a PDF as a client-streaming call and returns the identifier of the produced
        /// file. The stream is read from its current position to its end and is not disposed here.
        /// </summary>
        public async Task<Result<Guid, string>> ProcessPdfAsJpgFileAsync(Stream input)
        {
            try
            {
                MediaExchange.MediaExchangeClient client = new(_handler.Invoker);

                var uploadStream = client.ProcessPdfAsJpgRpc();
                // The namespace is read once, before any shard is sent, so every shard of one
                // upload names the same namespace even if the selection changes meanwhile; a
                // failure reading it lands in the catch below.
                string namespaceId = _sessionData.SelectedNamespace.Id.ToString();
                int bytesRead = 0;

                // Only the first bytesRead bytes of each read are sent, so a short final read never
                // carries stale bytes from the previous chunk. An empty stream sends no shards,
                // only the completion.
                Memory<byte> buffer = new byte[32_000];
                // If every read fills the buffer, a 70,000-byte file goes out as shards of 32,000,
                // 32,000 and 6,000 bytes. A read returning 0 ends the loop, so an empty stream
                // produces no shards.
                while ((bytesRead = await input.ReadAsync(buffer)) > 0)
                {
                    // Each shard is awaited before the next read, so at most one buffer's worth is
                    // in flight from this loop, and `ByteString.CopyFrom` copies the bytes so the
                    // buffer can be reused at once.
                    await uploadStream.RequestStream.WriteAsync(new ProcessPdfAsJpgShard
                    {
                        NamespaceId = namespaceId,
                        DataBytes = ByteString.CopyFrom(buffer.Span[..bytesRead])
                    });
                }

                // Completing the request stream tells the server the file is whole; only after
                // that is the single reply awaited.
                await uploadStream.RequestStream.CompleteAsync();

                ProcessPdfAsJpgResponse response = await uploadStream.ResponseAsync;

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // `Guid.Parse` throws on a malformed identifier, which the catch reports as a
                // network error rather than a server message.
                return new(Guid.Parse(response.FileId));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                // Both media methods report any exception as a network error, whereas the other
                // calls here use the unknown-error message.
                return new(_localeService.Repo.NetworkError);
            }
        }

        /// <summary>
        /// Same streaming upload as the PDF variant, for images, with the requested output format
        /// sent on every shard as its integer value.
        /// </summary>
        public async Task<Result<Guid, string>> ProcessImageAsJpgFileAsync(Stream stream, ImageServerProcessFormat format)
        {
            try
            {
                MediaExchange.MediaExchangeClient client = new(_handler.Invoker);

                var uploadStream = client.ProcessImageAsFileRpc();
                string namespaceId = _sessionData.SelectedNamespace.Id.ToString();
                int bytesRead = 0;

                byte[] buffer = new byte[32_000];
                // The memory slice spans the whole array, so each read may fill up to 32,000
                // bytes.
                while ((bytesRead = await stream.ReadAsync(buffer.AsMemory(0, buffer.Length))) > 0)
                {
                    // A full read passes the array itself and a short one a trimmed copy, so a
                    // last read of 5,000 bytes sends exactly 5,000 bytes and no leftovers from the
                    // previous read.
                    await uploadStream.RequestStream.WriteAsync(new ProcessImageAsFileShard
                    {
                        NamespaceId = namespaceId,
                        DataBytes = ByteString.CopyFrom(bytesRead == buffer.Length ? buffer : buffer[..bytesRead]),
                        ImageFormat = (int)format
                    });
                }

                await uploadStream.RequestStream.CompleteAsync();

                ProcessImageAsFileResponse response = await uploadStream.ResponseAsync;

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                return new(Guid.Parse(response.FileId));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.NetworkError);
            }
        }
        /// <summary>
        /// Fetches the organization's legal information; the request carries no parameters, so
        /// which organization is answered for is decided by the server side of the call.
        /// </summary>
        public async Task<Result<MetaOrgLegalInformation, string>> GetMetaOrgLegalInformationAsync()
        {
            try
            {
                var client = new MetaOrgExchangeClient(_handler.Invoker);
                var response = await client.GetLegalInformationRpcAsync(new GetLegalInformationMessage());

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                return new(MetaOrgLegalInformation.FromProto(response.Information));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Returns the native names of the subdivisions the server lists for a country code.
        /// </summary>
        public async Task<Result<IReadOnlyList<string>, string>> GetCountrySubentitiesAsync(string countryCode)
        {
            try
            {
                var client = new MetaOrgExchangeClient(_handler.Invoker);
                // Protobuf string setters reject null, so a null country code is sent as an empty
                // string instead of throwing.
                var response = await client.GetCountrySubentitiesRpcAsync(new GetCountrySubentitiesMessage
                {
                    CountryCode = countryCode ?? string.Empty
                });

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // The repeated proto field is copied into a new list, so the caller does not hold
                // the message's own collection.
                return new(response.NativeNames.ToList());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Replaces the organization's legal information and reports only success or the server's
        /// message.
        /// </summary>
        public async Task<VoidResult<string>> SetMetaOrgLegalInformationAsync(MetaOrgLegalInformation legalInformation)
        {
            try
            {
                var client = new MetaOrgExchangeClient(_handler.Invoker);
                var response = await client.SetLegalInformationRpcAsync(new SetLegalInformationMessage
                {
                    NewInfo = legalInformation.ToProto()
                });

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info, default);
                }

                return VoidResult<string>.Success;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError, default);
            }
        }

        /// <summary>
        /// Reads the current e-invoicing compliance state with no parameters.
        /// </summary>
        public async Task<Result<EInvoicingCompliance, string>> GetEInvoicingComplianceAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetEInvoicingComplianceRpcAsync(new GetEInvoicingComplianceMessage());

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                return new(EInvoicingCompliance.FromProto(response.Compliance));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Saves legal information for e-invoicing and returns the compliance state that results
        /// from it.
        /// </summary>
        public async Task<Result<EInvoicingCompliance, string>> SaveEInvoicingLegalSetupAsync(
            MetaOrgLegalInformation legalInformation,
            string? vatStatus = null)
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var message = new SaveEInvoicingLegalSetupMessage
                {
                    LegalInfo = legalInformation.ToProto()
                };

                // The VAT status is assigned only when given, because the setter rejects null;
                // when omitted the field stays at its message default.
                if (vatStatus != null)
                {
                    message.VatStatus = vatStatus;
                }

                var response = await client.SaveEInvoicingLegalSetupRpcAsync(message);

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                return new(EInvoicingCompliance.FromProto(response.Compliance));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Marks one setup step done and returns the updated compliance state. A null step id makes
        /// the setter throw, which comes back as the unknown error.
        /// </summary>
        public async Task<Result<EInvoicingCompliance, string>> CompleteEInvoicingSetupStepAsync(string stepId)
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.CompleteEInvoicingSetupStepRpcAsync(new CompleteEInvoicingSetupStepMessage
                {
                    StepId = stepId
                });

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                return new(EInvoicingCompliance.FromProto(response.Compliance));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Asks the server to render a mandate document for review from the signer's details, and
        /// returns the PDF together with the compliance state the server sends with it.
        /// </summary>
        public async Task<Result<(byte[] Pdf, EInvoicingCompliance Compliance), string>> GenerateEInvoicingMandateReviewPdfAsync(
            string firstName,
            string lastName,
            string function,
            string contactEmail)
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                // Null signer fields become empty strings so building the message cannot throw.
                var response = await client.GenerateEInvoicingMandateReviewPdfRpcAsync(new GenerateEInvoicingMandateReviewPdfMessage
                {
                    FirstName = firstName ?? string.Empty,
                    LastName = lastName ?? string.Empty,
                    Function = function ?? string.Empty,
                    ContactEmail = contactEmail ?? string.Empty
                });

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // Both halves of the tuple are required; if either is missing the call fails as a
                // whole rather than returning a partial pair.
                if (response.DocumentBytes is null || response.Compliance is null)
                {
                    return new(_localeService.Repo.UnknownError);
                }

                // `ToByteArray` copies the document bytes into a new array owned by the caller.
                return new((
                    response.DocumentBytes.ToByteArray(),
                    EInvoicingCompliance.FromProto(response.Compliance)));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Like the review variant but also sends a PNG signature, and returns the signed PDF with
        /// the compliance state.
        /// </summary>
        public async Task<Result<(byte[] Pdf, EInvoicingCompliance Compliance), string>> GenerateEInvoicingMandateSignedPdfAsync(
            string firstName,
            string lastName,
            string function,
            string contactEmail,
            byte[]? signaturePng)
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                // A missing signature is sent as an empty byte string, not omitted.
                var response = await client.GenerateEInvoicingMandateSignedPdfRpcAsync(new GenerateEInvoicingMandateSignedPdfMessage
                {
                    FirstName = firstName ?? string.Empty,
                    LastName = lastName ?? string.Empty,
                    Function = function ?? string.Empty,
                    ContactEmail = contactEmail ?? string.Empty,
                    SignaturePng = signaturePng is not null ? ByteString.CopyFrom(signaturePng) : ByteString.Empty
                });

                if (response.Meta.IsError)
                {
                    // Unlike the review variant, the error carries the server's debug code when
                    // one is present.
                    return new(response.Meta.Info, response.Meta.DebugCode ?? default);
                }

                if (response.DocumentBytes is null || response.Compliance is null)
                {
                    return new(_localeService.Repo.UnknownError);
                }

                return new((
                    response.DocumentBytes.ToByteArray(),
                    EInvoicingCompliance.FromProto(response.Compliance)));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Reads the France-specific compliance settings for the organization.
        /// </summary>
        public async Task<Result<FranceOrgComplianceSettings, string>> GetFranceOrgComplianceSettingsAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetFranceOrgComplianceSettingsRpcAsync(new GetFranceOrgComplianceSettingsMessage());

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // A reply without settings counts as a failure here, unlike the PDP lookup below.
                if (response.Settings is null)
                {
                    return new(_localeService.Repo.UnknownError);
                }

                return new(FranceOrgComplianceSettings.FromProto(response.Settings));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Reads the organization's PDP information.
        /// </summary>
        public async Task<Result<OrgPdpInfo, string>> GetOrgPdpInfoAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetOrgPdpInfoRpcAsync(new GetOrgPdpInfoMessage());

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // An absent payload is not an error: the caller gets an empty default model, so it
                // can treat "nothing configured" as a value.
                if (response.Info is null)
                {
                    return new(new OrgPdpInfo());
                }

                return new(OrgPdpInfo.FromProto(response.Info));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Fetches the link to the signed mandate document.
        /// </summary>
        public async Task<Result<string, string>> GetEInvoicingMandateSignedPdfUrlAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetEInvoicingMandateSignedPdfUrlRpcAsync(new GetEInvoicingMandateSignedPdfUrlMessage());

                if (response.Meta.IsError)
                {
                    // The static factories name the side explicitly, which matters here because
                    // value and error share the type string.
                    return Result<string, string>.AsError(response.Meta.Info, response.Meta.DebugCode ?? default);
                }

                // A blank or whitespace-only link is reported as a failure, so a successful result
                // always holds non-blank text.
                if (string.IsNullOrWhiteSpace(response.Url))
                {
                    return Result<string, string>.AsError(_localeService.Repo.UnknownError);
                }

                return Result<string, string>.AsValue(response.Url);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return Result<string, string>.AsError(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<EInvoicingMandateSignerPrefill, string>> GetEInvoicingMandateSignerPrefillAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetEInvoicingMandateSignerPrefillRpcAsync(new GetEInvoicingMandateSignerPrefillMessage());

                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                if (response.Signer is null)
                {
                    return new(_localeService.Repo.UnknownError);
                }

                return new(EInvoicingMandateSignerPrefill.FromProto(response.Signer));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Starts identity verification for e-invoicing and returns the status plus an optional
        /// link to continue the check.
        /// </summary>
        public async Task<Result<EInvoicingIdentityVerificationStart, string>> StartEInvoicingIdentityVerificationAsync(
            string returnTarget,
            string? platform = null)
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                // The platform parameter defaults to null and, like a null return target, is sent
                // as an empty string.
                var response = await client.StartEInvoicingIdentityVerificationRpcAsync(
                    new StartEInvoicingIdentityVerificationMessage
                    {
                        ReturnTarget = returnTarget ?? string.Empty,
                        Platform = platform ?? string.Empty
                    });

                if (response.Meta.IsError)
                {
                    return Result<EInvoicingIdentityVerificationStart, string>.AsError(
                        response.Meta.Info,
                        response.Meta.DebugCode ?? default);
                }

                // The link is null unless the reply explicitly carries the field, so callers can
                // tell "no link" apart from an empty one.
                return Result<EInvoicingIdentityVerificationStart, string>.AsValue(new EInvoicingIdentityVerificationStart
                {
                    Status = response.Status,
                    VerificationUrl = response.HasVerificationUrl ? response.VerificationUrl : null
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return Result<EInvoicingIdentityVerificationStart, string>.AsError(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Resumes an identity verification already in progress, with no parameters; it returns the
        /// same model and mapping as the start call, so callers can handle both replies alike.
        /// </summary>
        public async Task<Result<EInvoicingIdentityVerificationStart, string>> ResumeEInvoicingIdentityVerificationAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.ResumeEInvoicingIdentityVerificationRpcAsync(
                    new ResumeEInvoicingIdentityVerificationMessage());

                if (response.Meta.IsError)
                {
                    return Result<EInvoicingIdentityVerificationStart, string>.AsError(
                        response.Meta.Info,
                        response.Meta.DebugCode ?? default);
                }

                return Result<EInvoicingIdentityVerificationStart, string>.AsValue(new EInvoicingIdentityVerificationStart
                {
                    Status = response.Status,
                    VerificationUrl = response.HasVerificationUrl ? response.VerificationUrl : null
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return Result<EInvoicingIdentityVerificationStart, string>.AsError(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Polls the current verification state without starting or resuming one.
        /// </summary>
        public async Task<Result<EInvoicingIdentityVerificationStatus, string>> GetEInvoicingIdentityVerificationAsync()
        {
            try
            {
                var client = new EInvoicingComplianceExchangeClient(_handler.Invoker);
                var response = await client.GetEInvoicingIdentityVerificationRpcAsync(
                    new GetEInvoicingIdentityVerificationMessage());

                if (response.Meta.IsError)
                {
                    return Result<EInvoicingIdentityVerificationStatus, string>.AsError(
                        response.Meta.Info,
                        response.Meta.DebugCode ?? default);
                }

                // Error code and reason are null unless the reply sets them, so a status without
                // an error has both fields null.
                return Result<EInvoicingIdentityVerificationStatus, string>.AsValue(new EInvoicingIdentityVerificationStatus
                {
                    Status = response.Status,
                    ErrorCode = response.HasErrorCode ? response.ErrorCode : null,
                    ErrorReason = response.HasErrorReason ? response.ErrorReason : null
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                return Result<EInvoicingIdentityVerificationStatus, string>.AsError(_localeService.Repo.UnknownError);
            }
        }
    }
}
