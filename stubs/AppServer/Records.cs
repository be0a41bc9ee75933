// Stand-in for the application server: the operations that the contracts share, on records held in
// memory while the program runs.
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;
using Galsavel.Milefen.Core.Infrastructure;
using Galsavel.Standard.Data;

namespace AppServer;

/// <summary>
/// What every kind of record shares: where uploads are read from, and how many records each kind holds.
/// </summary>
public static class Holdings
{
    public static string Uploads { get; set; }

    public static readonly ConcurrentDictionary<string, Func<int>> Counts = new();
}

/// <summary>
/// The records of one entity type. A record's references are its Guid properties named *Id other than Id,
/// in the order they are declared; the first is its parent.
/// </summary>
public class Records<T> : IDisposable where T : class
{
    protected static readonly List<T> Items = new();
    static readonly PropertyInfo IdProperty = typeof(T).GetProperty("Id");
    static readonly PropertyInfo NameProperty = typeof(T).GetProperty("Name");
    static readonly PropertyInfo[] References = typeof(T).GetProperties()
        .Where(property => property.Name != "Id" && property.Name.EndsWith("Id") && property.PropertyType == typeof(Guid))
        .ToArray();
    static readonly DataContractSerializer Serializer = new(typeof(T));
    static readonly string Kind = typeof(T).Name.Split('`')[0];

    static Records() => Holdings.Counts[Kind] = () => { lock (Items) return Items.Count; };

    public Task<T> Add(T element)
    {
        lock (Items) Store(element);
        return Task.FromResult(element);
    }

    public Task Update(T element)
    {
        lock (Items) Items[IndexOf(IdOf(element))] = element;
        return Task.CompletedTask;
    }

    public Task Delete(T element)
    {
        lock (Items) Items.RemoveAll(item => IdOf(item) == IdOf(element));
        return Task.CompletedTask;
    }

    public Task<T> Get(Guid identifer)
    {
        lock (Items) return Task.FromResult(Items.Find(item => IdOf(item) == identifer));
    }

    public Task<IEnumerable<T>> GetList(int page, int size) => Task.FromResult<IEnumerable<T>>(Page(item => true, page, size).Items);

    public Task<DataResult<T>> GetListPaging(int page, int size) => Task.FromResult(Page(item => true, page, size));

    public Task<DataResult<T>> GetListPagingAsync(int page, int size, QueryDefinition definition) =>
        Task.FromResult(Page(item => Contains(item, definition?.Filter), page, size));

    public Task<DataResult<T>> GetListParent(int page, int size, Guid identifier) => Task.FromResult(Page(item => IsUnder(item, identifier), page, size));

    public Task<DataResult<T>> GetListParentOption2(int page, int size, Guid identifier) => GetListParent(page, size, identifier);

    public Task<DataResult<T>> GetListPaginadoById(int page, int size, Guid identifier) => GetListParent(page, size, identifier);

    /// <summary>
    /// The records whose first reference is identifer and whose second is identifer3 (Guid.Empty matches any),
    /// and whose Name contains identifer2.
    /// </summary>
    public Task<DataResult<T>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2) =>
        Task.FromResult(Page(item => RefersTo(item, 0, identifer) && RefersTo(item, 1, identifer3) && Contains(item, identifer2), page, size));

    public Task CargueArchivo(List<XElement> xmlElements)
    {
        lock (Items) xmlElements.Select(Read).ToList().ForEach(Store);
        return Task.CompletedTask;
    }

    public Task<DataResult<T>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier)
    {
        lock (Items)
            foreach (var item in xmlElements.Select(Read))
            {
                References[0].SetValue(item, identifier);
                Store(item);
            }
        return GetListParent(page, size, identifier);
    }

    /// <summary>
    /// Loads the upload that Token names, &lt;Token&gt;.xml in the uploads folder, whose root holds records in
    /// the form CargueArchivo takes.
    /// </summary>
    public Task InsertXLS(Guid Token, bool OverWrite)
    {
        var upload = Uploaded(Token.ToString()) ?? throw new FaultException($"There is no upload {Token}.");
        lock (Items)
            foreach (var item in upload)
            {
                var index = Items.FindIndex(stored => IdOf(stored) == IdOf(item));
                if (index < 0)
                    Store(item);
                else if (OverWrite)
                    Items[index] = item;
            }
        return Task.CompletedTask;
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// The position of the record with that Id; a fault where there is none. Call it under lock (Items).
    /// </summary>
    protected static int IndexOf(Guid id)
    {
        var index = Items.FindIndex(item => IdOf(item) == id);
        return index >= 0 ? index : throw new FaultException($"There is no {Kind} with the Id {id}.");
    }

    protected static DataResult<T> Page(Func<T, bool> match, int page, int size)
    {
        lock (Items)
        {
            var matched = Items.Where(match).ToList();
            return new DataResult<T> { Items = matched.Skip((page - 1) * size).Take(size).ToList(), Total = matched.Count, Page = page, Size = size };
        }
    }

    /// <summary>
    /// The records of &lt;name&gt;.xml in the uploads folder, whose root holds them in the form CargueArchivo
    /// takes; null where there is no such file.
    /// </summary>
    protected static List<T> Uploaded(string name)
    {
        var file = Path.Combine(Holdings.Uploads, name + ".xml");
        return File.Exists(file) ? XDocument.Load(file).Root.Elements().Select(Read).ToList() : null;
    }

    protected static XElement Write(T item)
    {
        var document = new XDocument();
        using (var writer = document.CreateWriter())
            Serializer.WriteObject(writer, item);
        return document.Root;
    }

    static T Read(XElement element)
    {
        using var reader = element.CreateReader();
        return (T)Serializer.ReadObject(reader);
    }

    static void Store(T element)
    {
        if (IdOf(element) == Guid.Empty)
            IdProperty.SetValue(element, Guid.NewGuid());
        Items.Add(element);
    }

    static Guid IdOf(T item) => (Guid)IdProperty.GetValue(item);

    static bool IsUnder(T item, Guid parent) => References.Length > 0 && (Guid)References[0].GetValue(item) == parent;

    static bool RefersTo(T item, int reference, Guid id) =>
        id == Guid.Empty || (reference < References.Length && (Guid)References[reference].GetValue(item) == id);

    static bool Contains(T item, string text) =>
        string.IsNullOrEmpty(text) || ((string)NameProperty.GetValue(item) ?? "").Contains(text, StringComparison.OrdinalIgnoreCase);
}
