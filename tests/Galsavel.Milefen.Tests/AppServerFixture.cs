using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Galsavel.Milefen.Tests;

/// <summary>
/// Runs the stand-in application server (stubs/AppServer) as its own process on a free port of
/// 127.0.0.1, with an uploads folder of its own, and stops it at the end.
/// </summary>
public sealed class AppServerFixture : IDisposable
{
    readonly Process server;

    public string Url { get; }

    public string Uploads { get; } = Directory.CreateTempSubdirectory("uploads").FullName;

    public AppServerFixture()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = $"http://127.0.0.1:{port}";
        var program = typeof(AppServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(data => data.Key == "AppServer").Value;
        server = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { program, "--urls", Url, "--Uploads", Uploads }, RedirectStandardOutput = true });
        server.OutputDataReceived += (sender, line) => { };
        server.BeginOutputReadLine();
        for (var tries = 0; !Answers(port); tries++)
        {
            if (server.HasExited || tries == 300)
                throw new InvalidOperationException("The stand-in application server did not start.");
            Thread.Sleep(200);
        }
    }

    /// <summary>
    /// A proxy made as a caller makes it: isNetCore true, its default size, EndPointService the service's address.
    /// </summary>
    public T Proxy<T>() => (T)Proxy(typeof(T));

    public object Proxy(Type proxyType)
    {
        var constructor = proxyType.GetConstructors().Single();
        var proxy = constructor.Invoke([true, constructor.GetParameters()[1].DefaultValue]);
        proxyType.GetProperty("EndPointService").SetValue(proxy, $"{Url}/Services/{proxyType.Name.Replace("Proxy", "")}");
        return proxy;
    }

    public void Dispose()
    {
        server.Kill(true);
        server.WaitForExit();
        Directory.Delete(Uploads, true);
    }

    static bool Answers(int port)
    {
        try
        {
            using var client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }
}

[CollectionDefinition("AppServer")]
public class AppServerCollection : ICollectionFixture<AppServerFixture>
{
}
