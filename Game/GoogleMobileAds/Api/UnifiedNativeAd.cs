using System;
using System.Collections.Generic;

using UnityEngine;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Wraps an IAdRecord, holds the textures it downloads and the ImpressionTracker components it
    /// attaches, and forwards tracker events back to the client. Textures are Unity objects, so
    /// they stay in memory until Destroy() runs.
    /// </summary>
    public class UnifiedNativeAd
    {
        // Lists of all the native components trackers that have been attached in this class instance.
        private List<ImpressionTracker> _trackers;

        private IAdRecord _client;
        private Texture2D _texIcon;
        private List<Texture2D> _texMainImages;
        private Texture2D _texAdChoices;
        private bool _errorOccurred = false;

        // State
        private int _imageAssetsRemainingCount;

        /// <summary>
        /// Selects which texture slot a finished download fills.
        /// </summary>
        private enum Field
        {
            MainImages,
            Icon,
            AdChoicesLogo
        }

        internal UnifiedNativeAd(IAdRecord client)
        {
            this._client = client;
            this._trackers = new List<ImpressionTracker>();
            CameraUtility.CheckInitialization();
        }

        /// <summary>
        /// Raised when the ad has finished loading assets via LoadAssets().
        /// </summary>
        internal event EventHandler<EventArgs> OnAdAssetsLoaded;

        /// <summary>
        /// Raised when the requested ad assets fail to load via LoadAssets().
        /// </summary>
        internal event EventHandler<AdFailedToLoadEventArgs> OnAdAssetFailedToLoad;

        /// <summary>
        /// Downloads the image assets asynchronously.
        /// The loaded assets will be ready for display after OnAdAssetsLoaded() event is raised by this class.
        /// </summary>
        internal void LoadAssets()
        {
            List<Action> actions = new List<Action>();

            foreach (var imageUrl in _client.GetImageUrls())
            {
                if (!String.IsNullOrEmpty(imageUrl))
                {
                    // A C# foreach variable is fresh on each pass, so each queued action downloads
                    // its own URL.
                    actions.Add(() => _UpdateTexture(Field.MainImages, imageUrl));
                }
            }
            String iconURL = _client.GetIconUrl();
            if (!String.IsNullOrEmpty(iconURL))
            {
                actions.Add(() => _UpdateTexture(Field.Icon, iconURL));
            }
            String adChoicesLogoURL = _client.GetAdChoicesLogoUrl();
            if (!String.IsNullOrEmpty(adChoicesLogoURL))
            {
                actions.Add(() => _UpdateTexture(Field.AdChoicesLogo, adChoicesLogoURL));
            }
            // The count is set before any download is queued, and ExecuteInUpdate runs the actions
            // in a later Update. No completion can therefore see a partial count. Example: two
            // main image URLs plus an icon and a logo give 4. If no URL is non-empty, the count is
            // 0, nothing is downloaded and neither event is raised from here.
            _imageAssetsRemainingCount = actions.Count;
            foreach (Action action in actions)
            {
                MobileAdsEventExecutor.ExecuteInUpdate(action);
            }
        }

        /// <summary>
        /// Starts a coroutine that downloads an image and updates the texture.
        /// </summary>
        private void _UpdateTexture(Field field, String url)
        {
            // Download the image.
            MobileAdsEventExecutor.instance.StartCoroutine(CameraUtility.DownloadTexture(url, delegate (Texture2D texture)
            {
                // A failed download does not decrement the count, so after any failure the count
                // never reaches zero and OnAdAssetsLoaded is not raised.
                if (texture == null)
                {
                    // Failed to download image. The textures already downloaded are destroyed
                    // before they are dropped.
                    Destroy();
                    _ReleaseTextures();
                    AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs();
                    args.Message = string.Format("Could not update texture for field {0}", field.ToString());
                    Debug.Log("Could not update texture for field " + field.ToString());
                    // Send a failure notification if we haven't already.
                    if (!_errorOccurred)
                    {
                        OnAdAssetFailedToLoad(this, args);
                        _errorOccurred = true;
                    }
                    return;

                }
                else
                {
                    switch (field)
                    {
                        case Field.MainImages:
                            // The list is created on the first main image, so GetImageTextures()
                            // returns null until then. Images are appended in the order their
                            // downloads finish, not the order of their URLs.
                            if (_texMainImages == null)
                            {
                                _texMainImages = new List<Texture2D>();
                            }
                            // Store a reference to the texture that was updated to ensure proper deallocation.
                            _texMainImages.Add(texture);
                            _imageAssetsRemainingCount--;
                            break;
                        case Field.Icon:
                            _texIcon = texture;
                            _imageAssetsRemainingCount--;
                            break;
                        case Field.AdChoicesLogo:
                            _texAdChoices = texture;
                            _imageAssetsRemainingCount--;
                            break;
                    }
                }

                // Checked after every successful download. Each download decrements the count
                // once, so the event fires once, when the last one arrives.
                if (IsReady())
                {
                    OnAdAssetsLoaded(this, EventArgs.Empty);
                }
            }));
        }

        private void _ReleaseTextures()
        {
            _texIcon = null;
            _texMainImages = null;
            _texAdChoices = null;
        }

        private bool IsReady()
        {
            return _imageAssetsRemainingCount == 0;
        }

        /// <summary>
        /// Gets the downloaded main image textures, which can be used immediately after loading.
        /// This function will return null if called before the assets have downloaded.
        /// </summary>
        public List<Texture2D> GetImageTextures()
        {
            // This is the live list, not a copy. The caller sees images appended later and gets
            // null after a failure.
            return _texMainImages;
        }

        /// <summary>
        /// Gets the downloaded icon image, which can be used immediately after loading.
        /// This function will return null if called before the assets have downloaded.
        /// </summary>
        public Texture2D GetIconTexture()
        {
            return _texIcon;
        }

        /// <summary>
        /// Gets the downloaded 'AdChoices' image, which can be used immediately after loading.
        /// This function will return null if called before the assets have downloaded.
        /// </summary>
        public Texture2D GetAdChoicesLogoTexture()
        {
            return _texAdChoices;
        }

        /// <summary>
        /// Gets the value of the star rating.
        /// </summary>
        public double GetStarRating()
        {
            return _client.GetStarRating();
        }

        /// <summary>
        /// Gets the value of the headline asset.
        /// </summary>
        public string GetHeadlineText()
        {
            return _client.GetHeadlineText();
        }

        /// <summary>
        /// Gets the value of the body asset.
        /// </summary>
        public string GetBodyText()
        {
            return _client.GetBodyText();
        }

        /// <summary>
        /// Gets the value of the callToAction asset.
        /// </summary>
        public string GetCallToActionText()
        {
            return _client.GetCallToActionText();
        }

        /// <summary>
        /// Gets the value of the advertiser asset.
        /// </summary>
        public string GetAdvertiserText()
        {
            return _client.GetAdvertiserText();
        }

        /// <summary>
        /// Gets the value of the price asset.
        /// </summary>
        public string GetPrice()
        {
            return _client.GetPrice();
        }

        /// <summary>
        /// Gets the value of the store asset.
        /// </summary>
        public string GetStore()
        {
            return _client.GetStore();
        }

        /// <summary>
        /// Gets the class name for the native ad mediation adapter that rendered the native ad.
        /// </summary>
        /// <returns>The medation adapter class name.</returns>
        public string MedationAdapterClassName()
        {
            return _client.GetMediationAdapterClassName();
        }

        /// <summary>
        /// Registers the main image GameObjects for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObjects">The list of GameObejcts containing the creative's main image.</param>
        public void RegisterImageGameObjects(List<GameObject> gameObjects)
        {
            // Every main image GameObject is registered under this one class name, looked up once.
            string className = _client.GetExtras()[Constants.UnifiedNativeMainImageClassKey];

            foreach (GameObject gameObject in gameObjects)
            {
                _RegisterAsset(gameObject, className);
            }
        }

        /// <summary>
        /// Registers the icon GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The GameObject containing the creative's icon image.</param>
        public bool RegisterIconImageGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeIconKey]);
        }

        /// <summary>
        /// Registers the AdChoices logo GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The GameObject containing the creative's AdChoices logo.</param>
        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeAdChoicesKey]);
        }

        /// <summary>
        /// Registers the headline text GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The headline text GameObject.</param>
        public bool RegisterHeadlineTextGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeHeadlineKey]);
        }

        /// <summary>
        /// Registers the body text GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The body text GameObject.</param>
        public bool RegisterBodyTextGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeBodyKey]);
        }

        /// <summary>
        /// Registers the call to action GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The call to action GameObject.</param>
        public bool RegisterCallToActionGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeCallToActionKey]);
        }

        /// <summary>
        /// Registers the advertiser text GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The advertiser text GameObject.</param>
        public bool RegisterAdvertiserTextGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeAdvertiserKey]);
        }

        /// <summary>
        /// Registers the price text GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The price text GameObject.</param>
        public bool RegisterPriceGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativePriceKey]);
        }

        /// <summary>
        /// Registers the store GameObject for native ad impression and click measurement.
        /// </summary>
        /// <param name="gameObject">The store GameObject.</param>
        public bool RegisterStoreGameObject(GameObject gameObject)
        {
            return _RegisterAsset(gameObject, _client.GetExtras()[Constants.UnifiedNativeStoreKey]);
        }

        private bool _RegisterAsset(GameObject gameObject, string className)
        {
            ImpressionTracker existingTracker = gameObject.GetComponent<ImpressionTracker>();
            // DestroyImmediate is used instead of Destroy because Destroy is deferred to the end
            // of the frame. The old tracker would still be attached and could be returned by the
            // GetComponent call below instead of the new one.
            if (existingTracker != null)
            {
                // Replace any tracker that is already attached to the GameObject.
                UnityEngine.Object.DestroyImmediate(existingTracker);
            }

            // Attach a new tracker to the GameObject and track it locally.
            gameObject.AddComponent<ImpressionTracker>();
            ImpressionTracker tracker = gameObject.GetComponent<ImpressionTracker>();
            // The tracker is listed and its handlers are attached before Initialize. It is
            // unlisted again only if Initialize throws InvalidOperationException, which is the
            // only failure that returns false.
            _trackers.Add(tracker);

            // Set unified native ad callbacks.
            tracker.ImpressionRecorded += impressionRecorded;
            tracker.PointerGestureDetected += pointerGestureDetected;

            // Send the GameObject to the native ad object.
            try
            {
                tracker.Initialize(className);
                return true;
            }
            catch (InvalidOperationException exception)
            {
                Debug.Log("Registering a native ad asset failed: " + exception.Message);
                _trackers.Remove(tracker);
                // Destroy is deferred, so the failed tracker stays on the GameObject until the end
                // of the frame. It is already out of _trackers, so summaries no longer include
                // it.
                UnityEngine.Object.Destroy(tracker);
                return false;
            }
        }

        /// <summary>
        /// Releases the resources of this ad. Call this method when the ad is ready for release otherwise the memory usage
        /// of the main and asset images downloaded in-memory will not be reclaimed.
        /// </summary>
        public void Destroy()
        {
            // Destroy all textures associated with this ad.
            if (_texIcon != null)
                UnityEngine.Object.Destroy(_texIcon);

            if (_texMainImages != null)
                foreach (Texture2D texture in _texMainImages)
                    UnityEngine.Object.Destroy(texture);

            if (_texAdChoices != null)
                UnityEngine.Object.Destroy(_texAdChoices);
        }

        /// <summary>
        /// Unifieds native ad finalizer.
        /// </summary>
        ~UnifiedNativeAd()
        {
            // Finalizers run off Unity's main thread, where Unity objects cannot be destroyed. The
            // release is queued to run in Update instead.
            MobileAdsEventExecutor.ExecuteInUpdate(() =>
            {
                Destroy();
            });
        }

        // Handles a recorded impression. Forwards info to the client and stops tracking once it is accepted.
        private void impressionRecorded(System.Object sender, System.EventArgs arg)
        {
            if (sender is ImpressionTracker)
            {
                ImpressionTracker tracker = (ImpressionTracker)sender;
                Dictionary<string, object> summary = ObjectExporter.BuildSummary(tracker, _trackers);
                // If the client does not accept the impression, all trackers keep tracking, so a
                // later impression can be reported again.
                if (!_client.TryRecordImpression(summary))
                {
                    return;
                }

                // Stop tracking every registered asset that still exists.
                foreach (ImpressionTracker registeredTracker in _trackers)
                {
                    // Trackers whose GameObjects were destroyed stay in the list, and Unity's ==
                    // reports them as null, so they are skipped.
                    if (registeredTracker != null)
                    {
                        registeredTracker.StopTracking();
                    }
                }
            }
        }

        // Handles a pointer gesture detected on a registered asset. Forwards info to the client.
        private void pointerGestureDetected(System.Object sender, AssetLoadFailedEventArgs arg)
        {
            if (sender is ImpressionTracker)
            {
                ImpressionTracker tracker = (ImpressionTracker)sender;
                // The gesture position from the event is used both to build the report and to
                // compute the position delta. Both results are passed to the client without
                // checking the outcome.
                Dictionary<string, object> report = ObjectExporter.BuildObjectReport(tracker, _trackers, arg.Start, arg.End);
                Dictionary<string, string> delta = ObjectExporter.GetPositionDelta(arg.Start, arg.End);
                _client.RecordClick(report);
                _client.RecordClickDelta(delta);
            }
        }
    }
}
