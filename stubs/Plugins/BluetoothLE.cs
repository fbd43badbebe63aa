// Stand-in for the Bluetooth LE plug-in (BluetoothLEHardwareInterface, BluetoothDeviceScript) with a device stand-in: one bow that a host or test presses and releases.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The receiver object of the plug-in: runs the device's replies on the main thread, a frame or so after each request.</summary>
public class BluetoothDeviceScript : MonoBehaviour
{
    public List<string> DiscoveredDeviceList = new List<string>();
    readonly List<KeyValuePair<int, Action>> queue = new List<KeyValuePair<int, Action>>();

    internal void Post(int frames, Action action) { queue.Add(new KeyValuePair<int, Action>(Time.frameCount + frames, action)); }

    void Update()
    {
        foreach (var item in queue.ToArray())
        {
            if (Time.frameCount < item.Key) continue;
            queue.Remove(item);
            try { item.Value(); } catch (Exception e) { Debug.LogException(e); }
        }
        BluetoothLEHardwareInterface.PollScan(this);
    }

    void OnDestroy() { BluetoothLEHardwareInterface.ReceiverGone(this); }
}

public static class BluetoothLEHardwareInterface
{
    /// <summary>The bow stand-in (not part of the plug-in): its name, address and buttons.</summary>
    public static class Bow
    {
        public const string Name = "ARGUNBTN";
        public const string Address = "AA:BB:CC:DD:EE:01";
        public const string Service = "FFF0";
        public const string Characteristic = "FFF3";
        /// <summary>Whether the bow is switched on and in range (default true); false simulates no bow.</summary>
        public static bool Present = true;
        public static bool Pressed { get; private set; }

        /// <summary>Draws the bow: sends a 20-byte packet with byte[2] = 1 to every subscription of FFF0/FFF3. False if nobody is subscribed.</summary>
        public static bool Press() { Pressed = true; return Send(Packet(1)); }
        /// <summary>Releases the bow: byte[2] = 0.</summary>
        public static bool Release() { Pressed = false; return Send(Packet(0)); }
        /// <summary>Sends any packet to the subscribed actions (synchronously, as the receiver would on the main thread).</summary>
        public static bool Send(byte[] packet)
        {
            if (!Present || !connected) return false;
            var subs = subscriptions.ToArray();
            foreach (var s in subs) s(Characteristic, (byte[])packet.Clone());
            return subs.Length > 0;
        }
        static byte[] Packet(byte state) { var p = new byte[20]; p[2] = state; return p; }
    }

    static BluetoothDeviceScript receiver;
    static bool scanning, scanReported, connected;
    static int scanFrame;
    static string[] scanServices;
    static Action<string, string> scanAction;
    static Action<string, string, int, byte[]> scanAdvertisingAction;
    static readonly List<Action<string, byte[]>> subscriptions = new List<Action<string, byte[]>>();

    /// <summary>Forgets every plug-in and bow state (stand-in only, for tests).</summary>
    public static void Reset()
    {
        if (receiver != null) UnityEngine.Object.DestroyImmediate(receiver.gameObject);
        receiver = null; Bow.Present = true;
        Clear();
    }
    static void Clear() { scanning = scanReported = connected = false; scanAction = null; scanAdvertisingAction = null; subscriptions.Clear(); }

    public static BluetoothDeviceScript Initialize(bool asCentral, bool asPeripheral, Action action, Action<string> errorAction)
    {
        if (receiver == null)
        {
            var go = new GameObject("BluetoothLEReceiver");
            UnityEngine.Object.DontDestroyOnLoad(go);
            receiver = go.AddComponent<BluetoothDeviceScript>();
        }
        if (action != null) receiver.Post(1, action);
        return receiver;
    }

    public static void ScanForPeripheralsWithServices(string[] serviceUUIDs, Action<string, string> action, Action<string, string, int, byte[]> actionAdvertisingInfo = null, bool rssiOnly = false, bool clearPeripheralList = true)
    {
        if (receiver == null) { Debug.LogError("BluetoothLEHardwareInterface: not initialized"); return; }
        if (clearPeripheralList) receiver.DiscoveredDeviceList.Clear();
        scanning = true; scanReported = false; scanFrame = Time.frameCount;
        scanServices = serviceUUIDs; scanAction = action; scanAdvertisingAction = actionAdvertisingInfo;
    }

    public static void StopScan() { scanning = false; }

    /// <summary>While scanning, reports the bow once, two frames after the scan started (or once it becomes present).</summary>
    internal static void PollScan(BluetoothDeviceScript r)
    {
        if (r != receiver || !scanning || scanReported || !Bow.Present || Time.frameCount < scanFrame + 2) return;
        if (scanServices != null && scanServices.Length > 0 && Array.FindIndex(scanServices, s => Same(s, Bow.Service)) < 0) return;
        scanReported = true;
        if (!r.DiscoveredDeviceList.Contains(Bow.Address)) r.DiscoveredDeviceList.Add(Bow.Address);
        if (scanAdvertisingAction != null) scanAdvertisingAction(Bow.Address, Bow.Name, -50, new byte[0]);
        else scanAction?.Invoke(Bow.Address, Bow.Name);
    }

    public static void ConnectToPeripheral(string name, Action<string> connectAction, Action<string, string> serviceAction, Action<string, string, string> characteristicAction, Action<string> disconnectAction = null)
    {
        if (receiver == null || !IsBow(name)) return;
        receiver.Post(1, () =>
        {
            if (!Bow.Present) return;
            connected = true;
            connectAction?.Invoke(Bow.Address);
            serviceAction?.Invoke(Bow.Address, Bow.Service);
            characteristicAction?.Invoke(Bow.Address, Bow.Service, Bow.Characteristic);
        });
    }

    public static void SubscribeCharacteristic(string name, string service, string characteristic, Action<string> notificationAction, Action<string, byte[]> action)
    {
        if (receiver == null || !connected || !IsBow(name) || !Same(service, Bow.Service) || !Same(characteristic, Bow.Characteristic)) return;
        if (action != null) subscriptions.Add(action);
        if (notificationAction != null) receiver.Post(1, () => notificationAction(characteristic));
    }

    internal static void ReceiverGone(BluetoothDeviceScript r) { if (r == receiver || receiver == null) { receiver = null; Clear(); } }

    static bool IsBow(string name) { return name == Bow.Address || name == Bow.Name; }
    /// <summary>Short ("FFF3") and full ("0000fff3-0000-1000-8000-00805f9b34fb") UUIDs match.</summary>
    static bool Same(string uuid, string shortId)
    {
        if (uuid == null) return false;
        uuid = uuid.ToUpperInvariant();
        return uuid == shortId || (uuid.Length == 36 && uuid.Substring(4, 4) == shortId);
    }
}
