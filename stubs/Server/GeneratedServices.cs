// Stand-in for the server side of every gRPC service the client calls (main API, office API, VelleRex edge):
// each method is taken from the client's own generated code (the static __Method_* fields of the
// generated client classes, with their marshallers) and registered generically for unary, server-,
// client- and duplex streaming; Backend answers each call.
using System.Reflection;
using Google.Protobuf;
using Grpc.AspNetCore.Server.Model;
using Grpc.Core;

namespace StandInServer;

public sealed class GeneratedServices
{
    /// <summary>The assemblies that hold the generated client classes: 011, 006, 012 and 002.</summary>
    private static readonly Assembly[] Assemblies =
    [
        typeof(ValnoNor.Proto.CtResponseMeta).Assembly,
        typeof(ValnoNor.Proto.LoginExchange).Assembly,
        typeof(ValnoNor.Proto.OfficeDriveExchange).Assembly,
        typeof(VelleRex.Proto.Edge.V1.VelleRexEdgeSession).Assembly,
    ];

    /// <summary>Every Method&lt;,&gt; of the generated clients, one per full name.</summary>
    public static IReadOnlyList<IMethod> Methods { get; } = Assemblies.Distinct()
        .SelectMany(a => a.GetTypes())
        .Where(t => t.GetField("__ServiceName", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public) is not null)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        .Where(f => f.Name.StartsWith("__Method_", StringComparison.Ordinal))
        .Select(f => (IMethod)f.GetValue(null)!)
        .DistinctBy(m => m.FullName)
        .ToList();

    internal sealed class MethodProvider(Backend backend) : IServiceMethodProvider<GeneratedServices>
    {
        public void OnServiceMethodDiscovery(ServiceMethodProviderContext<GeneratedServices> context)
        {
            var add = typeof(MethodProvider).GetMethod(nameof(Add), BindingFlags.NonPublic | BindingFlags.Instance)!;
            foreach (var method in Methods)
                add.MakeGenericMethod(method.GetType().GetGenericArguments()).Invoke(this, [context, method]);
        }

        private void Add<TRequest, TResponse>(ServiceMethodProviderContext<GeneratedServices> context, Method<TRequest, TResponse> method)
            where TRequest : class, IMessage<TRequest>
            where TResponse : class, IMessage<TResponse>, new()
        {
            var responseDescriptor = new TResponse().Descriptor;
            switch (method.Type)
            {
                case MethodType.Unary:
                    context.AddUnaryMethod(method, [], (_, request, call) =>
                        Task.FromResult((TResponse)backend.Answer(method, request, responseDescriptor, call)));
                    break;
                case MethodType.ServerStreaming:
                    context.AddServerStreamingMethod(method, [], async (_, request, responses, call) =>
                    {
                        foreach (var response in backend.AnswerStream(method, request, responseDescriptor, call))
                            await responses.WriteAsync((TResponse)response);
                    });
                    break;
                case MethodType.ClientStreaming:
                    context.AddClientStreamingMethod(method, [], async (_, requests, call) =>
                    {
                        // The requests are merged into one (a later value of a field wins).
                        var merged = (TRequest)Activator.CreateInstance(typeof(TRequest))!;
                        await foreach (var request in requests.ReadAllAsync())
                            merged.MergeFrom(request);
                        return (TResponse)backend.Answer(method, merged, responseDescriptor, call);
                    });
                    break;
                case MethodType.DuplexStreaming:
                    context.AddDuplexStreamingMethod(method, [], async (_, requests, responses, call) =>
                    {
                        await foreach (var request in requests.ReadAllAsync())
                            await responses.WriteAsync((TResponse)backend.Answer(method, request, responseDescriptor, call));
                    });
                    break;
            }
        }
    }
}
