// Stand-in for the SailPlay API v2 server: starts SailPlayStubServer on the URL and departments given.
using System;
using System.Linq;
using System.Threading;

using SailPlayStub;

if (args.Length < 2)
{
    Console.Error.WriteLine("Usage: SailPlayStub URL ID:KEY:PIN:NAME [ID:KEY:PIN:NAME ...]");
    return 1;
}

using var server = new SailPlayStubServer(args[0], args.Skip(1));
server.Start();
Console.WriteLine($"SailPlay stand-in listening on {args[0]}; Ctrl+C stops it.");
Thread.Sleep(Timeout.Infinite);
return 0;
