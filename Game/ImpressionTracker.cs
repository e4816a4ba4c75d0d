/*
 * Tracks whether this GameObject is on screen, reports impressions, and reports press-and-release
 * pointer gestures made on it. Initialize checks for a collider, stores the id and may start
 * polling every 0.1 s. OnBecameVisible restarts polling, while OnBecameInvisible and StopTracking
 * cancel it, and StopTracking's flag also keeps later visibility callbacks from restarting it.
 * Update keeps a smoothed frame rate and raycasts at mouse down and mouse up.
 * MeasureScreenCoverage clips the collider bounds to the screen and probes a grid of raycasts. The
 * 2D and 3D raycasts check the other physics system for occluders and fall back to UI graphic
 * raycasting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu ("")]
[HideInInspector]
[DisallowMultipleComponent]
internal sealed class ImpressionTracker : MonoBehaviour
{
    /// <summary>
    /// Used both as the InvokeRepeating polling interval and as the smoothing weight in Update.
    /// </summary>
    private const float VisibilityPollingFrequencySeconds = 0.1f;
    /// <summary>
    /// Divisor that turns each clipped screen span into a probe step in MeasureScreenCoverage.
    /// </summary>
    private const int ProbeSpansPerAxis = 5;
    private float _frameRate;
    /// <summary>
    /// Exponential moving average of Time.deltaTime; _frameRate holds its reciprocal.
    /// </summary>
    private float _smoothedFrameTime;
    /// <summary>
    /// Set only by StopTracking and cleared in Start; while set, OnBecameVisible does not restart
    /// polling and CheckForImpression returns early.
    /// </summary>
    private bool _isStopped = false;

    /// <summary>
    /// Position and time of the last unobstructed press; paired with the release in
    /// ReportPointerGesture.
    /// </summary>
    private PositionRadius _pressDetails;
    private string _impressionId;
    /// <summary>
    /// True when the object has no 3D Collider but has a Collider2D, which selects 2D bounds and 2D
    /// raycasts everywhere; a 3D collider wins when both exist.
    /// </summary>
    private bool _uses2DCollider = false;
    /// <summary>
    /// Set only by an unobstructed press and cleared on every release, so a press that started
    /// elsewhere never produces a gesture.
    /// </summary>
    private bool _isPressOnObject = false;
    private EventHandler<EventArgs> _impressionHandler;
    private EventHandler<AssetLoadFailedEventArgs> _pointerGestureHandler;

    internal event EventHandler<EventArgs> ImpressionRecorded
    {
        // Lock-free add: combine the snapshot with the new handler and publish it only if the
        // field still equals the snapshot; otherwise retry from the value another thread stored,
        // so concurrent subscriptions are not lost.
        add
        {
            EventHandler<EventArgs> handler;
            EventHandler<EventArgs> currentImpressionHandler = this._impressionHandler;
            do
            {
                handler = currentImpressionHandler;
                EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                currentImpressionHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._impressionHandler, newHandler, handler);
            } while (currentImpressionHandler != handler);
        }

        // Same compare-and-retry loop, using Delegate.Remove to drop the handler.
        remove
        {
            EventHandler<EventArgs> handler;
            EventHandler<EventArgs> currentImpressionHandler = this._impressionHandler;
            do
            {
                handler = currentImpressionHandler;
                EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                currentImpressionHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._impressionHandler, newHandler, handler);
            } while (currentImpressionHandler != handler);
        }
    }

    /// <summary>
    /// Same lock-free add and remove pattern as ImpressionRecorded, for the gesture handler.
    /// </summary>
    internal event EventHandler<AssetLoadFailedEventArgs> PointerGestureDetected
    {
        add
        {
            EventHandler<AssetLoadFailedEventArgs> handler;
            EventHandler<AssetLoadFailedEventArgs> currentPointerGestureHandler = this._pointerGestureHandler;
            do
            {
                handler = currentPointerGestureHandler;
                EventHandler<AssetLoadFailedEventArgs> newHandler = (EventHandler<AssetLoadFailedEventArgs>)Delegate.Combine(handler, value);
                currentPointerGestureHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._pointerGestureHandler, newHandler, handler);
            } while (currentPointerGestureHandler != handler);
        }

        remove
        {
            EventHandler<AssetLoadFailedEventArgs> handler;
            EventHandler<AssetLoadFailedEventArgs> currentPointerGestureHandler = this._pointerGestureHandler;
            do
            {
                handler = currentPointerGestureHandler;
                EventHandler<AssetLoadFailedEventArgs> newHandler = (EventHandler<AssetLoadFailedEventArgs>)Delegate.Remove(handler, value);
                currentPointerGestureHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._pointerGestureHandler, newHandler, handler);
            } while (currentPointerGestureHandler != handler);
        }
    }

    /// <summary>
    /// Updated every frame from the smoothed frame time, so it lags sudden frame-time changes.
    /// </summary>
    internal float FrameRate
    {
        get
        {
            return this._frameRate;
        }
    }

    internal string ImpressionId
    {
        get
        {
            return this._impressionId;
        }
    }

    /// <summary>
    /// Start runs before the first Update, so a StopTracking call made before Start has its flag
    /// cleared here.
    /// </summary>
    public void Start()
    {
        this._smoothedFrameTime = 0.0f;

        this._isStopped = false;
    }

    /// <summary>
    /// Throws unless the object has a Collider or Collider2D.
    /// </summary>
    public void Initialize(string impressionId)
    {
        if (this.GetComponent<Collider>() == null)
        {
            if (this.GetComponent<Collider2D>() == null)
            {
                throw new InvalidOperationException("The VisibilityPoller script should only be attached to a " +
                    "GameObject with a UI.Canvas component in its hierarchy, or to one with a Collider or Collider2D " +
                    "component.");
            }

            this._uses2DCollider = true;
        }

        this._impressionId = impressionId;

        // Unity sends OnBecameVisible and OnBecameInvisible only to objects with a Renderer, so
        // without one polling starts now and runs until cancelled; a renderer that is not yet
        // visible waits for OnBecameVisible.
        Renderer _renderer = this.GetComponent<Renderer> ();
        if (_renderer == null)
        {
            this.InvokeRepeating ("CheckForImpression", 0.0f, VisibilityPollingFrequencySeconds);
        }
        else if (_renderer.isVisible)
        {
            this.InvokeRepeating ("CheckForVisibility", 0.0f, VisibilityPollingFrequencySeconds);
        }
    }

    public void Update()
    {
        // Moves the average a tenth of the way to the new frame time: 0.02 with a 0.03 frame gives
        // 0.021, so about 47.6 fps; starting from 0, the first frames report a high rate until it
        // converges.
        this._smoothedFrameTime += (Time.deltaTime - this._smoothedFrameTime) * VisibilityPollingFrequencySeconds;
        this._frameRate = 1.0f / this._smoothedFrameTime;

        // Button 0 is the primary button.
        if (Input.GetMouseButtonDown(0))
        {
            HitResult pressTrack = this._uses2DCollider ?
                this.RaycastScreenPoint2D(Input.mousePosition) : this.RaycastScreenPoint3D(Input.mousePosition);

            if (pressTrack == HitResult.UnobstructedHit)
            {
                this._isPressOnObject = true;
                PositionRadius pressDetails = default(PositionRadius);
                pressDetails.Center = Input.mousePosition;
                // Time.time is in seconds; stored in milliseconds.
                pressDetails.TimeMilliseconds = Time.time * 1000.0f;
                this._pressDetails = pressDetails;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            HitResult releaseTrack = this._uses2DCollider ?
                this.RaycastScreenPoint2D(Input.mousePosition) : this.RaycastScreenPoint3D(Input.mousePosition);

            // A gesture needs both the press and the release to land unobstructed on this object.
            if (this._isPressOnObject && releaseTrack == HitResult.UnobstructedHit)
            {
                PositionRadius releaseDetails = default(PositionRadius);
                releaseDetails.Center = Input.mousePosition;
                releaseDetails.TimeMilliseconds = Time.time * 1000.0f;
                this.ReportPointerGesture(this._pressDetails, releaseDetails);
            }

            // Cleared on every release, whether or not a gesture was reported.
            this._isPressOnObject = false;
        }
    }

    public void OnDestroy()
    {
        // CancelInvoke stops every InvokeRepeating started on this component.
        this.CancelInvoke();
    }

    /// <summary>
    /// Polling restarts each time the renderer comes into view of any camera.
    /// </summary>
    public void OnBecameVisible()
    {
        if (!this._isStopped)
        {
            this.InvokeRepeating("CheckForImpression", 0.0f, VisibilityPollingFrequencySeconds);
        }
    }

    public void OnBecameInvisible()
    {
        this.CancelInvoke();
    }

    public void StopTracking()
    {
        // Cancel first, then set the flag that also keeps OnBecameVisible from restarting polling.
        this.CancelInvoke();
        this._isStopped = true;
    }

    /// <summary>
    /// ScreenCoverage is the fraction of the screen the bounds cover after clipping to the screen.
    /// UnobstructedFraction is the fraction of probes on this object that are unobstructed. Both stay 0
    /// without a collider.
    /// </summary>
    internal Dimensions MeasureScreenCoverage()
    {
        Camera camera = CameraUtility.GetCurrentCamera();
        GameObject trackedObject = this.gameObject;
        Dimensions retVal = default(Dimensions);
        retVal.ScreenCoverage = 0.0f;
        retVal.UnobstructedFraction = 0.0f;

        if (trackedObject == null)
        {
            return retVal;
        }

        // Without either collider type there are no bounds to measure, so both values stay 0.
        if (trackedObject.GetComponent<Collider>() == null && trackedObject.GetComponent<Collider2D>() == null)
        {
            return retVal;
        }

        Bounds boundsOfGameObject = this._uses2DCollider ?
            trackedObject.GetComponent<Collider2D>().bounds : trackedObject.GetComponent<Collider>().bounds;

        Vector3 boundsMinInPixels = CameraUtility.GetScreenMin(trackedObject, camera, boundsOfGameObject);
        Vector3 boundsMaxInPixels = CameraUtility.GetScreenMax(trackedObject, camera, boundsOfGameObject);

        // Clips the bounds to the screen: x from -50 to 300 on an 800 px screen becomes 0 to 300.
        float minX = Math.Max(0.0f, boundsMinInPixels.x);
        float minY = Math.Max(0.0f, boundsMinInPixels.y);
        float maxX = Math.Min(Screen.width, boundsMaxInPixels.x);
        float maxY = Math.Min(Screen.height, boundsMaxInPixels.y);

        float visibleArea = 0.0f;
        float maxWidth = maxX - minX;
        float maxHeight = maxY - minY;
        // A negative extent means the bounds lie fully off one side, so the area stays 0; on
        // 800x600 a clipped 200x150 gives 30000 / 480000 = 0.0625.
        if (maxWidth >= 0.0f && maxHeight >= 0.0f)
        {
            visibleArea = maxWidth * maxHeight;
        }

        retVal.ScreenCoverage = visibleArea / (Screen.width * Screen.height);

        // These are step lengths of one fifth of the span, so each axis gets about six probes (200
        // px gives steps of 40). A span under 5 px gives 0, and UnobstructedFraction stays 0.
        int stepSizeX = (int)((maxX - minX) / ProbeSpansPerAxis);
        int stepSizeY = (int)((maxY - minY) / ProbeSpansPerAxis);

        if (stepSizeX > 0 && stepSizeY > 0)
        {
            retVal.UnobstructedFraction = this._uses2DCollider ?
                calcUnobstructedFraction2D(minX, maxX, minY, maxY, stepSizeX, stepSizeY) :
                calcUnobstructedFraction3D(minX, maxX, minY, maxY, stepSizeX, stepSizeY);
        }

        return retVal;
    }

    public HitResult RaycastScreenPoint2D(Vector3 screenPoint)
    {
        // Casts through the current camera and takes the first 2D collider on the ray.
        Ray ray = CameraUtility.GetCurrentCamera().ScreenPointToRay(screenPoint);
        RaycastHit2D hit2D = Physics2D.GetRayIntersection(ray);
        if (hit2D.collider != null)
        {
            // Any other 2D collider in front counts as covering this one.
            if (hit2D.collider != this.GetComponent<Collider2D>())
            {
                return HitResult.ObstructedHit;
            }

            RaycastHit hit;
            // A 3D collider at the same or a nearer distance along the ray counts as covering the
            // 2D hit.
            bool hiddenBehind3D = Physics.Raycast(ray, out hit, float.PositiveInfinity) &&
                hit2D.distance >= hit.distance;

            return hiddenBehind3D ? HitResult.ObstructedHit : HitResult.UnobstructedHit;
        }

        RaycastHit2D[] allHits = Physics2D.GetRayIntersectionAll(ray);
        foreach (RaycastHit2D candidate in allHits)
        {
            if (candidate.collider == this.GetComponent<Collider>())
            {
                return HitResult.ObstructedHit;
            }
        }

        // When no 2D collider decides the result, UI graphics under the point decide it.
        return this.RaycastUserInterface(screenPoint);
    }

    private HitResult RaycastUserInterface(Vector3 screenPoint)
    {
        // Uses the nearest GraphicRaycaster up the hierarchy; without one or without a current
        // EventSystem the result is Miss.
        GraphicRaycaster raycaster = this.GetComponentInParent<GraphicRaycaster>();
        EventSystem eventSystem = EventSystem.current;
        if (raycaster == null || eventSystem == null)
        {
            return HitResult.Miss;
        }

        PointerEventData pointerData = new PointerEventData(eventSystem);
        pointerData.position = screenPoint;
        List<RaycastResult> results = new List<RaycastResult>();
        // Fills results with graphics under the point on that raycaster's canvas.
        raycaster.Raycast(pointerData, results);

        int highestDepth = int.MinValue;
        GameObject topObject = null;
        bool containsThis = false;
        foreach (RaycastResult result in results)
        {
            // The result with the greatest depth is drawn last, so it is topmost; on a tie the
            // earlier result wins.
            if (result.depth > highestDepth)
            {
                highestDepth = result.depth;
                topObject = result.gameObject;
            }

            if (result.gameObject == this.gameObject)
            {
                containsThis = true;
            }
        }

        // Miss when this object is not among the results, UnobstructedHit only when it is topmost,
        // ObstructedHit otherwise.
        if (!containsThis)
        {
            return HitResult.Miss;
        }

        if (topObject == this.gameObject)
        {
            return HitResult.UnobstructedHit;
        }

        return HitResult.ObstructedHit;
    }

    public HitResult RaycastScreenPoint3D(Vector3 screenPoint)
    {
        Ray ray = CameraUtility.GetCurrentCamera().ScreenPointToRay(screenPoint);
        RaycastHit hit;
        // The first test passes when this collider is the nearest 3D hit; otherwise this
        // collider's own Raycast fills hit with the distance to it, and that distance is used for
        // the 2D comparison.
        if ((Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider == this.GetComponent<Collider>()) ||
            this.gameObject.GetComponent<Collider>().Raycast(ray, out hit, float.PositiveInfinity))
        {
            RaycastHit2D hit2D = Physics2D.GetRayIntersection(ray);
            // A 2D collider at the same or a nearer distance makes this object count as covered.
            bool hiddenBehind2D = hit2D.collider != null && hit2D.distance <= hit.distance;

            return hiddenBehind2D ? HitResult.ObstructedHit : HitResult.UnobstructedHit;
        }

        // When the ray misses this collider, UI graphics under the point decide the result.
        return this.RaycastUserInterface(screenPoint);
    }

    /// <summary>
    /// Walks a grid from the min corner in whole-pixel steps up to and including max where reached;
    /// misses are not counted, so 30 hits with 24 unobstructed give 0.8.
    /// </summary>
    private float calcUnobstructedFraction2D(
        float minX,
        float maxX,
        float minY,
        float maxY,
        int stepSizeX,
        int stepSizeY)
    {
        float x;
        float y = minY;
        float unobstructedHits = 0.0f;
        float hits = 0.0f;
        HitResult track;

        while (y <= maxY)
        {
            x = minX;

            while (x <= maxX)
            {
                track = this.RaycastScreenPoint2D(new Vector3(x, y, 0.0f));

                if (track == HitResult.ObstructedHit)
                {
                    hits++;
                }
                else if (track == HitResult.UnobstructedHit)
                {
                    hits++;
                    unobstructedHits++;
                }

                x += stepSizeX;
            }

            y += stepSizeY;
        }

        return unobstructedHits / hits;
    }

    /// <summary>
    /// Same grid walk as the 2D version, using 3D raycasts.
    /// </summary>
    private float calcUnobstructedFraction3D(
        float minX,
        float maxX,
        float minY,
        float maxY,
        int stepSizeX,
        int stepSizeY)
    {
        float x;
        float y = minY;
        float unobstructedHits = 0.0f;
        float hits = 0.0f;
        HitResult track;

        while (y <= maxY)
        {
            x = minX;

            while (x <= maxX)
            {
                track = this.RaycastScreenPoint3D(new Vector3(x, y, 0.0f));

                if (track == HitResult.ObstructedHit)
                {
                    hits++;
                }
                else if (track == HitResult.UnobstructedHit)
                {
                    hits++;
                    unobstructedHits++;
                }

                x += stepSizeX;
            }

            y += stepSizeY;
        }

        return unobstructedHits / hits;
    }

    private bool _collidesWithCanvas()
    {
        // Size is the rect scaled by lossyScale; the corner adds anchoredPosition to the world
        // position and flips y against the screen height.
        RectTransform rt = this.GetComponent<RectTransform>();
        Vector2 size = Vector2.Scale(rt.rect.size, rt.lossyScale);

        float x = rt.position.x + rt.anchoredPosition.x;
        float y = Screen.height - rt.position.y - rt.anchoredPosition.y;

        Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
        Rect objectRect = new Rect(x, y, size.x, size.y);

        // True when the built rect overlaps the screen rect at all.
        if (screenRect.Overlaps(objectRect, false))
        {
            return true;
        }

        return false;
    }

    private bool _isColliderObjectVisible()
    {
        Camera camera = CameraUtility.GetCurrentCamera();
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        Bounds boundsOfGameObject = this._uses2DCollider ?
            this.GetComponent<Collider2D>().bounds : this.GetComponent<Collider>().bounds;

        Vector3 min = CameraUtility.GetScreenMin(this.gameObject, camera, boundsOfGameObject);
        Vector3 max = CameraUtility.GetScreenMax(this.gameObject, camera, boundsOfGameObject);
        // Width and height of the bounds after clipping to the screen.
        float xOffset = Math.Min(Screen.width, max.x) - Math.Max(0.0f, min.x);
        float yOffset = Math.Min(Screen.height, max.y) - Math.Max(0.0f, min.y);
        // Rejects objects whose clipped extent is at most 1% of the screen on either axis: on a
        // 1920 px wide screen it must be wider than 19.2 px.
        if (xOffset <= 0.01f * Screen.width || yOffset <= 0.01f * Screen.height)
        {
            return false;
        }

        // UI elements count as visible when their rect overlaps the screen; other objects need
        // their world bounds inside the camera frustum.
        if (CameraUtility.IsUiElement(this.gameObject) && _collidesWithCanvas())
        {
            return true;
        }

        if (GeometryUtility.TestPlanesAABB(planes, boundsOfGameObject))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Called by name through InvokeRepeating, so renaming it silently stops polling; it raises
    /// ImpressionRecorded on every poll while the object stays visible, not just once.
    /// </summary>
    private void CheckForImpression()
    {
        if (this._isStopped)
        {
            return;
        }

        if (this._isColliderObjectVisible())
        {
            this._impressionHandler(this, EventArgs.Empty);
        }
    }

    private void ReportPointerGesture(
        PositionRadius oldDetails,
        PositionRadius newDetails)
    {
        // Carries the press details as Start and the release details as End.
        AssetLoadFailedEventArgs gestureArgs = new AssetLoadFailedEventArgs();
        gestureArgs.End = newDetails;
        gestureArgs.Start = oldDetails;
        _pointerGestureHandler(this, gestureArgs);
    }
}
