using System;
using System.Collections.Generic;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;

public class OrgBalanceRecord
{
	[Key]
	public Guid Id { get; set; }

	public required Guid MetaOrgId { get; set; }
	public MetaOrg MetaOrg { get; set; }

	/// <summary>
	/// Amount owed for this balance entry. DatePaid stays null until it is settled.
	/// </summary>
	public required decimal Amount { get; set; }

	public OrgBalanceRecordStatus Status { get; set; }

	public required DateTime DateCreated { get; set; }

	public required DateTime DateDue { get; set; }
	public DateTime? DatePaid { get; set; }

	public string DisplayMessage { get; set; }
}

public class OrgPayment
{
	[Key]
	public Guid Id { get; set; }

	public required Guid MetaOrgId { get; set; }
	public MetaOrg MetaOrg { get; set; }

	public required decimal Amount { get; set; }

	public required Currency Currency { get; set; }

	public required PaymentProvider PaymentProvider { get; set; }

	[MaxLength(200)]
	public string PaymentMethodId { get; set; } // This is filled by 3rd parties. This is for reference

	[MaxLength(200)]
	public string ProviderPaymentId { get; set; } // Payment Intent ID for Stripe

	public string ProviderCustomerId { get; set; } // In Stripe, this is the customer ID

	public required DateTime CreatedOn { get; set; }

	public DateTime? CompletedOn { get; set; }

	public DateTime? ExecutedOn { get; set; }

	[MaxLength(50)]
	public required string BillActionType { get; set; }

	/// <summary>
	/// Payload for BillActionType, limited to 2500 characters in the column.
	/// </summary>
	[MaxLength(2500)]
	public required string JsonData { get; set; }

	/// <summary>
	/// New payments start as Pending until a status update arrives.
	/// </summary>
	public OrgBillPaymentStatus PaymentStatus { get; set; } = OrgBillPaymentStatus.Pending;

	/// <summary>
	/// Set once the bill action has run, with ExecutedOn recording when.
	/// </summary>
	public bool Executed { get; set; }

	[MaxLength(1000)]
	public string ErrorMessage { get; set; }
}

/// <summary>
/// Unique on OrgId, so an org has at most one provider row.
/// </summary>
[Index(nameof(OrgId), IsUnique = true)]
public class OrgEncryptedDataProvider
{
	[Key]
	public Guid Id { get; set; }

	public required Guid OrgId { get; set; }
	public MetaOrg Org { get; set; }

	public List<OrgEncryptedDataRecord> DataRecords { get; set; } = [];
}

/// <summary>
/// Each provider holds at most one record per RecordType.
/// </summary>
[Index(nameof(ProviderId), nameof(RecordType), IsUnique = true)]
public class OrgEncryptedDataRecord
{
	[Key]
	public Guid Id { get; set; }

	public required Guid ProviderId { get; set; }
	public OrgEncryptedDataProvider Provider { get; set; }

	public required OrgEncryptedDataRecordType RecordType { get; set; }

	public string EncryptedData { get; set; }
}

public class OrgPaymentMethod
{
	[Key]
	public Guid Id { get; set; }

	public required Guid MetaOrgId { get; set; }

	/// <summary>Which payment processor manages this payment method.</summary>
	public required PaymentProvider Provider { get; set; }

	/// <summary>
	/// Provider-scoped opaque identifier. For Stripe this is the <c>pm_xxx</c> ID.
	/// For other providers it will be their equivalent token.
	/// </summary>
	public required string ProviderId { get; set; }

	public required DateTime DateAdded { get; set; }

	/// <summary>
	/// DefaultValue here only describes the column default. The required modifier still forces
	/// callers to set it.
	/// </summary>
	[DefaultValue(false)]
	public required bool Preferred { get; set; }

	/// <summary>
	/// Provider-reported capabilities, stored as JSONB.
	/// e.g. <c>{ "SupportsOffSession": true, "IsDirectConfirmation": false, "SupportsAutoCapture": true }</c>
	/// </summary>
	[Column(TypeName = "jsonb")]
	public required OrgPaymentMethodCapabilities Capabilities { get; set; }

	/// <summary>Human-readable label for display, e.g. "Visa ••••4242".</summary>
	public required string DisplayName { get; set; }

	[DefaultValue(false)]
	public bool Deleted { get; set; }
	public DateTime? DeletionRequestDate { get; set; }

