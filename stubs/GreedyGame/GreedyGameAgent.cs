// Stand-in for the GreedyGame SDK (GreedyGame.Runtime.GreedyGameAgent, GreedyGame.Commons.IAgentListener); the SDK is not available here.
using System;
using UnityEngine;

namespace GreedyGame.Commons
{
    public interface IAgentListener
    {
        void onAvailable(string message);
        void onUnavailable();
    }
}

namespace GreedyGame.Runtime
{
    using GreedyGame.Commons;

    /// <summary>
    /// After init the campaign is reported to the listener (onAvailable, or onUnavailable when
    /// CampaignAvailable is false); while available, units get a blank texture named after the
    /// unit, else null. Test switch: CampaignAvailable (default true), reported again on
    /// startEventRefresh.
    /// </summary>
    public class GreedyGameAgent
    {
        public static bool CampaignAvailable = true;

        static GreedyGameAgent instance;
        public static GreedyGameAgent Instance
        {
            get { return instance ?? (instance = new GreedyGameAgent()); }
        }

        IAgentListener listener;

        // Mediation only changes which networks fill the campaign: nothing here depends on it.
        public void enableAdmobMediation(bool enable)
        {
        }

        public void init(IAgentListener agentListener)
        {
            listener = agentListener;
            Report();
        }

        public void startEventRefresh()
        {
            Report();
        }

        public void getFloatUnitTexture(string unitId, Action<string, Texture2D> callback)
        {
            callback(unitId, UnitTexture(unitId));
        }

        public void getNativeUnitTexture(string unitId, Action<string, Texture2D> callback)
        {
            callback(unitId, UnitTexture(unitId));
        }

        public void showEngagementWindow(string unitId)
        {
            EngineHost.Output?.Invoke("ad shown: greedygame engagement window " + unitId);
        }

        void Report()
        {
            if (!Initialized())
            {
                return;
            }
            if (CampaignAvailable)
            {
                listener.onAvailable("campaign");
            }
            else
            {
                listener.onUnavailable();
            }
        }

        // A listener destroyed with its scene counts as none.
        bool Initialized()
        {
            return listener != null && !(listener is UnityEngine.Object o && o == null);
        }

        Texture2D UnitTexture(string unitId)
        {
            if (!Initialized() || !CampaignAvailable)
            {
                return null;
            }
            var texture = new Texture2D(2, 2);
            texture.name = "greedygame " + unitId;
            return texture;
        }
    }
}
