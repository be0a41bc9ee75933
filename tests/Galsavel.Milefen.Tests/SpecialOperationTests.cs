/*
 * Tests the operations that belong to a single contract, each through its proxy against the shared
 * AppServer process: supplier lookup, approval and formula scoring; the product XML round trip and
 * uploads; bidding product checks and cancellation; dashboard counts; and configuration table
 * lists. Every test in the collection shares one server store. For that reason these tests use
 * fresh Guids and check with Contains or Single on their own ids, and avoid exact totals.
 */
using System.Xml.Linq;
using Galsavel.Milefen.Core.Data;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Domain.Product;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Milefen.Services.Proxies;
using Galsavel.Milefen.Services.Proxy;

namespace Galsavel.Milefen.Tests;

/// <summary>
/// The operations that only one contract has, through their proxies against the stand-in.
/// </summary>
[Collection("AppServer")]
public class SpecialOperationTests(AppServerFixture server)
{
    [Fact]
    public async Task Suppliers_are_found_by_TIN_approved_listed_by_approval_and_evaluated_by_the_saved_formula()
    {
        var suppliers = server.Proxy<SupplierProxy>();
        // Each TIN is a new Guid string, so GetByTIN's first-match lookup finds this supplier even
        // when other tests have stored suppliers.
        var approved = await suppliers.Add(new Supplier<Guid> { Name = "Aceros del Norte", TIN = Guid.NewGuid().ToString() });
        var pending = await suppliers.Add(new Supplier<Guid> { Name = "Papeles del Sur", TIN = Guid.NewGuid().ToString() });

        Assert.Equal(approved.Id, (await suppliers.GetByTIN(approved.TIN)).Id);
        // The server looks up the stored supplier by the element's Id and sets Approved on that
        // copy. The local approved object keeps its old value.
        await suppliers.SupplierApprove(approved);
        Assert.True((await suppliers.Get(approved.Id)).Approved);
        // Only presence or absence is checked, because other tests' suppliers can appear on the
        // same pages.
        var approvedIds = Records.Ids(await suppliers.GetListSupplier(1, 1000, true));
        Assert.Contains(approved.Id, approvedIds);
        Assert.DoesNotContain(pending.Id, approvedIds);
        Assert.Contains(pending.Id, Records.Ids(await suppliers.GetListSupplier(1, 1000, false)));

        // The server builds a one-row DataTable with a column for each Supplier property and adds
        // this expression as a decimal column named Evaluation. An approved supplier therefore
        // scores 15 and any other scores 0.
        await suppliers.SaveFormula("IIF([Approved], 15, 0)");
        Assert.Equal("IIF([Approved], 15, 0)", (await suppliers.GetFormula()).Text);
        Assert.Equal(15m, await suppliers.Evaluation(await suppliers.Get(approved.Id)));
        Assert.Equal(0m, await suppliers.Evaluation(pending));
    }

    [Fact]
    public async Task Products_listed_as_XML_load_back_and_an_upload_replaces_stored_products_only_with_OverWrite()
    {
        var products = server.Proxy<ProductProxy>();
        var product = await products.Add(new Product<Guid> { Name = "Tornillo", SubfamilyId = Guid.NewGuid() });
        // GetListXML serializes each product on the page. This product's element is picked out by
        // finding its Id in the XML text.
        var listed = (await products.GetListXML(1, 1000)).Single(element => element.ToString().Contains(product.Id.ToString()));
        // The product is deleted first, so the next step proves that CargueArchivo recreates it
        // from the XML alone.
        await products.Delete(product);

        await products.CargueArchivo(new List<XElement> { listed });
        Assert.Equal("Tornillo", (await products.Get(product.Id)).Name);

        var token = Guid.NewGuid();
        // This writes uploads/<token>.xml, holding a product with the same Id under a new name.
        Records.WriteUpload(server.Uploads, token.ToString(), new Product<Guid> { Id = product.Id, Name = "Tornillo M8" });
        // When false is passed, the existing product is kept and the upload's name is not applied.
        await products.InsertXLS(token, false);
        Assert.Equal("Tornillo", (await products.Get(product.Id)).Name);
        await products.InsertXLS(token, true);
        // A second proxy with an explicit maxReceivedMessageSize and the same address reads the
        // product. This also exercises the non-default constructor.
        var sized = new ProductProxy(isNetCore: true, maxReceivedMessageSize: 5000000) { EndPointService = products.EndPointService };
        Assert.Equal("Tornillo M8", (await sized.Get(product.Id)).Name);
    }

