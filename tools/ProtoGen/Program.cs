// ProtoGen: regenerates the protobuf messages and gRPC client classes that the first commit lacks.
// It reads the file descriptors embedded in the first-commit *Reflection classes, renames package, files and
// types to the names the C# files use, adds <part>/protos/*.proto (hand-written schema) and merges
// <part>/protos/add/*.proto (fields and rpcs callers use that a descriptor lacks), runs protoc and
// grpc_csharp_plugin from the Grpc.Tools package, and writes <part>/src/Generated/*.cs, leaving out every type the
// first commit already declares complete. Run: dotnet run --project tools/ProtoGen
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Google.Protobuf;
using Google.Protobuf.Reflection;

// Climbs from the working directory until a folder holding Directory.Build.props is found, and
// throws once the filesystem root is passed.
var root = Directory.GetCurrentDirectory();
while (!File.Exists(Path.Combine(root, "Directory.Build.props"))) root = Path.GetDirectoryName(root) ?? throw new Exception("run inside the repository");
// This order fixes the order of sources and reflection classes, and when two parts hold a protos
// file with the same name, the later part wins in written.
string[] parts = { "011_PelvaVo", "006_LorviZo", "012_ValnoNor", "002_VelleRex" };
// A fixed temp folder reused on every run; only out is emptied, and the .pb and .txt files are
// overwritten.
var tmp = Path.Combine(Path.GetTempPath(), "proto");
Directory.CreateDirectory(tmp);

// ---- 1. read the first-commit C# files ----
var sources = new List<(string Part, string File, string Text)>();
foreach (var part in parts)
{
    // Reads the Compile Remove entries of the first .csproj in the part, skipping wildcard
    // entries, and turns them into full paths so they compare with the enumerated files.
    var removed = Regex.Matches(File.ReadAllText(Directory.GetFiles(Path.Combine(root, part), "*.csproj")[0]), "<Compile Remove=\"([^\"*]+)\"")
        .Select(m => Path.GetFullPath(Path.Combine(root, part, m.Groups[1].Value.Replace('\\', '/')))).ToHashSet();
    // Ordinal sorting keeps the run deterministic; files under a Generated folder are skipped,
    // matched with '/' separators.
    foreach (var f in Directory.GetFiles(Path.Combine(root, part, "src"), "*.cs", SearchOption.AllDirectories).Order(StringComparer.Ordinal))
        if (!f.Contains("/Generated/") && !removed.Contains(f)) sources.Add((part, f, File.ReadAllText(f)));
}
var refls = new List<Refl>();
foreach (var (part, file, text) in sources)
{
    // The embedded descriptor is every string literal between the nearest preceding
    // FromBase64String( and FromGeneratedCode(, concatenated.
    int at = text.IndexOf("FromGeneratedCode(", StringComparison.Ordinal);
    if (at < 0) continue;
    int b = text.LastIndexOf("FromBase64String(", at, StringComparison.Ordinal);
    var b64 = string.Concat(Regex.Matches(text[b..at], "\"([^\"]*)\"").Select(m => m.Groups[1].Value));
    // The reflection class is taken to be the last static class declared before the base64 text.
    var cls = Regex.Matches(text[..b], @"static (?:partial )?class (\w+)").Last().Groups[1].Value;
    int end = text.IndexOf("});", at, StringComparison.Ordinal);
    var call = text[at..(end < 0 ? text.Length : end)];
    // Each dependency like global::A.B.FooReflection.Descriptor is reduced to FooReflection.
    var deps = Regex.Match(call, @"FileDescriptor\[\]\s*\{([^}]*)\}").Groups[1].Value
        .Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).Select(d => Last(d.Replace(".Descriptor", ""))).ToList();
    // Each typeof gives a type path split at .Types., e.g. global::N.Outer.Types.Inner becomes
    // [Outer, Inner]; the type counts as a message when the Parser group matched, and a null name
    // array yields an empty array.
    var types = Regex.Matches(call, @"typeof\(([\w.:]+)\)(?:,\s*[\w.:]+\.Parser,\s*(null|new\[\]\s*\{[^}]*\}),\s*(null|new\[\]\s*\{[^}]*\}))?")
        .Select(m => new ClrType(Regex.Replace(m.Groups[1].Value, @"^.*?([\w]+(?:\.Types\.\w+)*)$", "$1").Split(".Types."), m.Groups[2].Success,
            Strs(m.Groups[2].Value), Strs(m.Groups[3].Value))).ToList();
    refls.Add(new Refl(part, cls, Namespace(text), FileDescriptorProto.Parser.ParseFrom(Convert.FromBase64String(b64)), deps, types));
}
var namespaces = refls.Select(r => r.Ns).ToHashSet();

