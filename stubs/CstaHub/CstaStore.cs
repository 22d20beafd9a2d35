// Part of the CSTA server stand-in: what the hub keeps in memory while it runs.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Csta.Standard.Shared;

namespace CstaHub;

public class CstaStore
{
    private int _lastId = 1000;

    public ConcurrentDictionary<string, DeviceState> Devices { get; } = new();
    public ConcurrentDictionary<string, CallRecord> Calls { get; } = new();
    public ConcurrentDictionary<string, string> Monitors { get; } = new();

    public string NewId() => Interlocked.Increment(ref _lastId).ToString();

    public DeviceState Device(string id) => Devices.GetOrAdd(id ?? "", _ => new DeviceState());

    public CallRecord Call(string id) => id != null && Calls.TryGetValue(id, out var call) ? call : null;
}

public class DeviceState
{
    public bool DoNotDisturbOn { get; set; }
    public DateTime? DoNotDisturbExpiration { get; set; }
    public CallProfile CallProfile { get; set; }
    public ConcurrentDictionary<string, ForwardListItem> Forwarding { get; } = new();
    public ConcurrentDictionary<string, QueueMemberListItem> QueueMembers { get; } = new();
}

public class CallRecord
{
    public string Id { get; init; }
    public string CallingDevice { get; init; }
    public string CalledNumber { get; init; }
    public DateTime Time { get; init; }
    public bool Answered { get; set; }
    public bool Cleared { get; set; }
    public bool Handled { get; set; }
}
