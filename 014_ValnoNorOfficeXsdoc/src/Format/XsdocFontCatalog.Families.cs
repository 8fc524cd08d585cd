/*
 * Holds a fixed table of font families, each listing its face files, and answers lookups over it.
 * Find scans Families in list order with an exact, case-sensitive id match, and IsImplicit is
 * built on it. FileStem works out a file-name prefix shared by all of a family's faces, and Ids
 * copies the family ids in the same order. C# runs static field initializers in the order they
 * appear in the text. The face arrays therefore sit above Families, and Ids sits below it, so that
 * each one reads fields that are already set.
 */
namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// The canonical list of the font families a document may use: three implicit
/// built-ins plus the downloadable families, each with the face files it ships.
/// The catalogue is DATA, not logic.
/// </summary>
public static class XsdocFontCatalog
{
    /// <summary>
    /// Linear scan that returns the first family whose id matches ordinally, so "Tinos" does not
    /// find "tinos". If two entries shared an id, the earlier one would win. An unknown id, or a
    /// null one, matches nothing because static string.Equals is false against null, so the result
    /// is null.
    /// </summary>
    public static XsdocFontFamily? Find(string id)
    {
        foreach (var family in Families)
            if (string.Equals(family.Id, id, StringComparison.Ordinal))
                return family;
        return null;
    }

    /// <summary>
    /// An unknown id yields false, not an exception: Find returns null, the conditional access
    /// gives a null bool, and null == true is false.
    /// </summary>
    public static bool IsImplicit(string id) => Find(id)?.Implicit == true;

    /// <summary>
    /// The shared file stem every face of a family lives under
    /// (<c>&lt;stem&gt;-&lt;suffix&gt;</c>), or null when the faces do not share one.
    /// </summary>
    public static string? FileStem(XsdocFontFamily family)
    {
        // Holds the shortest prefix seen so far, where a prefix is the text before a face file's
        // last dash. It stays null only when the family has no faces.
        string? stem = null;
        foreach (var face in family.Faces)
        {
            // The last dash is used, so "Tinos-BoldItalic.ttf" gives "Tinos" and
            // "lmroman10-regular.otf" gives "lmroman10".
            int dash = face.File.LastIndexOf('-');
            // A file with no dash (-1) or a leading dash (0) has no usable stem. One such face
            // makes the whole family stem-less.
            if (dash <= 0) return null;
            string candidate = face.File[..dash];
            // Keeps the shorter candidate, and on a tie keeps the earlier one. For files "A-B-x"
            // and "A-y", the candidates are "A-B" and "A", so the stem becomes "A".
            stem = stem is null || candidate.Length < stem.Length ? candidate : stem;
        }

        // Reached with null only for an empty Faces list. An empty family therefore has no stem
        // rather than an empty one.
        if (stem is null) return null;

        // Every face must share that stem.
        foreach (var face in family.Faces)
            if (!face.File.StartsWith(stem + "-", StringComparison.Ordinal)) return null;

        // Every face has passed the stem-plus-dash check. In the "A-B-x" / "A-y" example both
        // files start with "A-", so "A" is returned.
        return stem;
    }

    /// <summary>
    /// Copies each family id into an array of the same length and order as Families. It reads
    /// Families, so it only works once that field has been assigned.
    /// </summary>
    private static string[] BuildIds()
    {
        var ids = new string[Families.Count];
        for (int i = 0; i < Families.Count; i++) ids[i] = Families[i].Id;
        return ids;
    }

    /// <summary>
    /// Each entry pairs a weight of 400 or 700 and a style of "normal" or "italic" with one face
    /// file. These Latin Modern files end in ".otf", while the downloadable families use ".ttf".
    /// </summary>
    private static readonly XsdocFontFace[] LmRomanFaces =
    [
        new(400, "normal", "lmroman10-regular.otf"),
        new(700, "normal", "lmroman10-bold.otf"),
        new(400, "italic", "lmroman10-italic.otf"),
        new(700, "italic", "lmroman10-bolditalic.otf"),
    ];

