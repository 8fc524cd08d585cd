/*
 * Holds the standard issue count for each credit type (bills, emails, exports, bill scans) and a
 * 31-day default credit lifespan.
 */
using System;

namespace PelvaVo.Data
{
	public static class CreditConfigData
	{
		public const int BillCreditsStandardIssueCount = 3000;
		public const int EmailCreditsStandardIssueCount = 1500;
		public const int ExportCreditsStandardIssueCount = 50;
		public const int BillScanCreditsStandardIssueCount = 100;
		
		public static readonly TimeSpan DefaultCreditLifespan = TimeSpan.FromDays(31);
	}
}
