/*
 * Runs one theory case for each public type in the proxy assembly that has an Add method. Each
 * case drives the type's operations by name through the reflection helpers in Records, so a new
 * storing proxy is tested without writing a new test. The record type comes from Get's Task<T>.
 * Optional list, load and upload operations run only when the proxy has a method with that name
 * and parameter count.
 */
using System.Net.NetworkInformation;
using System.Xml.Linq;
using Galsavel.Milefen.Core.Infrastructure;
using Galsavel.Milefen.Services.Proxies;
using static Galsavel.Milefen.Tests.Records;

namespace Galsavel.Milefen.Tests;

/// <summary>
/// One test a proxy that stores records: every call that the proxy has, against the stand-in.
/// </summary>
[Collection("AppServer")]
public class StoringProxyTests(AppServerFixture server)
{
    static readonly Type[] Proxies = typeof(CountryProxy).Assembly.GetTypes().Where(type => type.IsPublic && type.GetMethod("Add") != null).ToArray();

    /// <summary>
    /// Sorting the names gives the theory cases a stable order.
    /// </summary>
    public static TheoryData<string> ProxiesThatStore() => new(Proxies.Select(type => type.Name).Order());

    [Theory]
    [MemberData(nameof(ProxiesThatStore))]
    public async Task The_proxy_stores_reads_lists_updates_and_deletes_its_records(string proxyName)
    {
        var proxy = server.Proxy(Proxies.Single(type => type.Name == proxyName));
        var type = proxy.GetType().GetMethod("Get").ReturnType.GetGenericArguments()[0];
        // New fills reference properties in order with the ids given. The first record gets only
        // parent, while the second gets parent and then other.
        Guid parent = Guid.NewGuid(), other = Guid.NewGuid();

        var first = await Call(proxy, "Add", New(type, "first record", parent));
        var second = await Call(proxy, "Add", New(type, "second record", parent, other));
        Assert.NotEqual(Guid.Empty, Id(first));
        Assert.Equal("first record", Name(await Call(proxy, "Get", Id(first))));
        // A superset check is used, because the server may hold records from other cases.
        Assert.Superset(new HashSet<Guid> { Id(first), Id(second) }, Ids(await Call(proxy, "GetList", 1, 1000)).ToHashSet());

        foreach (var list in new[] { "GetListParent", "GetListParentOption2", "GetListPaginadoById" }.Where(list => Has(proxy, list, 3)))
            Assert.Equal([Id(first), Id(second)], Ids(await Call(proxy, list, 1, 10, parent)));
        foreach (var list in new[] { "GetListParent", "GetListParent3" }.Where(list => Has(proxy, list, 5)))
            Assert.Equal([Id(second)], Ids(await Call(proxy, list, 1, 10, parent, other, "second")));
        if (Has(proxy, "GetListPaging", 2))
            Assert.Superset(new HashSet<Guid> { Id(first), Id(second) }, Ids(await Call(proxy, "GetListPaging", 1, 1000)).ToHashSet());
        if (Has(proxy, "GetListPaging", 3))
            Assert.Equal([Id(second)], Ids(await Call(proxy, "GetListPaging", 1, 10, new QueryDefinition { Filter = "second" })).Intersect([Id(first), Id(second)]));

        type.GetProperty("Name").SetValue(first, "renamed record");
        await Call(proxy, "Update", first);
        Assert.Equal("renamed record", Name(await Call(proxy, "Get", Id(first))));
        await Call(proxy, "Delete", second);
        // After Delete, Get returns null instead of throwing.
        Assert.Null(await Call(proxy, "Get", Id(second)));
        // A call that the service faults releases its factory: no connection to the service stays open.
        await Assert.ThrowsAnyAsync<Exception>(() => Call(proxy, "Update", second));
        // GetActiveTcpConnections lists the whole machine's connections, and any that reach the
        // server's port are counted here.
        Assert.DoesNotContain(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(), connection => connection.RemoteEndPoint.Port == new Uri(server.Url).Port && connection.State == TcpState.Established);

        var loaded = New(type, "loaded record", parent);
        // An explicit Id lets the record be read back with Get after loading.
        type.GetProperty("Id").SetValue(loaded, Guid.NewGuid());
        if (Has(proxy, "CargueArchivo", 1))
        {
            await Call(proxy, "CargueArchivo", new List<XElement> { Xml(loaded) });
            Assert.Equal("loaded record", Name(await Call(proxy, "Get", Id(loaded))));
        }
        if (Has(proxy, "CargueArchivo", 4))
            Assert.Equal([Id(loaded)], Ids(await Call(proxy, "CargueArchivo", 1, 10, new List<XElement> { Xml(loaded) }, other)));
        if (Has(proxy, "InsertXLS", 2))
        {
            var token = Guid.NewGuid();
            var uploaded = New(type, "uploaded record");
            type.GetProperty("Id").SetValue(uploaded, Guid.NewGuid());
            // The upload file is named by the token and holds a record with a new Id and no
            // references. Passing false is therefore enough for it to be inserted.
            WriteUpload(server.Uploads, token.ToString(), uploaded);
            await Call(proxy, "InsertXLS", token, false);
            Assert.Equal("uploaded record", Name(await Call(proxy, "Get", Id(uploaded))));
        }
    }
}
