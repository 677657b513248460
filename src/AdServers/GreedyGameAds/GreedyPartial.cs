using System.Collections.Generic;
using UnityEngine;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.GreedyGameAds
{
    /// <summary>
    /// The partial-screen unit on the AdManager object. GreedyGame floating units push themselves
    /// while enabled and pop when disabled; only the top one of the stack is on screen.
    /// </summary>
    public class GreedyPartial : MonoBehaviour, IPartialScreenTag, IShowAd<BannerPos>, IHideAd, IAdReady, IRequestAd
    {
        public static GreedyPartial instance;

        private AdStack _stack = new AdStack();

        /// <summary>
        /// The units in the stack, bottom first, kept by the same rules as the stack, so an empty
        /// stack is never asked for its top.
        /// </summary>
        private List<IAdUnit> _units = new List<IAdUnit>();

        void Awake()
        {
            instance = this;
        }

        public void Push(IAdUnit unit)
        {
            if (!_units.Contains(unit))
            {
                _units.Add(unit);
            }
            _stack.Push(unit);
        }

        public void Pop(IAdUnit unit)
        {
            if (_units.Count > 0 && _units[_units.Count - 1] == unit)
            {
                _units.RemoveAt(_units.Count - 1);
            }
            _stack.Pop(unit);
        }

        /// <summary>
        /// The units sit where their scene put them, so the position is not used.
        /// </summary>
        public void ShowAd(BannerPos pos)
        {
            _stack.Show();
        }

        public void HideAd()
        {
            _stack.Hide();
        }

        public bool IsAdReady()
        {
            return _units.Count > 0 && _stack.IsAdReady();
        }

        public void RequestAd()
        {
            if (_units.Count > 0)
            {
                _stack.RequestAd();
            }
        }
    }
}
