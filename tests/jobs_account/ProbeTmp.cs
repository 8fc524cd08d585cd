using System.Text.Json;
using ValnoNor.Tests.Support;
namespace ValnoNor.Tests.JobsAccount;
public sealed class ProbeTmp(BackendFixture backend) : IClassFixture<BackendFixture>
{
    [Fact]
    public async Task Probe()
    {
        AppDomain.CurrentDomain.FirstChanceException += (_, e) => File.AppendAllText("/tmp/jobsA2/fce.txt", e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + Environment.StackTrace + "\n----\n");
        await backend.SignInAsync();
        var sb = new System.Text.StringBuilder();
        foreach (var (cmd, payload) in new (string, object?)[] {
            ("auth.melvotec.begin", new { }),
            ("settings.stripe.status", null),
            ("einvoicing.compliance.load", null),
            ("metered.context.load", null),
            ("metered.plans.list", null),
            ("metered.plans.create", new { name = "P" }),
            ("support.ticket.submit", new { subject = "S", description = "D" }),
        })
        {
            var r = await backend.SendAsync(cmd, payload);
            sb.AppendLine($"{cmd}: ok={r.Ok} err={r.Error} code={r.ErrorCode} payload={r.Payload}");
        }
        File.WriteAllText("/tmp/jobsA2/probe.txt", sb.ToString());
    }
}
