// Stand-in for the CSTA server, which commands telephone switches and is not rebuilt here: a plain
// ASP.NET Core SignalR host serving CstaServerHub at /csta, on the address given with --urls.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Ralneren.Csta.SignalR.Abstractions;

namespace CstaHub;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddSignalR();
        builder.Services.AddSingleton<CstaStore>();
        var app = builder.Build();
        app.MapHub<CstaServerHub>("/csta");
        var clients = app.Services.GetRequiredService<IHubContext<CstaServerHub, ICstaClientContract>>().Clients;
        app.Lifetime.ApplicationStopping.Register(() => clients.All.RequestClientDisconnect().Wait());
        return app;
    }
}
