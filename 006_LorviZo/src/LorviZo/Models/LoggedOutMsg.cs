/*
 * Pipe message for logout; SessionService clears the bearer and stored token when it arrives.
 */
using LorviZo.Net.MessagePipe;

namespace LorviZo.Models;

public record LoggedOutMsg() : ICtMessage;
