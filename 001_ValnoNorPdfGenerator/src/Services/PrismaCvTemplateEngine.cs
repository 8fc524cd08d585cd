/*
 * Builds a one-page A4 CV as a QuestPDF document from an ICvModel, styled by
 * PrismaCvTemplateOptions and labelled with text from EntityLocales. BuildDocumentAsync registers
 * _buildPage, which sets up the page and an optional faded background, then hands the content area
 * to _buildContent. _buildContent splits the page into a side column (photo, contacts, skills,
 * languages, education) and a main column (header, body with introduction and jobs, footer).
 * ImageMagick reshapes the profile photo and background into in-memory PNG streams, and template
 * assets are looked up under the entry assembly's directory.
 */
using PelvaVo.Models.CvTemplates;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using ImageMagick;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System.Reflection;

namespace ValnoNorPdfGenerator.Services;

/// <summary>
/// Holds no state besides the injected model, options, locales and logger, so every builder method
/// reads the same model for one document.
/// </summary>
public class PrismaCvTemplateEngine : ICvTemplateEngine
{
	private readonly ICtLogger _logger;
	private readonly EntityLocales _locales;
	private readonly ICvModel _cvModel;
	private readonly PrismaCvTemplateOptions _options;

	/// <summary>
	/// Folder, relative to ProcessPath, that _getResourcePath puts in front of every template asset
	/// name.
	/// </summary>
	private readonly String _templateResourcePrefix = "CtAssets/CvGen/Prisma";

	internal PrismaCvTemplateEngine(
		ICvModel cvModel,
		PrismaCvTemplateOptions options,
		EntityLocales locales,
		ICtLogger logger
	)
	{
		_cvModel = cvModel;
		_options = options;
		_locales = locales;
		_logger = logger;
	}

	/// <summary>
	/// Contains no await, so all the work runs synchronously and the returned task is already
	/// complete. Exceptions thrown while the builders run, such as a missing image file, are logged
	/// and turned into an error result carrying the localized unknown-error text.
	/// </summary>
	public async Task<Result<Document, String>> BuildDocumentAsync()
	{
		try
		{
			return new Result<Document, string>(
				Document.Create(document =>
				{
					document.Page(_buildPage);
				})
			);
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Error generating template in PrismaCvTemplateEngine");
			return new Result<Document, string>(_locales.UnknownError);
		}
	}

	/// <summary>
	/// The file stream is needed only while _resizeBackgroundImage reads it into a MagickImage; the
	/// result is a separate MemoryStream, so disposing the file at the end of this method leaves
	/// the image intact.
	/// </summary>
	private void _buildPage(PageDescriptor page)
	{
		using var backgroundImageFileStream = _options.BackgroundImage == null
			? null
			: File.OpenRead(_getResourcePath(_options.BackgroundImage));
		var backgroundImage = backgroundImageFileStream == null
			? null
			: _resizeBackgroundImage(backgroundImageFileStream);

		page.Size(PageSizes.A4);
		page.MarginRight(0.8f, Unit.Centimetre);
		// Only the right and vertical margins are set, so the side column starts at the page's
		// left edge.
		page.MarginVertical(0f, Unit.Inch);
		page.Background()
			.Extend()
			.Decoration(handler =>
			{
				if (backgroundImage != null)
				{
					handler.Before()
					.Extend()
					.Image(backgroundImage)
						.FitArea()
						.WithCompressionQuality(ImageCompressionQuality.High);
				}
			});

		_buildContent(page.Content());
	}

	/// <summary>
	/// Row widths are relative: 3.6 and 6.4 share whatever is left after the 0.3 mm constant
	/// divider, giving about 36% and 64%.
	/// </summary>
	private void _buildContent(IContainer content)
	{
		content
			.Row(wrapRow =>
			{
				wrapRow.RelativeItem(3.6f)
					.PaddingRight(2f, Unit.Millimetre)
					.Column(sideCol =>
				{
					sideCol.Item()
						.Element(_buildSideCol);
				});

				wrapRow
					.ConstantItem(0.3f, Unit.Millimetre)
					.Background(Color.FromHex(_options.DesignColor));

				wrapRow.RelativeItem(6.4f)
					.PaddingTop(15f, Unit.Millimetre)
					.Column(mainCol =>
				{
					mainCol.Item()
						.Element(_buildHeader);

					// The body has a fixed height of 680 points, so the footer's position does not
					// depend on how much body content there is.
					mainCol.Item()
						.Height(680f)
						.Element(_buildBody);

					mainCol.Item()
						.Element(_buildFooter);
				});
			});
	}

