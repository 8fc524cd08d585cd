/*
 * Checks whether an organization's legal information is ready for French PA processing, stopping
 * at the first failed rule and returning its message. The rules run in this order: legal data
 * present, name set, registration country canonicalizes to "fr", a SIREN can be extracted from the
 * registration number, the SIRET's first nine digits match that SIREN, and at least one address
 * has all five required fields filled. Country rules come from AllowedCountryConfiguration, and
 * SIREN and SIRET rules come from FrenchBusinessIdentifiers.
 */
using PelvaVo.Models;
using PelvaVo.Types;

namespace PelvaVo.Data;

/// <summary>
/// France PA legal readiness — stricter than general org legal save completion.
/// </summary>
public static class FrancePaLegalCompleteness
{
	public static VoidResult<string> Validate(MetaOrgLegalInformation? legal)
	{
		if (legal is null)
			return new VoidResult<string>("Organization legal information is required.");

		if (string.IsNullOrWhiteSpace(legal.OrgName))
			return new VoidResult<string>("Organization name is required.");

		// Legacy aliases such as "FR" pass, because canonicalization maps them to "fr" before the
		// comparison below.
		Result<string, string> countryResult = AllowedCountryConfiguration.CanonicalizeRegistrationCountry(
			legal.RegistrationCountry);
		if (countryResult.IsError)
			return new VoidResult<string>(countryResult.Error);

		if (countryResult.Value != AllowedCountryConfiguration.FranceCode)
			return new VoidResult<string>("France PA completion requires a French registration country.");

		Result<string, string> sirenResult = FrenchBusinessIdentifiers.TryExtractSirenDigits(
			legal.RegistrationNumber);
		if (sirenResult.IsError)
			return new VoidResult<string>(sirenResult.Error);

		// The SIRET is read from its own field and checked against the SIREN taken from the
		// registration number.
		Result<string, string> siretResult = FrenchBusinessIdentifiers.CanonicalizeSiretForSiren(
			legal.Siret,
			sirenResult.Value);
		if (siretResult.IsError)
			return new VoidResult<string>(siretResult.Error);

		if (!HasCompletePaAddress(legal.Addresses))
			return new VoidResult<string>(
				"A complete address is required (road, postal code, city, country, and region).");

		return VoidResult<string>.Success;
	}

	static bool HasCompletePaAddress(System.Collections.Generic.IEnumerable<CustomerAddress>? addresses)
	{
		if (addresses is null)
			return false;

		// One complete address is enough; incomplete ones before or after it are ignored.
		foreach (CustomerAddress address in addresses)
		{
			if (IsCompletePaAddress(address))
				return true;
		}

		return false;
	}

	public static bool IsCompletePaAddress(CustomerAddress? address)
	{
		if (address is null)
			return false;

		return !string.IsNullOrWhiteSpace(address.RoadName)
			&& !string.IsNullOrWhiteSpace(address.ZipCode)
			&& !string.IsNullOrWhiteSpace(address.City)
			&& !string.IsNullOrWhiteSpace(address.Country)
			&& !string.IsNullOrWhiteSpace(address.CountrySubentity);
	}
}
