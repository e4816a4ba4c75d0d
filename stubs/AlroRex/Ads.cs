// Stand-in for the maker's SDK manager and its ads (AlroRex.Sdk.Services.Manager): no ad network
// is to be had. Whether an ad is loaded and whether the player watches it to the end is what the
// host (Play) or a test sets; a reward is given only for an ad that was watched.
using System;

namespace AlroRex.Sdk.Services.Manager
{
    public enum AdPosition
    {
        language_change
    }

    public class SdkManager
    {
        public static readonly SdkManager Instance = new SdkManager();

        public readonly AdsManager AdsManager = new AdsManager();
    }

    public class AdsManager
    {
        /// <summary>Host: an ad is there to show.</summary>
        public bool Loaded = true;

        /// <summary>Host: the player watches the next ad to the end.</summary>
        public bool Watched;

        public bool IsInterstitialLoaded(AdPosition position)
        {
            return Loaded;
        }

        /// <summary>The ad at a numbered place (the chest's video is 5).</summary>
        public bool IsInterstitialLoaded(int position)
        {
            return Loaded;
        }

        public void ShowInterstitial(int position, Action onOpened, Action onClosed, Action onFailed, Action<int> onRewarded)
        {
            Show(onOpened, onClosed, onFailed, onRewarded == null ? (Action)null : () => onRewarded(position));
        }

        public void ShowInterstitial(AdPosition position, Action onOpened, Action onClosed, Action onFailed, Action onRewarded)
        {
            Show(onOpened, onClosed, onFailed, onRewarded);
        }

        private void Show(Action onOpened, Action onClosed, Action onFailed, Action onRewarded)
        {
            if (!Loaded)
            {
                if (onFailed != null) onFailed();
                return;
            }
            if (onOpened != null) onOpened();
            if (Watched && onRewarded != null) onRewarded();
            if (onClosed != null) onClosed();
        }
    }
}
