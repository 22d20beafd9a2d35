/*
 * Builds a SignalROptions value with a fixed base address and the CSTA and authentication paths,
 * then wraps it as IOptions.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Options;

namespace Ralneren.Csta.SignalR.Client;

public class Progam
{
    public static void Main(string[] args)
    {
        Microsoft.Extensions.Options.Options.Create(new SignalROptions
        {
            BaseUrl = "https://dashboard-api.test.example",
            CstaUrl = "/csta",
            AuthUrl = "/Authentication"
        });
    }

}
