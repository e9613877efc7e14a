// Stand-in of the licence server, which cannot be had: a small web program on 127.0.0.1 at the port
// given on its command line. It decodes each request with the project's own Vigenere, prints the
// endpoint and the fields it got, and always refuses, in the same encoding: access=no to
// licenses/check, status=invalid_key to clients/add. The game reaches it through
// http_proxy=http://127.0.0.1:PORT, so no address in the game's code changes.
using System;
using System.IO;
using DefaultNamespace;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

var port = args.Length > 0 ? args[0] : "8080";
var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
var app = builder.Build();
app.Urls.Add("http://127.0.0.1:" + port);

app.MapPost("/{**endpoint}", async (HttpContext context, string endpoint) =>
{
    var fields = Vigenere.Decrypt(await new StreamReader(context.Request.Body).ReadToEndAsync());
    Console.WriteLine($"{endpoint}: {fields.Replace("\n", "; ")}");
    var answer = endpoint == "licenses/check" ? "access=no" : "status=invalid_key";
    return Vigenere.Crypt(answer);
});

Console.WriteLine("licence server on 127.0.0.1:" + port);
app.Run();
