/*
 * Keeps a stack of ad units where only the top one is visible: pushing hides every AdManager ad
 * and shows the new unit, and popping the top hides it and shows the one below again. Show, Hide,
 * readiness and request calls all forward to the current top unit.
 */
using System.Collections.Generic;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;

namespace RENBEVIO.Ads
{
    public class AdStack : IAdUnit, IAd, IAdReady, IRequestAd
    {
        IAdUnit _top;
        Stack<IAdUnit> _ads = new Stack<IAdUnit>();

        public void Push(IAdUnit ad)
        {
            // Pushing a unit that is already anywhere in the stack does nothing.
            if (!_ads.Contains(ad))
            {
                AdManager.HideAd();
                ad.Show();
                _ads.Push(ad);
                _top = ad;
            }
        }

        public void Pop(IAdUnit ad)
        {
            // Pop only acts when the given unit is the current top; any other unit is left in
            // place.
            if (_ads.Count > 0 && _ads.Peek() == ad)
            {
                _ads.Pop().Hide();
                if (_ads.Count > 0)
                {
                    _top = _ads.Peek();
                    _top.Show();
                }
                else
                {
                    _top = null;
                }
            }
        }

        public void Reset()
        {
            // Clears the stack without hiding any of the units it held.
            _ads.Clear();
            _top = null;
        }

        #region IAdUnit Methods
        public void Show()
        {
            if (_top != null) _top.Show();
        }

        public void Hide()
        {
            if (_top != null) _top.Hide();
        }
        #endregion

        #region IAd Methods
        public bool IsAdReady()
        {
            return _top.IsAdReady();
        }

        public void RequestAd()
        {
            _top.RequestAd();
        }
        #endregion
    }
}