    /// <summary>
    /// The italic style here maps to files named "oblique". Their stem is still "lmsans10", because
    /// only the text before the last dash counts.
    /// </summary>
    private static readonly XsdocFontFace[] LmSansFaces =
    [
        new(400, "normal", "lmsans10-regular.otf"),
        new(700, "normal", "lmsans10-bold.otf"),
        new(400, "italic", "lmsans10-oblique.otf"),
        new(700, "italic", "lmsans10-boldoblique.otf"),
    ];

    /// <summary>
    /// This family has just two faces, both at weight 400. It has no 700 face, unlike every other
    /// family in the table.
    /// </summary>
    private static readonly XsdocFontFace[] LmMonoFaces =
    [
        new(400, "normal", "lmmono10-regular.otf"),
        new(400, "italic", "lmmono10-italic.otf"),
    ];

    /// <summary>
    /// This and the arrays below follow one pattern: four faces named
    /// "&lt;Name&gt;-&lt;Variant&gt;.ttf", covering 400/700 by normal/italic. As a result, FileStem
    /// returns the part before the dash, such as "Tinos".
    /// </summary>
    private static readonly XsdocFontFace[] TinosFaces =
    [
        new(400, "normal", "Tinos-Regular.ttf"),
        new(700, "normal", "Tinos-Bold.ttf"),
        new(400, "italic", "Tinos-Italic.ttf"),
        new(700, "italic", "Tinos-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] ArimoFaces =
    [
        new(400, "normal", "Arimo-Regular.ttf"),
        new(700, "normal", "Arimo-Bold.ttf"),
        new(400, "italic", "Arimo-Italic.ttf"),
        new(700, "italic", "Arimo-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] CousineFaces =
    [
        new(400, "normal", "Cousine-Regular.ttf"),
        new(700, "normal", "Cousine-Bold.ttf"),
        new(400, "italic", "Cousine-Italic.ttf"),
        new(700, "italic", "Cousine-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] CarlitoFaces =
    [
        new(400, "normal", "Carlito-Regular.ttf"),
        new(700, "normal", "Carlito-Bold.ttf"),
        new(400, "italic", "Carlito-Italic.ttf"),
        new(700, "italic", "Carlito-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] CaladeaFaces =
    [
        new(400, "normal", "Caladea-Regular.ttf"),
        new(700, "normal", "Caladea-Bold.ttf"),
        new(400, "italic", "Caladea-Italic.ttf"),
        new(700, "italic", "Caladea-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] GelasioFaces =
    [
        new(400, "normal", "Gelasio-Regular.ttf"),
        new(700, "normal", "Gelasio-Bold.ttf"),
        new(400, "italic", "Gelasio-Italic.ttf"),
        new(700, "italic", "Gelasio-BoldItalic.ttf"),
    ];

    /// <summary>
    /// The face files drop the space that appears in the family name, so the stem is "EBGaramond",
    /// not "EB Garamond".
    /// </summary>
    private static readonly XsdocFontFace[] EbGaramondFaces =
    [
        new(400, "normal", "EBGaramond-Regular.ttf"),
        new(700, "normal", "EBGaramond-Bold.ttf"),
        new(400, "italic", "EBGaramond-Italic.ttf"),
        new(700, "italic", "EBGaramond-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] LoraFaces =
    [
        new(400, "normal", "Lora-Regular.ttf"),
        new(700, "normal", "Lora-Bold.ttf"),
        new(400, "italic", "Lora-Italic.ttf"),
        new(700, "italic", "Lora-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] MerriweatherFaces =
    [
        new(400, "normal", "Merriweather-Regular.ttf"),
        new(700, "normal", "Merriweather-Bold.ttf"),
        new(400, "italic", "Merriweather-Italic.ttf"),
        new(700, "italic", "Merriweather-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] PtSerifFaces =
    [
        new(400, "normal", "PTSerif-Regular.ttf"),
        new(700, "normal", "PTSerif-Bold.ttf"),
        new(400, "italic", "PTSerif-Italic.ttf"),
        new(700, "italic", "PTSerif-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] PtSansFaces =
    [
        new(400, "normal", "PTSans-Regular.ttf"),
        new(700, "normal", "PTSans-Bold.ttf"),
        new(400, "italic", "PTSans-Italic.ttf"),
        new(700, "italic", "PTSans-BoldItalic.ttf"),
    ];

    /// <summary>
    /// The digit belongs to the file stem, giving "SourceSerif4", and the catalogue id is
    /// "sourceserif4".
    /// </summary>
    private static readonly XsdocFontFace[] SourceSerif4Faces =
    [
        new(400, "normal", "SourceSerif4-Regular.ttf"),
        new(700, "normal", "SourceSerif4-Bold.ttf"),
        new(400, "italic", "SourceSerif4-Italic.ttf"),
        new(700, "italic", "SourceSerif4-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] SourceSans3Faces =
    [
        new(400, "normal", "SourceSans3-Regular.ttf"),
        new(700, "normal", "SourceSans3-Bold.ttf"),
        new(400, "italic", "SourceSans3-Italic.ttf"),
        new(700, "italic", "SourceSans3-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] SourceCodeProFaces =
    [
        new(400, "normal", "SourceCodePro-Regular.ttf"),
        new(700, "normal", "SourceCodePro-Bold.ttf"),
        new(400, "italic", "SourceCodePro-Italic.ttf"),
        new(700, "italic", "SourceCodePro-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] OpenSansFaces =
    [
        new(400, "normal", "OpenSans-Regular.ttf"),
        new(700, "normal", "OpenSans-Bold.ttf"),
        new(400, "italic", "OpenSans-Italic.ttf"),
        new(700, "italic", "OpenSans-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] RobotoFaces =
    [
        new(400, "normal", "Roboto-Regular.ttf"),
        new(700, "normal", "Roboto-Bold.ttf"),
        new(400, "italic", "Roboto-Italic.ttf"),
        new(700, "italic", "Roboto-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] LatoFaces =
    [
        new(400, "normal", "Lato-Regular.ttf"),
        new(700, "normal", "Lato-Bold.ttf"),
        new(400, "italic", "Lato-Italic.ttf"),
        new(700, "italic", "Lato-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] InterFaces =
    [
        new(400, "normal", "Inter-Regular.ttf"),
        new(700, "normal", "Inter-Bold.ttf"),
        new(400, "italic", "Inter-Italic.ttf"),
        new(700, "italic", "Inter-BoldItalic.ttf"),
    ];

    private static readonly XsdocFontFace[] MontserratFaces =
    [
        new(400, "normal", "Montserrat-Regular.ttf"),
        new(700, "normal", "Montserrat-Bold.ttf"),
        new(400, "italic", "Montserrat-Italic.ttf"),
        new(700, "italic", "Montserrat-BoldItalic.ttf"),
    ];

    /// <summary>
    /// Written as one word, "JetBrainsMono", which is the prefix FileStem derives for this family.
    /// </summary>
    private static readonly XsdocFontFace[] JetBrainsMonoFaces =
    [
        new(400, "normal", "JetBrainsMono-Regular.ttf"),
        new(700, "normal", "JetBrainsMono-Bold.ttf"),
        new(400, "italic", "JetBrainsMono-Italic.ttf"),
        new(700, "italic", "JetBrainsMono-BoldItalic.ttf"),
    ];

    /// <summary>
    /// Order matters. Find returns the first match, Ids copies this order, and
    /// XsdocFontUsage.Collect reports used families in this same sequence. Every id is lowercase
    /// with no spaces, and lookups are case-sensitive, so callers must pass that exact form. Each
    /// entry's face array must already be initialized, which is why the arrays are declared above
    /// this field.
    /// </summary>
    public static readonly IReadOnlyList<XsdocFontFamily> Families =
    [
        // The three built-ins are implicit: they never count as downloadable fonts.
        new("lmroman", "Latin Modern Roman", "serif", "Latin Modern Roman", "serif", null, "Times New Roman", true, LmRomanFaces),
        new("lmsans", "Latin Modern Sans", "sans", "Latin Modern Sans", "sans-serif", null, "Arial", true, LmSansFaces),
        new("lmmono", "Latin Modern Mono", "mono", "Latin Modern Mono", "monospace", null, "Courier New", true, LmMonoFaces),

        new("tinos", "Tinos", "serif", "Xsdoc Tinos", "'Times New Roman', Times, serif", "Tinos", "Times New Roman", false, TinosFaces),
        new("arimo", "Arimo", "sans", "Xsdoc Arimo", "Arial, Helvetica, sans-serif", "Arimo", "Arial", false, ArimoFaces),
        new("cousine", "Cousine", "mono", "Xsdoc Cousine", "'Courier New', Courier, monospace", "Cousine", "Courier New", false, CousineFaces),
        new("carlito", "Carlito", "sans", "Xsdoc Carlito", "Calibri, Carlito, sans-serif", "Carlito", "Calibri", false, CarlitoFaces),
        new("caladea", "Caladea", "serif", "Xsdoc Caladea", "Cambria, Caladea, serif", "Caladea", "Cambria", false, CaladeaFaces),
        new("gelasio", "Gelasio", "serif", "Xsdoc Gelasio", "Georgia, Gelasio, serif", "Gelasio", "Georgia", false, GelasioFaces),
        new("ebgaramond", "EB Garamond", "serif", "Xsdoc EB Garamond", "'EB Garamond', Garamond, serif", "EB Garamond", "EB Garamond", false, EbGaramondFaces),
        new("lora", "Lora", "serif", "Xsdoc Lora", "Lora, Georgia, serif", "Lora", "Lora", false, LoraFaces),
        new("merriweather", "Merriweather", "serif", "Xsdoc Merriweather", "Merriweather, Georgia, serif", "Merriweather", "Merriweather", false, MerriweatherFaces),
        new("ptserif", "PT Serif", "serif", "Xsdoc PT Serif", "'PT Serif', Georgia, serif", "PT Serif", "PT Serif", false, PtSerifFaces),
        new("ptsans", "PT Sans", "sans", "Xsdoc PT Sans", "'PT Sans', Arial, sans-serif", "PT Sans", "PT Sans", false, PtSansFaces),
        new("sourceserif4", "Source Serif 4", "serif", "Xsdoc Source Serif 4", "'Source Serif 4', Georgia, serif", "Source Serif 4", "Source Serif 4", false, SourceSerif4Faces),
        new("sourcesans3", "Source Sans 3", "sans", "Xsdoc Source Sans 3", "'Source Sans 3', Arial, sans-serif", "Source Sans 3", "Source Sans 3", false, SourceSans3Faces),
        new("sourcecodepro", "Source Code Pro", "mono", "Xsdoc Source Code Pro", "'Source Code Pro', Consolas, monospace", "Source Code Pro", "Source Code Pro", false, SourceCodeProFaces),
        new("opensans", "Open Sans", "sans", "Xsdoc Open Sans", "'Open Sans', Arial, sans-serif", "Open Sans", "Open Sans", false, OpenSansFaces),
        new("roboto", "Roboto", "sans", "Xsdoc Roboto", "Roboto, Arial, sans-serif", "Roboto", "Roboto", false, RobotoFaces),
        new("lato", "Lato", "sans", "Xsdoc Lato", "Lato, Arial, sans-serif", "Lato", "Lato", false, LatoFaces),
        new("inter", "Inter", "sans", "Xsdoc Inter", "Inter, Arial, sans-serif", "Inter", "Inter", false, InterFaces),
        new("montserrat", "Montserrat", "sans", "Xsdoc Montserrat", "Montserrat, Arial, sans-serif", "Montserrat", "Montserrat", false, MontserratFaces),
        new("jetbrainsmono", "JetBrains Mono", "mono", "Xsdoc JetBrains Mono", "'JetBrains Mono', Consolas, monospace", "JetBrains Mono", "JetBrains Mono", false, JetBrainsMonoFaces),
    ];

    /// <summary>
    /// Declared after Families so that BuildIds sees the filled list. Placed above it, Families
    /// would still be null and type initialization would fail.
    /// </summary>
    public static readonly IReadOnlyList<string> Ids = BuildIds();
}