	/// <summary>
	/// Deleted and DeletionRequestDate are not carried, so FromProto always yields a row that is
	/// not deleted.
	/// </summary>
	public OrgPaymentMethodClass ToProto()
	{
		return new OrgPaymentMethodClass
		{
			Id = Id.ToString(),
			MetaOrgId = MetaOrgId.ToString(),
			Provider = (int)Provider,
			ProviderId = ProviderId,
			DateAdded = Timestamp.FromDateTime(DateAdded),
			Preferred = Preferred,
			Capabilities = Capabilities.ToProto(),
			DisplayName = DisplayName,
		};
	}

	/// <summary>
	/// Guid.Parse throws on a missing or malformed Id or MetaOrgId. A null Capabilities message
	/// must not reach OrgPaymentMethodCapabilities.FromProto.
	/// </summary>
	public static OrgPaymentMethod FromProto(OrgPaymentMethodClass proto)
	{
		return new OrgPaymentMethod
		{
			Id = Guid.Parse(proto.Id),
			MetaOrgId = Guid.Parse(proto.MetaOrgId),
			Provider = (PaymentProvider)proto.Provider,
			ProviderId = proto.ProviderId,
			DateAdded = proto.DateAdded.ToDateTime(),
			Preferred = proto.Preferred,
			Capabilities = OrgPaymentMethodCapabilities.FromProto(proto.Capabilities),
			DisplayName = proto.DisplayName,
		};
	}
}

/// <summary>What a payment method can do. Provider-agnostic — each provider fills in what it knows.</summary>
public class OrgPaymentMethodCapabilities
{
	/// <summary>Can be charged without the cardholder present (recurring billing).</summary>
	public bool SupportsOffSession { get; set; }

	/// <summary>The payment method itself confirms immediately (e.g. PayPal) — no 3DS/redirect needed.</summary>
	public bool IsDirectConfirmation { get; set; }

	/// <summary>Payment is automatically captured on creation.</summary>
	public bool SupportsAutoCapture { get; set; }

	public OrgPaymentMethodCapabilities()
	{
	}

	public OrgPaymentMethodCapabilities(
		bool supportsOffSession,
		bool isDirectConfirmation,
		bool supportsAutoCapture)
	{
		SupportsOffSession = supportsOffSession;
		IsDirectConfirmation = isDirectConfirmation;
		SupportsAutoCapture = supportsAutoCapture;
	}

	public OrgPaymentMethodCapabilitiesClass ToProto()
	{
		return new OrgPaymentMethodCapabilitiesClass
		{
			SupportsOffSession = SupportsOffSession,
			IsDirectConfirmation = IsDirectConfirmation,
			SupportsAutoCapture = SupportsAutoCapture,
		};
	}

	public static OrgPaymentMethodCapabilities FromProto(OrgPaymentMethodCapabilitiesClass proto)
	{
		return new OrgPaymentMethodCapabilities
		{
			SupportsOffSession = proto.SupportsOffSession,
			IsDirectConfirmation = proto.IsDirectConfirmation,
			SupportsAutoCapture = proto.SupportsAutoCapture,
		};
	}
}

public class OrgPaymentTerminal
{
	[Key]
	public Guid Id { get; set; }

	public required Guid OrgId { get; set; }
	public MetaOrg Org { get; set; }

	[MaxLength(100)]
	public required string FriendlyName { get; set; }

	public required string ProviderTerminalId { get; set; }

	public required OrgTerminalType TerminalType { get; set; }

	public bool Hidden { get; set; }

	public Guid? ValnoNorClientId { get; set; }

	public OrgPaymentTerminalClass ToProto()
	{
		return new OrgPaymentTerminalClass
		{
			Id = Id.ToString(),
			OrgId = OrgId.ToString(),
			FriendlyName = FriendlyName,
			ProviderTerminalId = ProviderTerminalId,
			TerminalType = (int)TerminalType,
			Hidden = Hidden,
			ValnoNorClientId = ValnoNorClientId?.ToString(),
		};
	}

	public static OrgPaymentTerminal FromProto(OrgPaymentTerminalClass proto)
	{
		return new OrgPaymentTerminal
		{
			Id = Guid.Parse(proto.Id),
			OrgId = Guid.Parse(proto.OrgId),
			FriendlyName = proto.FriendlyName,
			ProviderTerminalId = proto.ProviderTerminalId,
			TerminalType = (OrgTerminalType)proto.TerminalType,
			Hidden = proto.Hidden,
			ValnoNorClientId = proto.ValnoNorClientId != null
				? Guid.Parse(proto.ValnoNorClientId)
				: null,
		};
	}
}

public sealed class OrgPdpInfo
{
	public string VatStatus { get; init; }

	public string TemplateFooter { get; init; }

