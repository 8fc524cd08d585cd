namespace ValnoNor.ClientsV2.ClientLib.Customers;

/// <summary>
/// Decides whether a customer row should clear <c>OfficeDriveFileId</c> after a failed/empty get.
/// </summary>
public static class CustomerDriveOfficeBindingPrune
{
	public const string FileNotFoundMessageFragment = "File not found";

	/// <summary>
	/// True when the bound file is gone: missing or trashed item, or an error containing <see cref="FileNotFoundMessageFragment"/>.
	/// </summary>
	public static bool ShouldPruneOfficeDriveBinding(bool getSucceeded, string errorMessage, bool filePresent, bool isInTrash)
	{
		if (getSucceeded)
		{
			if (!filePresent)
				return true;
			return isInTrash;
		}

		// A failed get prunes only on a "file not found" error, so timeouts, auth or other
		// transient failures keep the binding.
		return IsDefinitiveFileNotFound(errorMessage);
	}

	public static bool IsDefinitiveFileNotFound(string errorMessage)
	{
		if (string.IsNullOrWhiteSpace(errorMessage))
			return false;
		// Case-insensitive substring match, so any error text containing the fragment anywhere
		// counts as definitive.
		return errorMessage.Contains(FileNotFoundMessageFragment, StringComparison.OrdinalIgnoreCase);
	}
}