	/// <summary>
	/// The top padding is 20 mm without a photo and 10 mm with one, making up for the space the 40
	/// mm photo would take.
	/// </summary>
	private void _buildSideCol(IContainer sideColElem)
	{
		using var pfpFileStream = _cvModel.PhotoFilePath == null
			? null
			: File.OpenRead(_cvModel.PhotoFilePath);
		var pfpImage = pfpFileStream == null
			? null
			: _resizeProfileImage(pfpFileStream);

		sideColElem
			.PaddingTop(pfpImage == null ? 20f : 10f, Unit.Millimetre)
			.Column(sideCol =>
			{
				if (pfpImage != null)
				{
					sideCol.Item()
					.AlignCenter()
					.PaddingBottom(8f, Unit.Millimetre)
					.Height(40, Unit.Millimetre)
					.Width(40, Unit.Millimetre)
					.Image(pfpImage)
					.FitUnproportionally();
				}

				sideCol.Item()
					.PaddingLeft(0.8f, Unit.Centimetre)
					.Column(subCol =>
				{
					subCol.Item()
						.AlignLeft()
						.Text(_cvModel.FullName)
						.FontSize(18);

					subCol.Item()
						.PaddingTop(5, Unit.Millimetre)
						.AlignLeft()
						.Text(_cvModel.Email)
						.FontSize(12);

					subCol.Item()
						.PaddingTop(2, Unit.Millimetre)
						.AlignLeft()
						.Text(_cvModel.Phone)
						.FontSize(12);

					subCol.Item()
						.PaddingTop(2, Unit.Millimetre)
						.Text(_cvModel.Address)
						.FontSize(12);

					_buildBasicSkillsSection(subCol);

					_buildLanguageSection(subCol);

					_buildEducationSection(subCol);
				});
			});
	}

	/// <summary>
	/// Values are not shown in stacked mode. An empty skill list passes All and goes the stacked
	/// way, giving two empty columns.
	/// </summary>
	private void _buildBasicSkillsSection(ColumnDescriptor subCol)
	{
		subCol.Item()
			.PaddingTop(4, Unit.Millimetre)
			.AlignLeft()
			.Text(_locales.CvNotableExp)
			.FontSize(16)
			.FontColor(_options.FontAltColor);

		subCol.Item()
			.PaddingTop(2, Unit.Millimetre)
			.Column(skillsCol =>
			{
				// With every key at most 10 characters, keys go into two side-by-side columns; one
				// longer key switches to a single list of "- key / value" rows.
				var canDisplayStacked = _cvModel.BasicSkills.All(x => x.Key.Length <= 10);
				if (canDisplayStacked)
				{
					_buildStackedSkills(_cvModel.BasicSkills.Select(x => x.Key).ToArray(), skillsCol);
					return;
				}

				foreach (var basicSkill in _cvModel.BasicSkills)
				{
					skillsCol.Item()
						.PaddingTop(0.5f, Unit.Millimetre)
						.Row(skillRow =>
					{
						skillRow.AutoItem()
							.AlignLeft()
							.Text("- " + basicSkill.Key)
							.FontSize(13);

						// Skills with a null value show only the key, with no slash.
						if (basicSkill.Value != null)
						{
							skillRow.AutoItem()
								.AlignLeft()
								.PaddingHorizontal(1, Unit.Millimetre)
								.Text("/")
								.FontSize(13)
								.Bold()
								.FontColor(Color.FromHex(_options.FontAltColor));

							skillRow.AutoItem()
								.AlignLeft()
								.Text(basicSkill.Value)
								.FontSize(13);
						}
					});
				}
			});
	}