	public OrgPdpInfoClass ToProto()
	{
		var proto = new OrgPdpInfoClass();
		// Blank strings are left unset in the message rather than sent as whitespace.
		if (!string.IsNullOrWhiteSpace(VatStatus))
		{
			proto.VatStatus = VatStatus;
		}
		if (!string.IsNullOrWhiteSpace(TemplateFooter))
		{
			proto.TemplateFooter = TemplateFooter;
		}
		return proto;
	}

	/// <summary>
	/// Values that are blank after trimming become null and others are trimmed, so a round trip can
	/// drop surrounding whitespace.
	/// </summary>
	public static OrgPdpInfo FromProto(OrgPdpInfoClass proto)
	{
		// Fails fast on a null message before any field is read.
		ArgumentNullException.ThrowIfNull(proto);
		return new OrgPdpInfo
		{
			VatStatus = NullIfBlank(proto.VatStatus),
			TemplateFooter = NullIfBlank(proto.TemplateFooter),
		};
	}

	private static string NullIfBlank(string value)
	{
		return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
	}
}

public class OrgStripeConnectData
{
	[Key]
	public Guid Id { get; set; }

	public required Guid OrgId { get; set; }
	public MetaOrg Org { get; set; }

	public required string ConnectedAccountId { get; set; }

	public required StripeConnectType ConnectType { get; set; }
}

/// <summary>
/// Both unique indexes allow at most one subscription per owner user and one per org.
/// </summary>
[Index(nameof(OwnerUserId), IsUnique = true)]
[Index(nameof(MetaOrgId), IsUnique = true)]
public class OrgSubscription
{
	[Key]
	public Guid Id { get; set; }

	public required Guid OwnerUserId { get; set; }

	public required Guid MetaOrgId { get; set; }
	public MetaOrg MetaOrg { get; set; }

	public required string StripeCustomerId { get; set; }

	public required SubscriptionTier Tier { get; set; }

	// --- Last successful subscription validity check timestamp
	// Whenever a subscription is active for an org, this date is updated whenever a client
	// requests it and its date time difference check is true.
	//
	// This lets ValnoNor inform users about subscriptions being canceled after a certain amount
	// have passed since the subscription end.
	public DateTime LastValidityCheck { get; set; } = PelvaVo.StaticLib.UtcDateManager.Default;

	// --- Subscription
	// How many seats the subscription has for paid
	// client tiers connected to users of the org.
	[DefaultValue(1u)]
	public int Seats { get; set; } = 1;
	public bool IsPermanentlyFree { get; set; }

	public string DefaultPaymentMethodId { get; set; }

	// --- Subscription error
	// This is for whether a user is missing a payment method or a subscription error
	// has occurred sending out invoices and finalizing.
	public bool HasError { get; set; }

	public string StripeError { get; set; }

	// --- Subscription issuer
	// This is whether a subscription has successfully sent its invoices and is waiting on payment
	// to be confirmed. A free trial (i.e. the beta tester org) counts for this as well because No
	// payment method is needed yet but the service is active.
	public bool HasIssuer { get; set; }

	// --- Incomplete payment request dates log ---
	public List<DateTime> IncompletePaymentRequestDates { get; set; } = [];

	public string StripeSubscriptionId { get; set; }
	public string GoogleIapId { get; set; }
	public string AppleIapId { get; set; }

	public PaymentProvider? PaymentProvider { get; set; }

	/// <summary>Stable catalog-style plan key (e.g. ct_org_506); independent of Stripe price IDs and display USD.</summary>
	[MaxLength(64)]
	public string CatalogPlanKey { get; set; }

	/// <summary>True when this row is intended to run USD overage replication.</summary>
	public bool AllowMeteredOverages { get; set; }

	/// <summary>Stable subscription-level default for ordinary overage.</summary>
	public Guid? OrgPaymentMethodId { get; set; }

	// --- Stripe polling state ---
	public DateTime? LastStripePollAt { get; set; }
	/// <summary>
	/// When the next Stripe poll for this row is due.
	/// </summary>
	public DateTime? NextStripePollAt { get; set; }
	/// <summary>
	/// Counts polls that failed in a row. It is kept per row and is not sent over the wire.
	/// </summary>
	public int ConsecutiveStripePollFailures { get; set; }
	/// <summary>
	/// Holder of the current poll lease, read together with StripePollLeaseExpiresAt.
	/// </summary>
	public string StripePollLeaseOwner { get; set; }
	public DateTime? StripePollLeaseExpiresAt { get; set; }
	public string LastStripePollOutcomeCode { get; set; }

	/// <summary>Optimistic-concurrency token.</summary>
	[ConcurrencyCheck]
	public Guid ReconciliationVersion { get; set; }