// declared types (in the proto namespaces) of the first commit
var decls = new Dictionary<string, List<Decl>>();
foreach (var (_, file, text) in sources)
{
    // Declarations are collected only from namespaces that contain a reflection class.
    if (!namespaces.Contains(Namespace(text))) continue;
    foreach (Match m in Regex.Matches(text, @"^[ \t]*(?:public|internal)[\w ]*?\b(class|enum)\s+(\w+)", RegexOptions.Multiline))
    {
        var body = Body(text, m.Index);
        // Gathers the member names Strip later removes: constants, static readonly fields, the
        // parameterless constructor, OnConstruction and Descriptor.
        var members = Regex.Matches(body, @"const int (\w+)|static readonly [^=;]*?\b(\w+)\s*=|public (" + m.Groups[2].Value + @")\(\)|void (OnConstruction)\(|public static [\w.:]+ (Descriptor)\b")
            .Select(x => x.Groups.Values.Skip(1).First(g => g.Success).Value).ToHashSet();
        // For enums the map goes from number to member name.
        var values = m.Groups[1].Value == "enum" ? Regex.Matches(body, @"\b(\w+)\s*=\s*(-?\d+)").ToDictionary(x => int.Parse(x.Groups[2].Value), x => x.Groups[1].Value) : new();
        if (!decls.TryGetValue(m.Groups[2].Value, out var l)) decls[m.Groups[2].Value] = l = new();
        // A declaration counts as complete when its body has CalculateSize( or FromGeneratedCode(,
        // and every enum counts as complete; partials of one name share one list.
        l.Add(new Decl(m.Groups[1].Value, body.Contains("CalculateSize(") || body.Contains("FromGeneratedCode(") || m.Groups[1].Value == "enum", members, values, file));
    }
}