	/// <summary>
	/// The heading is always added, even when KnownLanguages is empty.
	/// </summary>
	private void _buildLanguageSection(ColumnDescriptor subCol)
	{
		subCol.Item()
			.PaddingTop(4, Unit.Millimetre)
			.Text(_locales.CvKnownLangs)
			.FontSize(16)
			.FontColor(_options.FontAltColor);

		foreach (var lang in _cvModel.KnownLanguages)
		{
			subCol.Item()
				.PaddingTop(2, Unit.Millimetre)
				.Text("- " + lang)
				.FontSize(13);
		}
	}

	private void _buildEducationSection(ColumnDescriptor subCol)
	{
		// The whole section, heading included, is skipped when there is no additional experience.
		if (_cvModel.AdditionalExperience.Length > 0)
		{
			subCol.Item()
				.PaddingTop(4, Unit.Millimetre)
				.Text(_locales.CvEducation)
				.FontSize(16)
				.FontColor(_options.FontAltColor);

			subCol.Item()
				.PaddingRight(2, Unit.Millimetre)
				.Column(expCol =>
				{
					foreach (var exp in _cvModel.AdditionalExperience)
					{
						_buildAdditionalExperience(exp, expCol);
					}
				});
		}
	}

	private void _buildAdditionalExperience(
		IAdditionalExperience experience,
		ColumnDescriptor column
	)
	{	
		column.Item()
			.PaddingTop(3.5f, Unit.Millimetre)
			.Text(experience.Title)
			.FontSize(13);

		if (experience.RelevantDate != null)
		{
			column.Item()
				.PaddingTop(0.5f, Unit.Millimetre)
				.Text(experience.RelevantDate.Value.ToString("MM/yyyy"))
				.FontSize(10);
		}

		// The short coloured bar appears only above a non-blank description, so it never separates
		// an empty block.
		if(!String.IsNullOrWhiteSpace(experience.Description))
		{
			column.Item()
				.PaddingTop(2f, Unit.Millimetre)
				.Height(0.5f, Unit.Millimetre)
				.Width(20, Unit.Millimetre)
				.Background(_options.DesignColor);

			column.Item()
				.PaddingTop(1.5f, Unit.Millimetre)
				.Text(experience.Description);
		}
	}

	/// <summary>
	/// Splits the skills into two columns of equal width, with the first column taking the extra
	/// item when the count is odd.
	/// </summary>
	private void _buildStackedSkills(string[] skills, ColumnDescriptor skillsCol)
	{
		// This is n/2 rounded up: 6 skills give 3, and 7 give 3.5 rounded toward positive
		// infinity, so 4 go left and 3 right. The count comes from the model, which matches skills
		// as passed by _buildBasicSkillsSection.
		var maxChunkSize = (_cvModel.BasicSkills.Length % 2 == 0)
			? _cvModel.BasicSkills.Length / 2
			: (Int32)(Math.Round((Decimal)_cvModel.BasicSkills.Length / 2, 0, MidpointRounding.ToPositiveInfinity));

		IEnumerable<IEnumerable<string>> groups =
		[
			new List<string>(skills.Take(maxChunkSize)),
			new List<string>(skills.Skip(maxChunkSize)),
		];

		skillsCol.Item()
			.Row(skillsRow =>
			{
				foreach (var skillGroup in groups)
				{
					skillsRow.RelativeItem(1)
						.Column(subCol =>
						{
							foreach (var skill in skillGroup)
							{
								subCol.Item()
									.PaddingTop(0.5f, Unit.Millimetre)
									.Row(skillRow =>
								{
									skillRow.AutoItem()
										.AlignLeft()
										.Text("- " + skill)
										.FontSize(13);
								});
							}
						});
				}
			});
	}

	private void _buildHeader(IContainer headElem)
	{
		headElem
			.Column(titlesCol =>
			{
				titlesCol.Item()
					.PaddingTop(5, Unit.Millimetre)
					.PaddingLeft(3, Unit.Millimetre)
					.Text(_cvModel.JobTitle)
					.FontSize(20.5f)
						.AlignRight();

				// The "applying to" line is added only when a non-blank company name is set.
				if (!String.IsNullOrWhiteSpace(_cvModel.CompanyName))
				{
					titlesCol.Item()
						.AlignRight()
						.PaddingTop(1, Unit.Millimetre)
						.Text(_locales.CvApplyingToXCompany(_cvModel.CompanyName))
						.FontSize(17.5f);
				}
			});
	}

