/*
 * Checks what a caller of a proxy receives in two cases: when the proxy has no usable address, and
 * when the AppServer process answers a call with a fault. In both cases the proxy throws a plain
 * Exception. A configuration failure sits two InnerException levels down, while a service fault is
 * the direct InnerException.
 */
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Milefen.Services.Proxies;
using System.ServiceModel;

namespace Galsavel.Milefen.Tests;

/// <summary>
/// What reaches a caller when a proxy cannot be set up, or when the service answers with a fault.
/// </summary>
[Collection("AppServer")]
public class ErrorPathTests(AppServerFixture server)
{
    [Fact]
    public async Task A_proxy_with_no_address_it_can_use_throws_the_configuration_exception()
    {
        // This proxy is built for .NET Core, but EndPointService is never set, so the first call
        // has no address to use.
        var noEndPointService = await Assert.ThrowsAsync<Exception>(() => new CountryProxy(isNetCore: true).Get(Guid.NewGuid()));
        // The default constructor is used here and no address is set. The cause found two levels
        // down is a NullReferenceException rather than the ArgumentNullException seen above.
        var noAppServerSetting = await Assert.ThrowsAsync<Exception>(() => new CountryProxy().Get(Guid.NewGuid()));

        Assert.Equal("The configuration of en point has problem", noEndPointService.Message);
        Assert.IsType<ArgumentNullException>(noEndPointService.InnerException.InnerException);
        Assert.Equal("The configuration of en point has problem", noAppServerSetting.Message);
        Assert.IsType<NullReferenceException>(noAppServerSetting.InnerException.InnerException);
    }

    [Fact]
    public async Task Faults_of_the_service_reach_the_caller_inside_the_proxy_exception()
    {
        var unknownUpdate = await Assert.ThrowsAsync<Exception>(() => server.Proxy<CountryProxy>().Update(new Country<Guid> { Id = Guid.NewGuid(), Name = "Atlantida" }));
        // No upload file was written for this fresh token, so the server has nothing to insert.
        var missingUpload = await Assert.ThrowsAsync<Exception>(() => server.Proxy<ProductProxy>().InsertXLS(Guid.NewGuid(), true));
        var suppliers = server.Proxy<SupplierProxy>();
        // The formula is an incomplete DataTable expression. SaveFormula replaces the one static
        // formula that SupplierService keeps for every supplier, so this stays in place until the
        // next SaveFormula call.
        await suppliers.SaveFormula("[Approved] +");
        var badFormula = await Assert.ThrowsAsync<Exception>(() => suppliers.Evaluation(new Supplier<Guid> { Name = "Aceros del Norte" }));

        // IsAssignableFrom also accepts subclasses such as FaultException<T> as the inner
        // exception.
        Assert.All([unknownUpdate, missingUpload, badFormula], exception => Assert.IsAssignableFrom<FaultException>(exception.InnerException));
    }
}
