// Stand-in for the application server that implements the contracts of src/Core: it serves each
// contract over SOAP 1.1 at /Services/<contract name without the leading I> and keeps the records in
// memory while it runs. It is not the real server.
using System.Reflection;
using System.ServiceModel;
using AppServer;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://localhost:15191");
Holdings.Uploads = Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["Uploads"] ?? "uploads");
builder.Services.AddSoapCore();

// Every [ServiceContract] of src/Core, each with the one class here that implements it.
var contracts = typeof(ICountry).Assembly.GetTypes()
    .Where(type => type.IsInterface && type.IsDefined(typeof(ServiceContractAttribute)))
    .ToList();
foreach (var contract in contracts)
    builder.Services.AddSingleton(contract, Assembly.GetExecutingAssembly().GetTypes().Single(type => type.IsClass && contract.IsAssignableFrom(type)));

var app = builder.Build();
foreach (var contract in contracts)
    ((IApplicationBuilder)app).UseSoapEndpoint(contract, "/Services/" + contract.Name.Substring(1), new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
app.Run();
