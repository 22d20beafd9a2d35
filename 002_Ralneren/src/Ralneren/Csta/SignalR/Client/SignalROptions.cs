/*
 * Settings bound from configuration; SectionName evaluates to "SignalROptions", the default
 * binding key.
 */
namespace Ralneren.Csta.SignalR.Client
{
    public class SignalROptions
    {
        public const string SectionName = nameof(SignalROptions);
        public string BaseUrl { get; set; }
        public string CstaUrl { get; set; }
        public string AuthUrl { get; set; }
    }
}
