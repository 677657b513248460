// Stand-in for the InternetReachabilityVerifier plug-in component; the plug-in is not available here.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// On Awake it sends a GET to the RemoteSettings key "reachability_url" in the background; a
/// success status makes status NetVerified on a later frame. Without the key nothing is contacted
/// and the status stays Offline. (Callers only ask whether the net is verified.)
/// </summary>
public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status { Offline, NetVerified }

    const string URL_KEY = "reachability_url";
    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    public static InternetReachabilityVerifier Instance;

    public Status status = Status.Offline;
    Task<bool> pending;

    void Awake()
    {
        Instance = this;
        string url = RemoteSettings.GetString(URL_KEY, string.Empty);
        if (!string.IsNullOrEmpty(url))
        {
            pending = Verify(url);
        }
    }

    static async Task<bool> Verify(string url)
    {
        try
        {
            using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
            {
                return response.IsSuccessStatusCode;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    // The answer is taken over on the main thread, in the frame loop.
    void Update()
    {
        if (pending != null && pending.IsCompleted)
        {
            status = pending.Result ? Status.NetVerified : Status.Offline;
            pending = null;
        }
    }
}