	private void _buildFooter(IContainer footerElem)
	{
		// A null footer message leaves the footer element empty; an empty string still adds a text
		// item.
		if (_cvModel.FooterMessage != null)
		{
			footerElem
				.Column(footerCol =>
				{
					footerCol.Item()
						.PaddingLeft(8, Unit.Millimetre)
						.Text(_cvModel.FooterMessage)
						.FontSize(13)
						.AlignLeft();
				});
		}
	}

	private void _buildBody(IContainer bodyElem)
	{
		bodyElem
			.PaddingTop(6, Unit.Millimetre)
			.PaddingLeft(6, Unit.Millimetre)
			.Column(bodyCol =>
			{
				bodyCol.Item()
					.Text(_locales.CvIntroduction)
						.FontSize(16)
						.AlignLeft();

				bodyCol.Item()
					.PaddingTop(3, Unit.Millimetre)
					.PaddingRight(18f, Unit.Millimetre)
					.Text(_cvModel.Introduction)
						.FontSize(12.5f)
						.AlignLeft();

				bodyCol.Item()
					.Column(expCol =>
				{
					expCol.Item()
						.PaddingTop(5, Unit.Millimetre)
						.AlignLeft()
						.Text(_locales.CvExperience)
							.FontSize(16);

					foreach (var exp in _cvModel.JobExperience)
					{
						_buildExperience(exp, expCol);
					}
				});
			});
	}

	/// <summary>
	/// Each job renders as a title row, a date line, a 20 mm coloured bar and one icon-plus-text
	/// row per bullet point.
	/// </summary>
	private void _buildExperience(IJobExperience experience, ColumnDescriptor expCol)
	{
		expCol.Item()
			.PaddingTop(3, Unit.Millimetre)
			.AlignLeft()
			.Row(titleRow =>
			{
				titleRow.AutoItem()
					.AlignBottom()
					.Text(experience.Title)
						.FontSize(14)
						.FontColor(Color.FromHex(_options.FontAltColor));

				if (experience.Company != null)
				{
					titleRow.AutoItem()
						.AlignBottom()
						.PaddingBottom(0.3f, Unit.Millimetre)
						.PaddingLeft(1.25f, Unit.Millimetre)
						.Text(_locales.AtXCompany(experience.Company))
						.FontSize(12)
						.Italic();
				}

				// A non-blank URL adds a 6 mm url.png icon made clickable with Hyperlink.
				if (!String.IsNullOrWhiteSpace(experience.BackingUrl))
				{

					titleRow.ConstantItem(6, Unit.Millimetre)
						.AlignBottom()
						.PaddingBottom(0.3f, Unit.Millimetre)
						.PaddingLeft(1.5f, Unit.Millimetre)
						.Hyperlink(experience.BackingUrl)
						.Image(_getResourcePath("url.png"))
						.WithCompressionQuality(ImageCompressionQuality.Low)
						.FitArea();
				}
			});

		// A null EndDate prints the fixed word "current", which is not taken from the locales:
		// start March 2021 with no end gives "03/2021 - current".
		expCol.Item()
			.AlignLeft()
			.PaddingTop(0.4f, Unit.Millimetre)
			.Text($"{experience.StartDate:MM/yyyy} - {(experience.EndDate == null ? "current" : experience.EndDate.Value.ToString("MM/yyyy"))}")
				.FontSize(10);

		expCol.Item()
			.PaddingTop(3, Unit.Millimetre)
			.AlignLeft()
			.Height(0.5f, Unit.Millimetre)
			.Width(20, Unit.Millimetre)
			.Background(Color.FromHex(_options.DesignColor));

		foreach (var bulletPoint in experience.BulletPoints)
		{
			expCol.Item()
				.PaddingTop(2, Unit.Millimetre)
				.Row(bpRow =>
				{
					bpRow.ConstantItem(7, Unit.Millimetre)
						.PaddingRight(2, Unit.Millimetre)
						.Image(_getResourcePath("bp.png"));

					// The fixed 295-point width makes long bullet text wrap inside the main
					// column.
					bpRow.AutoItem()
						.Width(295f, Unit.Point)
						.Column(bulletCol =>
					{
						bulletCol.Item()
							.Text(bulletPoint)
								.FontSize(12)
								.AlignLeft();
					});
				});
		}
	}

