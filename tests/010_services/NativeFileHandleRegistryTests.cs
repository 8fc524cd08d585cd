/*
 * Checks the native file handle registry. A registered entry opens by its handle; releasing it
 * runs the entry's release callback and makes the handle unknown. An entry whose opener throws
 * reports open-failed rather than unknown-handle.
 */
using System.Text;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.Tests.ClientLibServices;

public sealed class NativeFileHandleRegistryTests
{
    [Fact]
    public async Task Picked_file_opens_by_handle_until_released()
    {
        var registry = new ClientsV2NativeFileHandleRegistry();
        var released = 0;
        // Register returns one handle per entry in order, and here there is only one.
        var handle = registry.Register(
        [
            new ClientsV2NativeFileEntry("a.txt", "text/plain", 3,
                _ => Task.FromResult<Stream>(new MemoryStream(Encoding.UTF8.GetBytes("abc"))), () => released++),
        ])[0];

        var opened = await registry.TryOpenAsync(handle.HandleId, CancellationToken.None);
        opened.IsSuccess.Should().BeTrue();
        using (var reader = new StreamReader(opened.Value))
            (await reader.ReadToEndAsync()).Should().Be("abc");

        // ReleaseAll counts only ids it knows: "other" is ignored, so the count is 1 and the
        // callback runs once.
        registry.ReleaseAll([handle.HandleId, "other"]).Should().Be(1);
        released.Should().Be(1);
        var again = await registry.TryOpenAsync(handle.HandleId, CancellationToken.None);
        again.IsError.Should().BeTrue();
        // A released handle maps to the unknown-handle code.
        ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(again).Should().Be(ClientsV2BridgeErrorCodes.FileHandleUnknown);
    }

    [Fact]
    public async Task A_file_that_cannot_be_opened_answers_open_failed()
    {
        var registry = new ClientsV2NativeFileHandleRegistry();
        // The size may be null, and the opener throws instead of returning a stream.
        var handle = registry.Register(
        [
            new ClientsV2NativeFileEntry("gone.pdf", "application/pdf", null,
                _ => throw new FileNotFoundException()),
        ])[0];

        var opened = await registry.TryOpenAsync(handle.HandleId, CancellationToken.None);

        opened.IsError.Should().BeTrue();
        // A known handle whose opener throws maps to the open-failed code.
        ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened).Should().Be(ClientsV2BridgeErrorCodes.NativeFileOpenFailed);
    }
}
