// Plain stand-ins for the two ad plug-ins the scripts call (a display-ad controller and the
// mobile ads interstitial API). No ad service is reached: each call prints what is asked of it,
// and an interstitial counts as loaded once LoadAd was called.
using System;
using UnityEngine;

public static class AdController
{
    public static int TYPE_DISPLAY = 1;

    public static void initAdWithSectionId(string sectionId, int type)
    {
        Engine.Out.WriteLine("[ad] init display ad section " + sectionId + " type " + type);
    }

    public static void loadAdToCache()
    {
        Engine.Out.WriteLine("[ad] load display ad to cache");
    }

    public static void loadAd()
    {
        Engine.Out.WriteLine("[ad] show display ad");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Engine.Out.WriteLine("[ad] load interstitial " + adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Engine.Out.WriteLine("[ad] show interstitial " + adUnitId);
        }
    }
}
