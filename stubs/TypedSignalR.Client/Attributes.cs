// Stand-in for the TypedSignalR.Client package, which no registry here serves: the attributes that
// mark a hub contract and a receiver contract. Compiled into the abstractions project.
using System;

namespace TypedSignalR.Client;

[AttributeUsage(AttributeTargets.Interface, Inherited = false)]
public sealed class HubAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Interface, Inherited = false)]
public sealed class ReceiverAttribute : Attribute
{
}
