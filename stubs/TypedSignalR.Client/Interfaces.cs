// Stand-in for the TypedSignalR.Client package, which no registry here serves: the non-generic
// interfaces that the client project's IHubInvokerFactory<T> and IReceiverBinder<T> extend.
namespace TypedSignalR.Client;

interface IHubInvokerFactory
{
}

interface IReceiverBinder
{
}