	/// <summary>
	/// Crops the photo to a centred square and gives it an alpha mask, returning a PNG stream
	/// positioned at its start.
	/// </summary>
	private Stream _resizeProfileImage(Stream inputStream)
	{
		var image = new MagickImage(inputStream);

		// The computed side equals the shorter dimension: 800x600 gives side 600 and a 600x600
		// centre crop, while 600x800 keeps width 600 and crops the height to 600.
		if (image.Width >= image.Height)
		{
			var side = ((Double)image.Height / (Double)image.Width) * image.Width;
			image.Crop((UInt32)Math.Round(side, 0), image.Height, Gravity.Center);
		}
		else
		{
			var side = ((Double)image.Width / (Double)image.Height) * image.Height;
			image.Crop(image.Width, (UInt32)Math.Round(side, 0), Gravity.Center);
		}

		_logger.LogDebug("Image resized to {0}w x {1}h", new object[] { image.Width, image.Height });

		image.Format = MagickFormat.Png32;

		// The alpha channel has to exist before the clone's alpha is copied onto it.
		image.Alpha(AlphaAction.Set);

		// First distortion
		var clone = image.Clone();

		// The clone is distorted from polar and back, with horizontal tiling and a transparent
		// background for pixels mapped outside the source; only its alpha is kept.
		clone.Distort(DistortMethod.DePolar, 0);

		clone.VirtualPixelMethod = VirtualPixelMethod.HorizontalTile;

		clone.BackgroundColor = MagickColors.None;

		// Second distortion
		clone.Distort(DistortMethod.Polar, 0);

		image.Compose = CompositeOperator.DstIn;
		// CopyAlpha copies the clone's alpha onto the photo, so the photo takes on the
		// transparency the distortions produced.
		image.Composite(clone, CompositeOperator.CopyAlpha);

		var ms = new MemoryStream();
		image.Write(ms);
		ms.Seek(0, SeekOrigin.Begin);

		return ms;
	}

	/// <summary>
	/// Crops the background to a centred portrait strip and fades it, returning a PNG stream
	/// positioned at its start.
	/// </summary>
	private Stream _resizeBackgroundImage(Stream inputStream)
	{
		var image = new MagickImage(inputStream);

		// 1.414 is the A4 height-to-width ratio, so a 2000-pixel-high image is cropped to
		// round(2000 / 1.414) = 1414 pixels wide.
		var maxRatio = 1.414;
		var newWidthRatio = 1 / maxRatio;
		var newWidth = image.Height * newWidthRatio;
		image.Crop((UInt32)Math.Round(newWidth, 0), image.Height, Gravity.Center);

		image.Format = MagickFormat.Png32;

		image.HasAlpha = true;
		image.Alpha(AlphaAction.Set);

		// Multiplying alpha by 0.04 leaves each pixel at 4% of its opacity, so the background
		// stays faint behind the text.
		image.Evaluate(Channels.Alpha, EvaluateOperator.Multiply, 0.04);

		var ms = new MemoryStream();
		image.Write(ms);
		ms.Seek(0, SeekOrigin.Begin);

		return ms;
	}

	/// <summary>
	/// "url.png" becomes "&lt;entry assembly directory&gt;/CtAssets/CvGen/Prisma/url.png"; the
	/// background file name from the options is resolved the same way, while the profile photo path
	/// is used as given.
	/// </summary>
	private String _getResourcePath(string fileName)
	{
		return $"{ProcessPath}/{_templateResourcePrefix}/{fileName}";
	}

	/// <summary>
	/// Recomputed on every access; throws when there is no entry assembly, its location is null, or
	/// the location has no directory part.
	/// </summary>
	public static string ProcessPath
	{
		get
		{
			string? location = Assembly.GetEntryAssembly()?.Location;
			if (location == null)
			{
				throw new Exception("Could not get .exe file path");
			}

			return Path.GetDirectoryName(location) ?? throw new Exception("Could not get .exe file path");
		}
	}
}
