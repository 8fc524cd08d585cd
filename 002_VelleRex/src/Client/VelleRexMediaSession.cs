using Grpc.Core;
using Microsoft.AspNetCore.SignalR.Client;
using VelleRex.Proto.Edge.V1;
using System.Text.Json;

namespace VelleRex.Client;
