// Stand-in for the TypedSignalR.Client package, which no registry here serves: builds the typed
// hub proxy by reflection. Each call of T goes out as the hub method of the same name.
using Microsoft.AspNetCore.SignalR.Client;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace TypedSignalR.Client;

sealed class HubInvokerFactory<T> : IHubInvokerFactory<T>
{
    public T CreateHubInvoker(HubConnection connection, CancellationToken cancellationToken)
    {
        var proxy = DispatchProxy.Create<T, HubInvoker>();
        var invoker = (HubInvoker)(object)proxy;
        invoker.Connection = connection;
        invoker.CancellationToken = cancellationToken;
        return proxy;
    }
}

class HubInvoker : DispatchProxy
{
    private static readonly MethodInfo CastMethod =
        typeof(HubInvoker).GetMethod(nameof(CastAsync), BindingFlags.NonPublic | BindingFlags.Static);

    public HubConnection Connection { get; set; }
    public CancellationToken CancellationToken { get; set; }

    /// <summary>
    /// Every hub method returns Task&lt;TResult&gt;; the result is read as TResult.
    /// </summary>
    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        var resultType = targetMethod.ReturnType.GetGenericArguments()[0];
        var result = Connection.InvokeCoreAsync(targetMethod.Name, resultType, args, CancellationToken);
        return CastMethod.MakeGenericMethod(resultType).Invoke(null, new object[] { result });
    }

    private static async Task<TResult> CastAsync<TResult>(Task<object> result) => (TResult)await result;
}
