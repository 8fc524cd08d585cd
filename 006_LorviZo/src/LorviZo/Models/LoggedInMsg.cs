/*
 * Pipe message signalling a login; it carries no data.
 */
using LorviZo.Net.MessagePipe;

namespace LorviZo.Models;

public record LoggedInMsg : ICtMessage;
