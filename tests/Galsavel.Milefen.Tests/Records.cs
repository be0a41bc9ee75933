using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Galsavel.Milefen.Tests;

/// <summary>
/// Reads and makes the domain objects of src/Core whatever their type, and calls a proxy's methods by name.
/// </summary>
static class Records
{
    public static object New(Type type, string name, params Guid[] references)
    {
        var record = Activator.CreateInstance(type);
        type.GetProperty("Name").SetValue(record, name);
        foreach (var (property, id) in References(type).Zip(references))
            property.SetValue(record, id);
        return record;
    }

    /// <summary>
    /// The ids that a record holds of others, its parent's first.
    /// </summary>
    public static PropertyInfo[] References(Type type) =>
        type.GetProperties().Where(property => property.Name != "Id" && property.Name.EndsWith("Id")).ToArray();

    public static Guid Id(object record) => (Guid)record.GetType().GetProperty("Id").GetValue(record);

    public static string Name(object record) => (string)record?.GetType().GetProperty("Name").GetValue(record);

    /// <summary>
    /// The ids of a list of records, or of a DataResult's page.
    /// </summary>
    public static List<Guid> Ids(object records) =>
        ((IEnumerable<object>)(records.GetType().GetProperty("Items")?.GetValue(records) ?? records)).Select(Id).ToList();

    /// <summary>
    /// The record in its DataContractSerializer form, as CargueArchivo and the uploads take it.
    /// </summary>
    public static XElement Xml(object record)
    {
        var document = new XDocument();
        using (var writer = document.CreateWriter())
            new DataContractSerializer(record.GetType()).WriteObject(writer, record);
        return document.Root;
    }

    public static void WriteUpload(string uploads, string name, params object[] records) =>
        new XElement("Upload", records.Select(Xml)).Save(Path.Combine(uploads, name + ".xml"));

    public static bool Has(object proxy, string method, int arguments) =>
        proxy.GetType().GetMethods().Any(candidate => candidate.Name == method && candidate.GetParameters().Length == arguments);

    /// <summary>
    /// Calls the proxy's method of that name that takes that many arguments, and gives what it returns.
    /// </summary>
    public static async Task<object> Call(object proxy, string method, params object[] arguments)
    {
        var call = proxy.GetType().GetMethods().Single(candidate => candidate.Name == method && candidate.GetParameters().Length == arguments.Length);
        var task = (Task)call.Invoke(proxy, arguments);
        await task;
        return call.ReturnType.IsGenericType ? task.GetType().GetProperty("Result").GetValue(task) : null;
    }
}
