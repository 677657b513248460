using UnityEngine;

namespace AdServers.GreedyGameAds
{
    /// <summary>
    /// A GreedyGame unit that receives its texture, or null when no ad is there.
    /// </summary>
    public interface IRefreshListener
    {
        string unit_id { get; }
        void ReceiveTexture(string unit_id, Texture2D texture);
    }
}
