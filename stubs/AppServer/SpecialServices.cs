// Stand-in for the application server: the contracts whose operations go beyond those of Records<T>.
using System.Data;
using System.Xml.Linq;
using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Contracts.Dashboard.Services;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Contracts.Product.Services;
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Data;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Milefen.Core.Domain.Dashboard;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Domain.Product;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;

namespace AppServer;

public class SupplierService : Records<Supplier<Guid>>, ISupplier
{
    static string formula;

    public Task<Supplier<Guid>> GetByTIN(string TIN)
    {
        lock (Items) return Task.FromResult(Items.Find(supplier => supplier.TIN == TIN));
    }

    public Task SupplierApprove(Supplier<Guid> element)
    {
        lock (Items) Items[IndexOf(element.Id)].Approved = true;
        return Task.CompletedTask;
    }

    public Task<DataResult<Supplier<Guid>>> GetListSupplier(int page, int size, bool aprobado) =>
        Task.FromResult(Page(supplier => supplier.Approved == aprobado, page, size));

    public Task<DataResult<Supplier<Guid>>> GetListParent3(int page, int size, Guid identifier, Guid identifier3, string identifier2) =>
        GetListParent2(page, size, identifier, identifier3, identifier2);

    public Task SaveFormula(string formula)
    {
        SupplierService.formula = formula;
        return Task.CompletedTask;
    }

    public Task<Formula> GetFormula() => Task.FromResult(new Formula { Text = formula });

    /// <summary>
    /// The stored formula, as a DataTable expression whose columns are the supplier's properties.
    /// </summary>
    public Task<decimal> Evaluation(Supplier<Guid> supplier)
    {
        var properties = typeof(Supplier<Guid>).GetProperties();
        var table = new DataTable();
        foreach (var property in properties)
            table.Columns.Add(property.Name, property.PropertyType);
        table.Rows.Add(properties.Select(property => property.GetValue(supplier) ?? DBNull.Value).ToArray());
        table.Columns.Add("Evaluation", typeof(decimal), formula);
        return Task.FromResult((decimal)table.Rows[0]["Evaluation"]);
    }
}

public class ProductService : Records<Product<Guid>>, IProduct
{
    /// <summary>
    /// The page's products in the form that CargueArchivo loads.
    /// </summary>
    public async Task<List<XElement>> GetListXML(int page, int size) => (await GetList(page, size)).Select(Write).ToList();

    public Task<MemoryStream> GetFile() => throw new NotSupportedException("No proxy calls GetFile; the stand-in does not make files.");
}

public class BiddingProductService : Records<BiddingProduct<Guid>>, IBiddingProduct
{
    /// <summary>
    /// For each bidding product sent, whether one with its Id is stored.
    /// </summary>
    public Task<List<BiddingCheckProducts>> CheckPublish(List<BiddingProduct<Guid>> list, Guid UserIdentifier)
    {
        lock (Items)
            return Task.FromResult(list.Select(product => new BiddingCheckProducts
            {
                ProductId = product.ProductId,
                Exists = Items.Any(stored => stored.Id == product.Id)
            }).ToList());
    }

    /// <summary>
    /// Cancels the bidding products of that product under the bidding whose id Contract holds.
    /// </summary>
    public Task SetCancelProducts(Guid Product, Guid Contract)
    {
        lock (Items)
            foreach (var product in Items.Where(stored => stored.ProductId == Product && stored.BiddingId == Contract))
                product.Cancelled = true;
        return Task.CompletedTask;
    }
}

public class ConfigurationTableService : Records<ConfigurationTable<Guid>>, IConfigurationTable
{
    /// <summary>
    /// Configuration tables are the server's own data: the list reads them anew from ConfigurationTable.xml in the
    /// uploads folder (no file, none), and filters them as Records&lt;T&gt; does.
    /// </summary>
    public new Task<DataResult<ConfigurationTable<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2)
    {
        var tables = Uploaded("ConfigurationTable") ?? new();
        lock (Items)
        {
            Items.Clear();
            Items.AddRange(tables);
            return base.GetListParent2(page, size, identifer, identifer3, identifer2);
        }
    }
}

public class DashboardService : IDashboard
{
    /// <summary>
    /// One point a kind of record held, Value its count.
    /// </summary>
    public Task<IEnumerable<Dashboard<Guid>>> GetGraphic(GraficaDashboardAdmin grafica) =>
        Task.FromResult<IEnumerable<Dashboard<Guid>>>(Holdings.Counts
            .Select(kind => new Dashboard<Guid> { Name = kind.Key, Value = kind.Value() })
            .Where(point => point.Value > 0)
            .OrderBy(point => point.Name)
            .ToList());

    public void Dispose()
    {
    }
}
