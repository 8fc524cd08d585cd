/*
 * Builds every file descriptor of the generated protobuf types in two namespaces, taken from the
 * assemblies of four reflection classes. It also resolves each concrete message's descriptor and
 * the accessors of its fields. Errors are collected, not thrown, so one run reports every failing
 * type.
 */
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace ValnoNor.Tests.Proto;

public sealed class ProtoDescriptorTests
{
    /* Builds every file descriptor of the proto namespaces in 011, 006, 012 and 002 (import names, packages) and checks
       that each message's Descriptor points back at its own class and finds its properties (indices, names). */
    [Fact]
    public void EveryDescriptorBuildsAndEveryMessageResolvesItsOwnDescriptor()
    {
        // Distinct drops repeated assemblies, so each type is checked only once.
        var types = new[] { typeof(ValnoNor.Proto.ModelsReflection), typeof(ValnoNor.Proto.AuthExchangeReflection),
                typeof(ValnoNor.Proto.OfficeDriveModelsReflection), typeof(VelleRex.Proto.Edge.V1.PermissionsReflection) }
            .Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes())
            .Where(t => t.Namespace is "ValnoNor.Proto" or "VelleRex.Proto.Edge.V1").ToList();
        var failures = new List<string>();
        void Check(Type t, Action<object?> check)
        {
            try { check(t.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static)!.GetValue(null)); }
            catch (Exception e)
            {
                while (e.InnerException != null) e = e.InnerException;
                failures.Add($"{t.FullName}: {e.Message}");
            }
        }

        var files = types.Where(t => t.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static)?.PropertyType == typeof(FileDescriptor)).ToList();
        foreach (var t in files) Check(t, d => ((FileDescriptor)d!).MessageTypes.Should().NotBeNull());
        foreach (var t in types.Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract))
            Check(t, d =>
            {
                var m = (MessageDescriptor)d!;
                if (m.ClrType != t) throw new Exception("descriptor is " + m.FullName);
                // Reading each Accessor makes every field resolve its property.
                foreach (var f in m.Fields.InDeclarationOrder()) _ = f.Accessor;
            });

        // More than 22 file descriptors must be found.
        files.Should().HaveCountGreaterThan(22);
        failures.Should().BeEmpty();
    }
}