    [Fact]
    public async Task Bidding_products_are_checked_for_publishing_and_cancelled_by_product_under_one_bidding()
    {
        var biddingProducts = server.Proxy<BiddingProductProxy>();
        Guid bidding = Guid.NewGuid(), screws = Guid.NewGuid(), paper = Guid.NewGuid();
        var cancelled = await biddingProducts.Add(new BiddingProduct<Guid> { Name = "Tornillos", BiddingId = bidding, ProductId = screws });
        var kept = await biddingProducts.Add(new BiddingProduct<Guid> { Name = "Papel", BiddingId = bidding, ProductId = paper });
        var otherBidding = await biddingProducts.Add(new BiddingProduct<Guid> { Name = "Tornillos", BiddingId = Guid.NewGuid(), ProductId = screws });
        // This product is never added, so its Id is not stored.
        var unsent = new BiddingProduct<Guid> { Id = Guid.NewGuid(), ProductId = paper };

        // CheckPublish answers once per sent product, in order. Each answer reports the product's
        // ProductId and whether a stored bidding product has the same Id.
        var checks = await biddingProducts.CheckPublish([cancelled, unsent], Guid.NewGuid());
        Assert.Equal([(screws, true), (paper, false)], checks.Select(check => (check.ProductId, check.Exists)));

        // Only stored items with ProductId equal to screws and BiddingId equal to bidding are
        // cancelled. The kept item differs in product, and otherBidding differs in bidding.
        await biddingProducts.SetCancelProducts(screws, bidding);
        Assert.True((await biddingProducts.Get(cancelled.Id)).Cancelled);
        Assert.False((await biddingProducts.Get(kept.Id)).Cancelled);
        Assert.False((await biddingProducts.Get(otherBidding.Id)).Cancelled);
    }

    [Fact]
    public async Task The_dashboard_counts_the_records_of_each_kind_held()
    {
        var countries = server.Proxy<CountryProxy>();
        // Adding two countries makes the Country count positive, since the dashboard drops kinds
        // whose count is zero.
        await countries.Add(new Country<Guid> { Name = "Colombia" });
        await countries.Add(new Country<Guid> { Name = "Peru" });

        var points = await server.Proxy<DashboardProxy>().GetGraphic(new GraficaDashboardAdmin());
        // The point is compared with the whole stored list instead of 2, because other tests also
        // add countries.
        Assert.Equal((await countries.GetList(1, 100000)).Count(), points.Single(point => point.Name == "Country").Value);
    }

    [Fact]
    public async Task The_configuration_table_answers_its_only_list()
    {
        var (company, type) = (Guid.NewGuid(), Guid.NewGuid());
        var taxes = new ConfigurationTable<Guid> { Id = Guid.NewGuid(), Name = "Impuestos", CompanyId = company, CompanyTypeId = type };
        var otherType = new ConfigurationTable<Guid> { Id = Guid.NewGuid(), Name = "Impuestos", CompanyId = company, CompanyTypeId = Guid.NewGuid() };
        // Only taxes matches company, type and name. The other three each differ in exactly one of
        // type, name or company.
        ConfigurationTable<Guid>[] tables =
        [
            taxes, otherType,
            new() { Id = Guid.NewGuid(), Name = "Monedas", CompanyId = company, CompanyTypeId = type },
            new() { Id = Guid.NewGuid(), Name = "Impuestos", CompanyId = Guid.NewGuid(), CompanyTypeId = type },
        ];
        // The server rereads ConfigurationTable.xml from the uploads folder on every list call and
        // replaces what it holds, so these four tables are its whole content.
        Records.WriteUpload(server.Uploads, "ConfigurationTable", tables);
        var configurationTables = server.Proxy<ConfigurationTableProxy>();

        // The lowercase name still finds Impuestos, so the test asserts that the name filter
        // ignores case.
        Assert.Equal([taxes.Id], Records.Ids(await configurationTables.GetListParent(1, 10, company, type, "impuestos")));
        // With Guid.Empty as the type, both company tables named Impuestos come back, in file
        // order.
        Assert.Equal([taxes.Id, otherType.Id], Records.Ids(await configurationTables.GetListParent(1, 10, company, Guid.Empty, "Impuestos")));
    }
}
