// Countries, a state and its cities through the proxies, against the application server whose URL is
// the first argument (the stand-in's http://localhost:15191 by default).
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Services.Proxies;
using Galsavel.Milefen.Services.Proxy;

// Adds two countries, one state and two cities through the SOAP proxies, lists the countries and
// the state's cities, then renames one city and deletes the other, printing each result. The calls
// must run in this order, because each state and city is added with the Id returned by its
// parent's Add.
var server = args.Length > 0 ? args[0] : "http://localhost:15191";
var countries = new CountryProxy(isNetCore: true) { EndPointService = server + "/Services/Country" };
var states = new GeographicalStateProxy(isNetCore: true) { EndPointService = server + "/Services/GeographicalState" };
var cities = new CityProxy(isNetCore: true) { EndPointService = server + "/Services/City" };

// The Id to use comes from the record that Add returns, not from the object that was sent.
var colombia = await countries.Add(new Country<Guid> { Name = "Colombia" });
var peru = await countries.Add(new Country<Guid> { Name = "Peru" });
Console.WriteLine($"Added countries: {colombia.Name} {colombia.Id}, {peru.Name} {peru.Id}");
var antioquia = await states.Add(new GeographicalState<Guid> { Name = "Antioquia", CountryId = colombia.Id });
Console.WriteLine($"Added state: {antioquia.Name} {antioquia.Id} in {colombia.Name}");
var medellin = await cities.Add(new City<Guid> { Name = "Medellin", GeographicalStateId = antioquia.Id });
var envigado = await cities.Add(new City<Guid> { Name = "Envigado", GeographicalStateId = antioquia.Id });
Console.WriteLine($"Added cities: {medellin.Name} {medellin.Id}, {envigado.Name} {envigado.Id}");

Console.WriteLine("Countries: " + string.Join(", ", (await countries.GetList(1, 50)).Select(country => country.Name)));
// Asks for page 1 of at most 50 of the cities under Antioquia; Total counts every match, even past
// that page.
var inAntioquia = await cities.GetListParent(1, 50, antioquia.Id);
Console.WriteLine($"Cities of {antioquia.Name} ({inAntioquia.Total}): " + string.Join(", ", inAntioquia.Items.Select(city => city.Name)));

medellin.Name = "Medellin, Distrito";
await cities.Update(medellin);
Console.WriteLine("After Update: " + (await cities.Get(medellin.Id)).Name);
await cities.Delete(envigado);
// After the Delete, Get can return null, so the ?. and ?? fall back to printing "not found".
Console.WriteLine($"After Delete, {envigado.Name}: " + ((await cities.Get(envigado.Id))?.Name ?? "not found"));