	/// <summary>
	/// Only fields the wire message defines are copied. Polling state, OrgPaymentMethodId, the
	/// concurrency token and linked credit lists are never sent.
	/// </summary>
	public SubscriptionClass ToProto()
	{
		return new SubscriptionClass
		{
			Id = Id.ToString(),
			OwnerUserId = OwnerUserId.ToString(),
			NetaOrgId = MetaOrgId.ToString(),
			StripeCustomerId = StripeCustomerId,
			StripeSubscriptionId = StripeSubscriptionId,
			Tier = (int)Tier,
			LastValidityCheck = Timestamp.FromDateTime(EnsureUtc(LastValidityCheck)),
			Seats = Seats,
			IsPermanentlyFree = IsPermanentlyFree,
			DefaultPaymentMethodId = DefaultPaymentMethodId,
			HasBillingProblem = HasError,
			StripeError = StripeError,
			HasIssuer = HasIssuer,
			GoogleIapId = GoogleIapId,
			AppleIapId = AppleIapId,
			PaymentProvider = (int?)PaymentProvider,
			CatalogPlanKey = CatalogPlanKey,
			AllowMeteredOverages = AllowMeteredOverages,
		};
	}

	/// <summary>
	/// Unspecified values are taken as already UTC and only relabelled, not shifted. Local values
	/// are converted.
	/// </summary>
	private static DateTime EnsureUtc(DateTime value)
	{
		return value.Kind switch
		{
			DateTimeKind.Utc => value,
			DateTimeKind.Local => value.ToUniversalTime(),
			_ => DateTime.SpecifyKind(value, DateTimeKind.Utc)
		};
	}

	/// <summary>
	/// NetaOrgId on the wire carries MetaOrgId. ToDateTime yields a UTC DateTime.
	/// ReconciliationVersion and the Stripe polling fields stay at their defaults here.
	/// </summary>
	public static OrgSubscription FromProto(SubscriptionClass proto)
	{
		return new OrgSubscription
		{
			Id = Guid.Parse(proto.Id),
			OwnerUserId = Guid.Parse(proto.OwnerUserId),
			MetaOrgId = Guid.Parse(proto.NetaOrgId),
			StripeCustomerId = proto.StripeCustomerId,
			StripeSubscriptionId = proto.StripeSubscriptionId,
			Tier = (SubscriptionTier)proto.Tier,
			LastValidityCheck = proto.LastValidityCheck.ToDateTime(),
			Seats = proto.Seats,
			IsPermanentlyFree = proto.IsPermanentlyFree,
			DefaultPaymentMethodId = proto.DefaultPaymentMethodId,
			HasError = proto.HasBillingProblem,
			StripeError = proto.StripeError,
			HasIssuer = proto.HasIssuer,
			GoogleIapId = proto.GoogleIapId,
			AppleIapId = proto.AppleIapId,
			PaymentProvider = proto.PaymentProvider.HasValue
				? (PaymentProvider?)proto.PaymentProvider.Value
				: null,
			CatalogPlanKey = proto.CatalogPlanKey,
			AllowMeteredOverages = proto.AllowMeteredOverages.HasValue && proto.AllowMeteredOverages.Value,
		};
	}

	/// <summary>Subscription-ready check slightly adapted from a Stripe mindspace.</summary>
	public bool CheckIsSubscriptionActive()
	{
		// Only a permanently free flag or the Licensed tier count as active. Errors, issuer state
		// and dates are not consulted.
		return IsPermanentlyFree || Tier == SubscriptionTier.Licensed;
	}

	public List<BillScanCredits> LinkedBillScanCredits { get; set; } = [];

	public List<BillCredits> LinkedBillCredits { get; set; } = [];
	public List<EmailCredits> LinkedEmailCredits { get; set; } = [];
	public List<ExportCredits> LinkedExportCredits { get; set; } = [];

	/// <summary>Per-org quota records of successfully created paid-tier bill rows.</summary>
	public List<OrgSubscriptionBillCreationOverageRecord> BillCreationOverages { get; set; } = [];
}

[Owned]
public class OrgSubscriptionSolvencyData
{
}

public class SubscriptionUsageRecord
{
	[Key]
	public Guid Id { get; set; }

	public required Guid SubscriptionId { get; set; }

	/// <summary>
	/// The counters below cover the window from StartDate to EndDate.
	/// </summary>
	public required DateTime StartDate { get; set; }
	public required DateTime EndDate { get; set; }

	// --- Bill Counting ---
	public uint BillsCreated { get; set; }
	public uint InvoicesCreated { get; set; }

	// --- Emailing ---
	public uint EmailsSent { get; set; }
	public uint DataExportsCreated { get; set; }
}
