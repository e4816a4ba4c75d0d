using GoogleMobileAds.Common;
using GoogleMobileAds.Common.Internal;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{

    [Obsolete("NativeAppInstallAd is deprecated. Use UnifiedNativeAd instead.")]
    public class NativeAppInstallAd
    {
        private enum Field
        {
            MainImages,
            Icon,
            AdChoicesLogo
        }

        private List<ImpressionTracker> trackers;
        private IAdDetails adClient;
        private Texture2D iconTexture;
        private List<Texture2D> imageTextures;

        private Texture2D adChoicesLogoTexture;
        /// <summary>
        /// Set by the first failed download and never reset.
        /// </summary>
        private bool assetLoadFailed;

        // The number of assets still remaining to be downloaded.
        private int pendingAssetCount;

        // Summary:
        //     Raised when all ad assets are fetched for a native ad.
        internal event EventHandler<EventArgs> OnAdAssetsLoaded;

        // Summary:
        //     Raised when assets for an ad are failed to fetch.
        internal event EventHandler<AdFailedToLoadEventArgs> OnAdAssetFailedToLoad;

        // Summary:
        //     Constructs a new native app install ad.
        internal NativeAppInstallAd(IAdDetails nativeAdClient)
        {
            this.adClient = nativeAdClient;
            this.trackers = new List<ImpressionTracker>();
            CameraUtility.CheckInitialization();
        }

        // Summary:
        //     Load all the assets contained in the AdLoaded.
        internal void LoadAssets()
        {
            var actions = new List<System.Action>();
            var imageUrls = adClient.GetImageUrls();

            foreach (var imageUrl in imageUrls)
            {
                if (String.IsNullOrEmpty(imageUrl))
                {
                    continue;
                }
                // Each pass of the loop gets its own imageUrl variable, so each closure loads its
                // own URL.
                actions.Add(() =>
                {
                    LoadAsset(Field.MainImages, imageUrl);
                });
            }

            var iconUrl = adClient.GetIconUrl();
            var adChoicesUrl = adClient.GetAdChoicesLogoUrl();

            if (!String.IsNullOrEmpty(iconUrl))
            {
                actions.Add(() =>
                {
                    LoadAsset(Field.Icon, iconUrl);
                });
            }
            if (!String.IsNullOrEmpty(adChoicesUrl))
            {
                actions.Add(() =>
                {
                    LoadAsset(Field.AdChoicesLogo, adChoicesUrl);
                });
            }

            // The count is set before any download is scheduled because ExecuteInUpdate defers
            // each action to a later Update. A download that finished first could otherwise see a
            // partial count reach zero and report every asset as loaded too early. If every URL is
            // null or empty, the count is 0, nothing is scheduled and OnAdAssetsLoaded is never
            // raised.
            pendingAssetCount = actions.Count;
            foreach (var action in actions)
            {
                MobileAdsEventExecutor.ExecuteInUpdate(action);
            }
        }

        private void LoadAsset(Field field, string url)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            MobileAdsEventExecutor.instance.StartCoroutine(CameraUtility.DownloadTexture(url, (texture) =>
            {
                // A failed asset never decrements pendingAssetCount, so after any failure the
                // count cannot reach zero and OnAdAssetsLoaded is not raised for this ad.
                if (texture == null)
                {
                    // Textures are cleared on every failure. assetLoadFailed makes sure the
                    // failure event is raised only for the first failure.
                    ClearTextures();
                    if (assetLoadFailed)
                    {
                        return;
                    }
                    var args = new AdFailedToLoadEventArgs();
                    args.Message = string.Format("Could not load {0} resource", field.ToString());
                    assetLoadFailed = true;
                    // Invoke on an event with no subscribers throws, so a handler must be attached
                    // before LoadAssets runs.
                    OnAdAssetFailedToLoad.Invoke(this, args);
                    return;
                }
                switch (field)
                {
                    case Field.Icon:
                        iconTexture = texture;
                        pendingAssetCount -= 1;
                        break;
                    case Field.AdChoicesLogo:
                        adChoicesLogoTexture = texture;
                        pendingAssetCount -= 1;
                        break;
                    case Field.MainImages:
                        // The list stays null until the first main image arrives. Images are added
                        // in the order their downloads complete, not in the order of their URLs.
                        if (imageTextures == null)
                        {
                            imageTextures = new List<Texture2D>();
                        }
                        imageTextures.Add(texture);
                        pendingAssetCount -= 1;
                        break;
                    default:
                        Debug.Log("Asset downloaded " + field.ToString());
                        break;
                }
                if (AllAssetsLoaded())
                {
                    OnAdAssetsLoaded.Invoke(this, EventArgs.Empty);
                }
            }));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        private void ClearTextures()
        {
            iconTexture = null;
            imageTextures = null;
            adChoicesLogoTexture = null;
        }

        /// <summary>
        /// True only when every scheduled asset has loaded successfully. It is also true before
        /// LoadAssets is called.
        /// </summary>
        private bool AllAssetsLoaded()
        {
            return pendingAssetCount == 0;
        }

        // Summary:
        //     Gets the image textures for the ad.
        //
        // Returns:
        //     The image texture for the ad.
        public List<Texture2D> GetImageTextures()
        {
            // Returns null before any main image has loaded and after a failure.
            return imageTextures;
        }

        // Summary:
        //     Gets the icon texture for the ad.
        //
        // Returns:
        //     The icon texture for the ad.
        public Texture2D GetIconTexture()
        {
            return iconTexture;
        }

        // Summary:
        //     Gets the AdChoices logo texture for the ad.
        //
        // Returns:
        //     The AdChoices logo texture for the ad.
        public Texture2D GetAdChoicesLogoTexture()
        {
            return adChoicesLogoTexture;
        }

        // Summary:
        //     Gets the star rating for the ad.
        //
        // Returns:
        //     The star rating for the ad.
        public double GetStarRating()
        {
            return adClient.GetStarRating();
        }

        // Summary:
        //     Gets the headline text for the ad.
        //
        // Returns:
        //     The headline text for the ad.
        public string GetHeadlineText()
        {
            return adClient.GetHeadlineText();
        }

        // Summary:
        //     Gets the body text for the ad.
        //
        // Returns:
        //     The body text for the ad.
        public string GetBodyText()
        {
            return adClient.GetBodyText();
        }

        // Summary:
        //     Gets the call to action text for the ad.
        //
        // Returns:
        //     The call to action text for the ad.
        public string GetCallToActionText()
        {
            return adClient.GetCallToActionText();
        }

        // Summary:
        //     Returns a string (USD, e.g.) representation of the app's price scaled to 1,000,000.
        //     For example, $4.99 in USD would be 4990000. If this is a free app, or pricing
        //     information is not available, returns 0.
        //
        // Returns:
        //     A string price.
        public string GetPrice()
        {
            return adClient.GetPrice();
        }

        // Summary:
        //     Returns the store name for this app. For example "App Store" or "Google Play".
        //
        // Returns:
        //     A store name.
        public string GetStore()
        {
            return adClient.GetStore();
        }

        // Summary:
        //     Returns the mediation adapter class name.
        //
        // Returns:
        //     The class name of the underlying android object for mediation adapter. Returns
        //     null if it doesn't mediate the ad request.
        public string MedationAdapterClassName()
        {
            return adClient.GetMediationAdapterClassName();
        }

        // Summary:
        //     Registers multiple GameObjects that the Google Mobile Ads SDK renders to.
        //
        // Parameters:
        //   gameObjects:
        //     The game objects to register
        public void RegisterImageGameObjects(List<GameObject> gameObjects)
        {
            // The same asset id is used for every object in the list. If the list is empty, the
            // extras are still read but nothing is registered.
            var assetId = adClient.GetExtras()["mainImage"];
            foreach (var _gameObject in gameObjects)
            {
                RegisterGameObject(_gameObject, assetId);
            }
        }

        // Summary:
        //     Registers the GameObject used for the ad's icon image.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterIconImageGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["icon"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's AdChoices logo image.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["adChoicesLogo"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's headline text.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterHeadlineTextGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["headline"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's body text.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterBodyTextGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["body"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's call to action text.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterCallToActionGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["call_to_action"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's price text.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterPriceGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["price"]);
        }

        // Summary:
        //     Registers the GameObject used for the ad's store text.
        //
        // Parameters:
        //   gameObject:
        //     The game object to register.
        public bool RegisterStoreGameObject(GameObject gameObject)
        {
            return RegisterGameObject(gameObject, adClient.GetExtras()["store"]);
        }

        private bool RegisterGameObject(GameObject target, string assetId)
        {
            // Any tracker already on the object is replaced, so only this ad records events for
            // it.
            var existingTracker = target.GetComponent<ImpressionTracker>();
            if (existingTracker != null)
            {
                // DestroyImmediate is needed because Destroy only takes effect at the end of the
                // frame. With Destroy, the GetComponent call below could still return the old
                // tracker.
                UnityEngine.Object.DestroyImmediate(existingTracker);
            }

            target.AddComponent<ImpressionTracker>();
            var tracker = target.GetComponent<ImpressionTracker>();

            // The tracker is added to the list before Initialize runs, so a tracker that fails to
            // initialize has to be removed again in the catch block.
            trackers.Add(tracker);
            tracker.ImpressionRecorded += HandleImpressionRecorded;
            tracker.PointerGestureDetected += HandlePointerGesture;

            try
            {
                tracker.Initialize(assetId);
                return true;
            }
            catch (InvalidOperationException exception)
            {
                // The failed tracker's event handlers stay attached, but it is removed from the
                // list and its component is destroyed.
                UnityEngine.Object.Destroy(tracker);
                trackers.Remove(tracker);
                UnityEngine.Debug.Log("Register failed " + exception.Message);
                return false;
            }
        }

        // Summary:
        //     To remove the NativeAppInstallAd object when the object is no longer needed.
        public void Destroy()
        {
            // Textures are Unity objects that garbage collection does not free, so they are
            // destroyed explicitly. The fields are not set to null, so the getters still return
            // the destroyed objects afterwards.
            if (iconTexture != null)
            {
                UnityEngine.Object.Destroy(iconTexture);
            }

            if (adChoicesLogoTexture != null)
            {
                UnityEngine.Object.Destroy(adChoicesLogoTexture);
            }

            if (imageTextures != null)
            {
                foreach (var imageTexture in imageTextures)
                {
                    UnityEngine.Object.Destroy(imageTexture);
                }
            }
        }

        ~NativeAppInstallAd()
        {
            // Finalizers run on the garbage collector's thread, and the Unity object API may only
            // be called from the main thread. Destroy is therefore queued to run in Update.
            MobileAdsEventExecutor.ExecuteInUpdate(() =>
            {
                Destroy();
            });
        }

        private void HandleImpressionRecorded(object sender, EventArgs eventArgs)
        {
            if (sender is ImpressionTracker)
            {
                var tracker = (ImpressionTracker) sender;
                var summary = ObjectExporter.BuildSummary(tracker, trackers);

                // The impression is reported once across all registered objects. If the client
                // accepts the summary, every tracker stops tracking, so no second impression is
                // reported.
                if (adClient.TryRecordImpression(summary))
                {
                    foreach (var registeredTracker in trackers)
                    {
                        // Registered objects may have been destroyed since, and Unity's overloaded
                        // null check treats a destroyed component as null.
                        if (registeredTracker != null)
                            registeredTracker.StopTracking();
                    }
                }
            }
        }

        private void HandlePointerGesture(object sender, AssetLoadFailedEventArgs gestureArgs)
        {
            if (sender is ImpressionTracker)
            {
                var tracker = (ImpressionTracker) sender;

                var report = ObjectExporter.BuildObjectReport(tracker, trackers, gestureArgs.Start, gestureArgs.End);
                var delta = ObjectExporter.GetPositionDelta(gestureArgs.Start, gestureArgs.End);
                adClient.RecordClick(report);
                adClient.RecordClickDelta(delta);
            }
        }
    }
}