// ---- 2. rename the descriptors to the C# names ----
var votes = new Dictionary<(string, string), int>();
// Strips the shared prefix and suffix and counts the differing middle pair, e.g. FooExchange and
// BarExchange vote for (Foo, Bar).
void Vote(string a, string b)
{
    if (a == b) return;
    int p = 0, s = 0;
    while (p < Math.Min(a.Length, b.Length) && a[p] == b[p]) p++;
    while (s < Math.Min(a.Length, b.Length) - p && a[^(s + 1)] == b[^(s + 1)]) s++;
    var k = (a[p..^s], b[p..^s]);
    votes[k] = votes.GetValueOrDefault(k) + 1;
}
var fileNames = new Dictionary<string, string>();
foreach (var r in refls)
{
    // The file keeps its descriptor name when Pascal of it already equals the class name minus
    // Reflection, otherwise it becomes that name plus .proto.
    var want = r.Class[..^"Reflection".Length];
    var had = Path.GetFileNameWithoutExtension(r.Fd.Name);
    fileNames[r.Fd.Name] = Pascal(had) == want ? r.Fd.Name : want + ".proto";
    Vote(had, want);
    var top = r.Types.Where(t => t.Path.Length == 1).ToList();
    // Pairs descriptor types with CLR types by position, so both lists must be in the same order.
    foreach (var (d, c) in r.Fd.MessageType.Zip(top.Where(t => t.IsMessage))) Vote(d.Name, c.Path[0]);
    foreach (var (d, c) in r.Fd.EnumType.Zip(top.Where(t => !t.IsMessage))) Vote(d.Name, c.Path[0]);
}
// The most-voted pair whose old part is longer than two characters becomes the word replacement
// used everywhere below.
var (oldWord, newWord) = votes.Where(v => v.Key.Item1.Length > 2).MaxBy(v => v.Value).Key;
// package: the one OfficeDriveExchange's __ServiceName (or any service name of the namespace) shows; else the word-mapped one
var serviceNames = sources.Select(s => Regex.Match(s.Text, "__ServiceName = \"([\\w.]+)\\.\\w+\"")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
var packages = new Dictionary<string, string>();
// A namespace ending in .Proto whose stem is a service package uses that stem; otherwise the old
// word is replaced, both as written and in lower case.
foreach (var r in refls)
    packages[r.Fd.Package] = r.Ns.EndsWith(".Proto") && serviceNames.Contains(r.Ns[..^".Proto".Length]) ? r.Ns[..^".Proto".Length]
        : r.Fd.Package.Replace(oldWord, newWord).Replace(oldWord.ToLowerInvariant(), newWord.ToLowerInvariant());
// Applies the renames of single-segment packages and then the word pair, each also in lower case.
string Word(string s)
{
    foreach (var (o, n) in packages.Where(p => !p.Key.Contains('.')).Append(new(oldWord, newWord))) s = s.Replace(o, n).Replace(o.ToLowerInvariant(), n.ToLowerInvariant());
    return s;
}
var typeNames = new Dictionary<string, string>();
foreach (var r in refls)
{
    var pkg = packages[r.Fd.Package];
    // Pairs descriptor enums and messages directly under parent with CLR types by index; types
    // with no CLR match fall back to Word. It records old full name to new full name and renames
    // in place.
    void Map(string oldScope, string newScope, IList<DescriptorProto> msgs, IList<EnumDescriptorProto> enums, List<ClrType> clr, string[] parent)
    {
        var mine = clr.Where(t => t.Path.Length == parent.Length + 1 && t.Path.Take(parent.Length).SequenceEqual(parent)).ToList();
        var cm = mine.Where(t => t.IsMessage).ToList(); var ce = mine.Where(t => !t.IsMessage).ToList();
        for (int i = 0; i < enums.Count; i++)
        {
            var n = i < ce.Count ? ce[i].Path[^1] : Word(enums[i].Name);
            typeNames[oldScope + "." + enums[i].Name] = newScope + "." + n;
            enums[i].Name = n;
        }
        for (int i = 0; i < msgs.Count; i++)
        {
            var m = msgs[i];
            var c = i < cm.Count ? cm[i] : null;
            var n = c?.Path[^1] ?? Word(m.Name);
            typeNames[oldScope + "." + m.Name] = newScope + "." + n;
            var o = oldScope + "." + m.Name;
            m.Name = n;
            for (int f = 0; f < m.Field.Count; f++)
            {
                // Field names come from the CLR property list by index and are replaced only when
                // Pascal of the proto name would give a different property.
                var prop = c != null && f < c.Props.Length ? c.Props[f] : Word(Pascal(m.Field[f].Name));
                if (Pascal(m.Field[f].Name) != prop) m.Field[f].Name = prop;
            }
            for (int o2 = 0; o2 < m.OneofDecl.Count; o2++)
            {
                // A proto3 optional field's synthetic oneof is named "_" plus the field name;
                // other oneofs take the CLR oneof name when it differs.
                var synthetic = m.Field.FirstOrDefault(x => x.Proto3Optional && x.HasOneofIndex && x.OneofIndex == o2);
                if (synthetic != null) m.OneofDecl[o2].Name = "_" + synthetic.Name;
                else if (c != null && o2 < c.Oneofs.Length && Pascal(m.OneofDecl[o2].Name) != c.Oneofs[o2]) m.OneofDecl[o2].Name = c.Oneofs[o2];
            }
            // Recurses into nested types, using the CLR path when there is a match and the new
            // name otherwise.
            Map(o, newScope + "." + n, m.NestedType, m.EnumType, clr, c?.Path ?? parent.Append(n).ToArray());
        }
    }
    Map("." + r.Fd.Package, "." + pkg, r.Fd.MessageType, r.Fd.EnumType, r.Types, Array.Empty<string>());
}
// A separate pass after all typeNames are known, so references across files resolve.
foreach (var r in refls)
{
    var fd = r.Fd;
    var pkg = packages[fd.Package];
    fd.Package = pkg;
    fd.Name = fileNames[fd.Name];
    for (int i = 0; i < fd.Dependency.Count; i++) fd.Dependency[i] = fileNames.GetValueOrDefault(fd.Dependency[i], fd.Dependency[i]);
    fd.Options.CsharpNamespace = r.Ns;
    foreach (var m in All(fd.MessageType))
        foreach (var f in m.Field.Where(f => f.HasTypeName)) f.TypeName = Type(f.TypeName);
    foreach (var s in fd.Service)
    {
        s.Name = Word(s.Name);
        foreach (var me in s.Method) { me.Name = Word(me.Name); me.InputType = Type(me.InputType); me.OutputType = Type(me.OutputType); }
    }
}
// An exact type mapping wins; otherwise the package prefix is rewritten, and anything else stays
// unchanged.
string Type(string t) => typeNames.TryGetValue(t, out var n) ? n : packages.Where(p => t.StartsWith("." + p.Key + ".")).Select(p => "." + p.Value + t[(p.Key.Length + 1)..]).FirstOrDefault() ?? t;

// ---- 3. hand-written files and additions ----
var arch = RuntimeInformation.OSArchitecture == Architecture.Arm64 ? "linux_arm64" : "linux_x64";
var tools = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nuget/packages/grpc.tools/2.85.0");
var protoc = Path.Combine(tools, "tools", arch, "protoc");
var plugin = Path.Combine(tools, "tools", arch, "grpc_csharp_plugin");
// include[0] holds the well-known protos and is the only include passed to the decode run.
var include = new List<string> { Path.Combine(tools, "build/native/include") };
var written = new Dictionary<string, string>(); // proto file name -> part
foreach (var part in parts)
{
    var dir = Path.Combine(root, part, "protos");
    if (!Directory.Exists(dir)) continue;
    include.Add(dir);
    foreach (var f in Directory.GetFiles(dir, "*.proto").Order(StringComparer.Ordinal)) written[Path.GetFileName(f)] = part;
}
var setPath = Path.Combine(tmp, "renamed.pb");
// Writes the current renamed descriptors; every protoc call reads them through --descriptor_set_in
// so they resolve as imports.
void WriteSet() { var set = new FileDescriptorSet(); set.File.Add(refls.Select(r => r.Fd)); File.WriteAllBytes(setPath, set.ToByteArray()); }
WriteSet();
var adds = parts.Select(p => Path.Combine(root, p, "protos", "add")).Where(Directory.Exists)
    .SelectMany(d => Directory.GetFiles(d, "*.proto")).Order(StringComparer.Ordinal).ToList();
if (adds.Count > 0)
{
    var addSet = Path.Combine(tmp, "add.pb");
    // Each add file must share its file name with exactly one renamed descriptor, or Single
    // throws.
    Protoc($"--descriptor_set_out={addSet}", adds.Select(a => "add/" + Path.GetFileName(a)));
    foreach (var a in FileDescriptorSet.Parser.ParseFrom(File.ReadAllBytes(addSet)).File)
    {
        var target = refls.Select(r => r.Fd).Single(f => f.Name == Path.GetFileName(a.Name));
        foreach (var dep in a.Dependency.Where(d => d != target.Name && !target.Dependency.Contains(d))) target.Dependency.Add(dep);
        foreach (var m in a.MessageType)
        {
            var t = target.MessageType.Single(x => x.Name == m.Name);
            foreach (var f in m.Field)
            {
                // The field's oneof is copied to the end of the target's list, and the field's
                // index is pointed at that new slot.
                if (f.HasOneofIndex) { f.OneofIndex = t.OneofDecl.Count; t.OneofDecl.Add(m.OneofDecl[f.OneofIndex]); }
                t.Field.Add(f);
            }
        }
        foreach (var s in a.Service) target.Service.Single(x => x.Name == s.Name).Method.Add(s.Method);
    }
    // Rewritten so that generation sees the merged fields and rpcs.
    WriteSet();
}
// Decodes the set to renamed.txt as text, feeding the .pb file on stdin.
Run(protoc, $"--descriptor_set_in={setPath} -I{include[0]} --decode=google.protobuf.FileDescriptorSet google/protobuf/descriptor.proto", setPath, Path.Combine(tmp, "renamed.txt"));

// ---- 4. generate ----
var outDir = Path.Combine(tmp, "out");
// Emptied so outputs from earlier runs cannot be picked up below.
if (Directory.Exists(outDir)) Directory.Delete(outDir, true);
Directory.CreateDirectory(outDir);
var inputs = refls.Select(r => r.Fd.Name).Concat(written.Keys).ToList();
Protoc($"--csharp_out={outDir} --grpc_out={outDir} --plugin=protoc-gen-grpc={plugin} --grpc_opt=no_server", inputs);
var handSet = Path.Combine(tmp, "hand.pb");
// Hand-written files are compiled to descriptors again so Rebase can re-embed them.
if (written.Count > 0) Protoc($"--descriptor_set_out={handSet}", written.Keys);
var hand = written.Count > 0 ? FileDescriptorSet.Parser.ParseFrom(File.ReadAllBytes(handSet)).File.ToDictionary(f => f.Name) : new();

// runtime names: hand-written files are embedded with the names the first-commit descriptors carry at run time
var backFile = fileNames.ToDictionary(kv => kv.Value, kv => kv.Key);
var backType = typeNames.ToDictionary(kv => kv.Value, kv => kv.Key);
var backPkg = packages.ToDictionary(kv => kv.Value, kv => kv.Key);
string Back(string t) => backType.TryGetValue(t, out var n) ? n : backPkg.Where(p => t.StartsWith("." + p.Key + ".")).Select(p => "." + p.Value + t[(p.Key.Length + 1)..]).FirstOrDefault() ?? t;

// first-commit enum member names for enum values the generated code names
var enumMembers = new Dictionary<string, string>();
var generated = new Dictionary<string, string>(); // output path -> text
foreach (var file in inputs)
{
    // A hand-written file's part takes precedence over a reflection class's part.
    var part = written.GetValueOrDefault(file) ?? refls.Single(r => r.Fd.Name == file).Part;
    // protoc names outputs after Pascal of the proto base name, with Grpc added for the service
    // file.
    var baseName = Pascal(Path.GetFileNameWithoutExtension(file));
    foreach (var suffix in new[] { "", "Grpc" })
    {
        var path = Path.Combine(outDir, baseName + suffix + ".cs");
        if (!File.Exists(path)) continue;
        var text = File.ReadAllText(path);
        if (suffix == "" && hand.TryGetValue(file, out var hf)) text = Rebase(text, hf);
        var kept = Filter(text);
        if (kept != null) generated[Path.Combine(root, part, "src", "Generated", baseName + suffix + ".cs")] = kept;
    }
}
foreach (var k in generated.Keys.ToList())
{
    var t = generated[k];
    // Runs only after every file has passed Filter, so an enum rename found in one file applies to
    // all of them.
    foreach (var (from, to) in enumMembers) t = Regex.Replace(t, Regex.Escape(from) + @"\b", to);
    t = Lean(t);
    // Throws if any old package name is left as a whole word, or the old word is left anywhere,
    // ignoring case.
    if (backPkg.Values.Append(oldWord).Any(w => Regex.IsMatch(t, @"\b" + Regex.Escape(w) + @"\b", RegexOptions.IgnoreCase) || t.Contains(w, StringComparison.OrdinalIgnoreCase) && w == oldWord))
        throw new Exception("a descriptor-only name is left in " + k);
    generated[k] = t;
}
foreach (var part in parts)
{
    var dir = Path.Combine(root, part, "src", "Generated");
    // Deletes generated files this run did not produce.
    if (Directory.Exists(dir)) foreach (var f in Directory.GetFiles(dir, "*.cs")) if (!generated.ContainsKey(f)) File.Delete(f);
}
foreach (var (path, text) in generated.OrderBy(g => g.Key, StringComparer.Ordinal))
{
    Directory.CreateDirectory(Path.GetDirectoryName(path)!);
    // Rewrites only files whose text changed, so unchanged files keep their timestamps.
    if (!File.Exists(path) || File.ReadAllText(path) != text) File.WriteAllText(path, text);
}
Console.WriteLine($"{generated.Count} files, {generated.Values.Sum(t => Encoding.UTF8.GetByteCount(t))} bytes");

// keeps the types the first commit lacks or holds only as a shell; drops the members a shell already declares
string? Filter(string text)
{
    // Top-level chunks start at a two-space line beginning with an attribute, doc comment or
    // public, and end at a line that is exactly "  }".
    var lines = text.Split('\n').ToList();
    var result = new List<string>();
    int kept = 0;
    for (int i = 0; i < lines.Count; i++)
    {
        if (!Regex.IsMatch(lines[i], @"^  (\[|///|public )")) { result.Add(lines[i]); continue; }
        int start = i;
        while (!Regex.IsMatch(lines[i], @"^  public ")) i++;
        var head = Regex.Match(lines[i], @"^  public [\w ]*?(class|enum) (\w+)");
        while (lines[i] != "  }") i++;
        var chunk = lines.GetRange(start, i - start + 1);
        var name = head.Groups[2].Value;
        var fc = decls.GetValueOrDefault(name);
        // Enums that are already declared are never emitted; only their differently named members
        // are recorded for renaming.
        if (head.Groups[1].Value == "enum" && fc != null)
        {
            var gen = chunk.Select(l => Regex.Match(l, @"\] (\w+) = (-?\d+),")).Where(m => m.Success);
            var fcEnum = fc.First(d => d.Kind == "enum");
            foreach (var m in gen)
                if (fcEnum.Values.TryGetValue(int.Parse(m.Groups[2].Value), out var n) && n != m.Groups[1].Value)
                    enumMembers[$"{Namespace(text)}.{name}.{m.Groups[1].Value}"] = $"{Namespace(text)}.{name}.{n}";
            continue;
        }
        // Complete declarations drop the chunk; shell declarations keep it with their members
        // stripped.
        if (fc != null && fc.Any(d => d.Complete)) continue;
        if (fc != null) chunk = Strip(chunk, fc.SelectMany(d => d.Members).ToHashSet(), name);
        result.AddRange(chunk);
        kept++;
    }
    // Null tells the caller to write no file for this output.
    return kept == 0 ? null : string.Join('\n', result);
}

// removes from a generated class the members a first-commit partial of it already declares
static List<string> Strip(List<string> chunk, HashSet<string> have, string cls)
{
    var res = new List<string>();
    var pending = new List<string>();
    for (int i = 0; i < chunk.Count; i++)
    {
        var l = chunk[i];
        // Attribute and doc lines are held until it is known whether the member they belong to is
        // dropped.
        if (Regex.IsMatch(l, @"^    (\[|///)")) { pending.Add(l); continue; }
        var m = Regex.Match(l, @"^    (?:public |private |internal |static |readonly |const |partial )+[^=(;{]*?\b(\w+)\s*(\(|=|;|$)");
        // For the class's own name, only the parameterless constructor is dropped, and only when
        // the shell declares it.
        if (m.Success && Regex.IsMatch(l, @"^    \S") && (m.Groups[1].Value == cls ? have.Contains(cls) && l.Contains(cls + "()") : have.Contains(m.Groups[1].Value)))
        {
            // skip this member: to its ';' for a field, to the closing brace for a body
            int depth = 0; bool body = false;
            for (; i < chunk.Count; i++)
            {
                // The brace count finds the member's end; a member with no brace ends at its first
                // line ending in ';'.
                depth += chunk[i].Count(c => c == '{') - chunk[i].Count(c => c == '}');
                if (chunk[i].Contains('{')) body = true;
                if ((body && depth == 0) || (!body && chunk[i].TrimEnd().EndsWith(';') && depth == 0)) break;
            }
            pending.Clear();
            continue;
        }
        res.AddRange(pending); pending.Clear();
        res.Add(l);
    }
    res.AddRange(pending);
    return res;
}

// sets the embedded descriptor of a hand-written file to the names the first-commit descriptors carry at run time
string Rebase(string text, FileDescriptorProto fd)
{
    // Works on a clone so the parsed hand set stays unchanged.
    var f = fd.Clone();
    f.Package = backPkg.GetValueOrDefault(f.Package, f.Package);
    for (int i = 0; i < f.Dependency.Count; i++) f.Dependency[i] = backFile.GetValueOrDefault(f.Dependency[i], f.Dependency[i]);
    foreach (var m in All(f.MessageType)) foreach (var x in m.Field.Where(x => x.HasTypeName)) x.TypeName = Back(x.TypeName);
    foreach (var s in f.Service) foreach (var me in s.Method) { me.InputType = Back(me.InputType); me.OutputType = Back(me.OutputType); }
    f.SourceCodeInfo = null;
    var b64 = Convert.ToBase64String(f.ToByteArray());
    // Splits the base64 into 60-character literals, e.g. 130 characters gives pieces of 60, 60 and
    // 10.
    var pieces = Enumerable.Range(0, (b64.Length + 59) / 60).Select(i => "            \"" + b64.Substring(i * 60, Math.Min(60, b64.Length - i * 60)) + "\"");
    return Regex.Replace(text, @"(string\.Concat\(\n)(.*?)(\)\);)", m => m.Groups[1].Value + string.Join(",\n", pieces) + m.Groups[3].Value, RegexOptions.Singleline);
}

// drops the attribute lines and the never-compiled compatibility branches
static string Lean(string t)
{
    t = Regex.Replace(t, @"^ *///.*\n", "", RegexOptions.Multiline);
    t = Regex.Replace(t, @"^  #region \w+\n\n  #endregion\n\n?", "", RegexOptions.Multiline);
    t = Regex.Replace(t, @"^ *\[global::System\.(Diagnostics\.DebuggerNonUserCodeAttribute|CodeDom\.Compiler\.GeneratedCode\(""[\w_]+"", null\))\]\n", "", RegexOptions.Multiline);
    var res = new StringBuilder();
    // Nested #if depth is tracked so an inner #else or #endif does not end the outer branch.
    int state = 0, depth = 0; // 1: in the compiled branch, 2: in the never-compiled branch
    foreach (var line in t.Split('\n'))
    {
        var d = line.Trim();
        if (state == 0 && d == "#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE") { state = 1; depth = 0; continue; }
        if (state != 0 && d.StartsWith("#if")) depth++;
        else if (state != 0 && depth > 0 && d.StartsWith("#endif")) depth--;
        else if (state == 1 && depth == 0 && d == "#else") { state = 2; continue; }
        else if (state != 0 && depth == 0 && d == "#endif") { state = 0; continue; }
        if (state != 2) res.Append(line).Append('\n');
    }
    // Drops the '\n' appended after the last line.
    t = res.ToString(0, res.Length - 1);
    return t;
}

void Protoc(string args, IEnumerable<string> files)
    => Run(protoc, $"--descriptor_set_in={setPath} {string.Join(" ", include.Select(i => "-I" + i))} {args} {string.Join(" ", files)}", null, null);

static void Run(string exe, string args, string? stdin, string? stdout)
{
    var psi = new ProcessStartInfo(exe, args) { RedirectStandardError = true, RedirectStandardOutput = stdout != null, RedirectStandardInput = stdin != null };
    using var p = Process.Start(psi)!;
    // Closing stdin after the bytes are written lets protoc see the end of input.
    if (stdin != null) { p.StandardInput.BaseStream.Write(File.ReadAllBytes(stdin)); p.StandardInput.Close(); }
    // stdout is read asynchronously while stderr is read in full, so neither pipe can fill and
    // stall the process.
    var o = stdout != null ? p.StandardOutput.ReadToEndAsync() : null;
    var e = p.StandardError.ReadToEnd();
    p.WaitForExit();
    if (o != null) File.WriteAllText(stdout!, o.Result);
    if (p.ExitCode != 0) throw new Exception($"{Path.GetFileName(exe)} failed: {e}");
}

// Lists every message, each one followed by its nested messages, depth first.
static IEnumerable<DescriptorProto> All(IEnumerable<DescriptorProto> ms) => ms.SelectMany(m => All(m.NestedType).Prepend(m));
static string Last(string s) => s.Split('.').Last().Trim();
static string[] Strs(string s) => Regex.Matches(s, "\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
static string Namespace(string text) => Regex.Match(text, @"^namespace\s+([\w.]+)", RegexOptions.Multiline).Groups[1].Value;

// protoc's csharp property name for a field or file name: underscores removed, next letter (and one after a digit) upper-cased
static string Pascal(string s)
{
    var sb = new StringBuilder();
    bool cap = true;
    foreach (var c in s)
    {
        if (char.IsLower(c)) { sb.Append(cap ? char.ToUpperInvariant(c) : c); cap = false; }
        else if (char.IsUpper(c)) { sb.Append(c); cap = false; }
        else if (char.IsDigit(c)) { sb.Append(c); cap = true; }
        else cap = true;
    }
    return sb.ToString();
}

// the text of a type from its declaration to its closing brace (comments and strings skipped)
static string Body(string text, int from)
{
    int i = text.IndexOf('{', from), depth = 0, start = i;
    for (; i < text.Length; i++)
    {
        char c = text[i];
        if (c == '/' && i + 1 < text.Length && text[i + 1] == '/') { i = text.IndexOf('\n', i); if (i < 0) break; continue; }
        if (c == '/' && i + 1 < text.Length && text[i + 1] == '*') { i = text.IndexOf("*/", i + 2, StringComparison.Ordinal) + 1; continue; }
        if (c == '"') { bool verbatim = i > 0 && text[i - 1] == '@'; i++; while (i < text.Length && text[i] != '"') { if (!verbatim && text[i] == '\\') i++; i++; } continue; }
        if (c == '\'') { i++; while (i < text.Length && text[i] != '\'') { if (text[i] == '\\') i++; i++; } continue; }
        if (c == '{') depth++;
        if (c == '}' && --depth == 0) return text[start..(i + 1)];
    }
    return text[start..];
}

/// <summary>
/// Path is the nesting chain, and Props and Oneofs are the generated property and oneof names in
/// field order.
/// </summary>
record ClrType(string[] Path, bool IsMessage, string[] Props, string[] Oneofs);
record Refl(string Part, string Class, string Ns, FileDescriptorProto Fd, List<string> Deps, List<ClrType> Types);
record Decl(string Kind, bool Complete, HashSet<string> Members, Dictionary<int, string> Values, string File);
