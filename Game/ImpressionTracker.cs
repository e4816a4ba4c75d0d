using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Polls whether this object is on screen and raises ImpressionRecorded while it is. It also turns
/// a press and release that both land unobstructed on it into a PointerGestureDetected event. The
/// object needs a Collider or a Collider2D, and Initialize must run before any measuring or hit
/// testing.
/// </summary>
[AddComponentMenu ("")]
[HideInInspector]
[DisallowMultipleComponent]
internal sealed class ImpressionTracker : MonoBehaviour
{
    private const float VisibilityPollingFrequencySeconds = 0.1f;
    private const int StepSizePixels = 5;
    private float _visibleAreaFraction;
    private float _pollingTimeB;
    private bool _isActivated = false;

    private PositionRadius _eventDetails;
    private string _adViewPixelSizes;
    private bool _displayingRectangle = false;
    private bool _reportImpressions = false;
    private EventHandler<EventArgs> _impressionHandler;
    private EventHandler<AssetLoadFailedEventArgs> _visibilityChangedHandler;

    internal event EventHandler<EventArgs> ImpressionRecorded
    {
        add
        {
            EventHandler<EventArgs> handler;
            EventHandler<EventArgs> currentImpressionHandler = this._impressionHandler;
            // Retries until no other thread swapped the delegate between the read and the
            // exchange, so concurrent subscriptions are not lost.
            do
            {
                handler = currentImpressionHandler;
                EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                currentImpressionHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._impressionHandler, newHandler, handler);
            } while (currentImpressionHandler != handler);
        }

        remove
        {
            EventHandler<EventArgs> handler;
            EventHandler<EventArgs> currentImpressionHandler = this._impressionHandler;
            // Same retry loop as add, so a concurrent add is not undone by this removal.
            do
            {
                handler = currentImpressionHandler;
                EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                currentImpressionHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._impressionHandler, newHandler, handler);
            } while (currentImpressionHandler != handler);
        }
    }

    internal event EventHandler<AssetLoadFailedEventArgs> PointerGestureDetected
    {
        add
        {
            EventHandler<AssetLoadFailedEventArgs> handler;
            EventHandler<AssetLoadFailedEventArgs> currentVisibilityChangedHandler = this._visibilityChangedHandler;
            do
            {
                handler = currentVisibilityChangedHandler;
                EventHandler<AssetLoadFailedEventArgs> newHandler = (EventHandler<AssetLoadFailedEventArgs>)Delegate.Combine(handler, value);
                currentVisibilityChangedHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._visibilityChangedHandler, newHandler, handler);
            } while (currentVisibilityChangedHandler != handler);
        }

        remove
        {
            EventHandler<AssetLoadFailedEventArgs> handler;
            EventHandler<AssetLoadFailedEventArgs> currentVisibilityChangedHandler = this._visibilityChangedHandler;
            do
            {
                handler = currentVisibilityChangedHandler;
                EventHandler<AssetLoadFailedEventArgs> newHandler = (EventHandler<AssetLoadFailedEventArgs>)Delegate.Remove(handler, value);
                currentVisibilityChangedHandler = System.Threading.
                    Interlocked.CompareExchange(ref this._visibilityChangedHandler, newHandler, handler);
            } while (currentVisibilityChangedHandler != handler);
        }
    }

    internal float FrameRate
    {
        // Returns 1 divided by the smoothed frame time kept in Update, not an area.
        get
        {
            return this._visibleAreaFraction;
        }
    }

    internal string ImpressionId
    {
        get
        {
            return this._adViewPixelSizes;
        }
    }

    public void Start()
    {
        this._pollingTimeB = 0.0f;

        this._isActivated = false;
    }

    public void Initialize(string impressionId)
    {
        // Having no 3D Collider selects the 2D path for the hit tests and the bounds below.
        if (this.GetComponent<Collider>() == null)
        {
            if (this.GetComponent<Collider2D>() == null)
            {
                throw new InvalidOperationException("The VisibilityPoller script should only be attached to a " +
                    "GameObject with a UI.Canvas component in its hierarchy, or to one with a Collider or Collider2D " +
                    "component.");
            }

            this._displayingRectangle = true;
        }

        this._adViewPixelSizes = impressionId;

        Renderer _renderer = this.GetComponent<Renderer> ();
        // With no Renderer, polling starts at once. With a Renderer that is not yet visible,
        // nothing starts here, and OnBecameVisible starts polling later.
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
        // Moving average of frame time that moves 10% of the way toward each new deltaTime.
        // Starting from 0, a first frame of 0.016 s gives 0.0016 and a reading of 625, which
        // settles toward 1/deltaTime over later frames.
        this._pollingTimeB += (Time.deltaTime - this._pollingTimeB) * VisibilityPollingFrequencySeconds;
        this._visibleAreaFraction = 1.0f / this._pollingTimeB;

        if (Input.GetMouseButtonDown(0))
        {
            HitResult pressTrack = this._displayingRectangle ?
                this.RaycastScreenPoint2D(Input.mousePosition) : this.RaycastScreenPoint3D(Input.mousePosition);

            if (pressTrack == HitResult.UnobstructedHit)
            {
                // The release counts only if this press landed unobstructed on the object.
                this._reportImpressions = true;
                PositionRadius pressDetails = default(PositionRadius);
                pressDetails.Center = Input.mousePosition;
                // Radius carries the press time in milliseconds, not a distance.
                pressDetails.Radius = Time.time * 1000.0f;
                this._eventDetails = pressDetails;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            HitResult releaseTrack = this._displayingRectangle ?
                this.RaycastScreenPoint2D(Input.mousePosition) : this.RaycastScreenPoint3D(Input.mousePosition);

            if (this._reportImpressions && releaseTrack == HitResult.UnobstructedHit)
            {
                PositionRadius releaseDetails = default(PositionRadius);
                releaseDetails.Center = Input.mousePosition;
                releaseDetails.Radius = Time.time * 1000.0f;
                this.ReportVisibility(this._eventDetails, releaseDetails);
            }

            // Cleared on every release, so a later release without a fresh press never reports.
            this._reportImpressions = false;
        }
    }

    public void OnDestroy()
    {
        this.CancelInvoke();
    }

    public void OnBecameVisible()
    {
        // After StopTracking, becoming visible again does not restart polling.
        if (!this._isActivated)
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
        this.CancelInvoke();
        this._isActivated = true;
    }

    /// <summary>
    /// Width is the fraction of the screen the bounds cover after clipping to the screen. Height is
    /// the fraction of probes on this object that are unobstructed. Both stay 0 without a collider.
    /// </summary>
    internal Dimensions MeasureScreenCoverage()
    {
        Camera camera = CameraUtility.GetCurrentCamera();
        GameObject trackedObject = this.gameObject;
        Dimensions retVal = default(Dimensions);
        retVal.Width = 0.0f;
        retVal.Height = 0.0f;

        if (trackedObject == null)
        {
            return retVal;
        }

        if (trackedObject.GetComponent<Collider>() == null && trackedObject.GetComponent<Collider2D>() == null)
        {
            return retVal;
        }

        Bounds boundsOfGameObject = this._displayingRectangle ?
            trackedObject.GetComponent<Collider2D>().bounds : trackedObject.GetComponent<Collider>().bounds;

        Vector3 boundsMinInPixels = CameraUtility.WorldToScreenPoint(trackedObject, camera, boundsOfGameObject);
        Vector3 boundsMaxInPixels = CameraUtility.WorldToUIScreenPoint(trackedObject, camera, boundsOfGameObject);

        // The two projected corners are clamped to the screen before measuring.
        float minX = Math.Max(0.0f, boundsMinInPixels.x);
        float minY = Math.Max(0.0f, boundsMinInPixels.y);
        float maxX = Math.Min(Screen.width, boundsMaxInPixels.x);
        float maxY = Math.Min(Screen.height, boundsMaxInPixels.y);

        float visibleArea = 0.0f;
        float maxWidth = maxX - minX;
        float maxHeight = maxY - minY;
        if (maxWidth >= 0.0f && maxHeight >= 0.0f)
        {
            visibleArea = maxWidth * maxHeight;
        }

        // Example: 200 x 100 px visible on a 1000 x 500 screen gives 20000 / 500000 = 0.04.
        retVal.Width = visibleArea / (Screen.width * Screen.height);

        // These are step lengths of one fifth of the span, so each axis gets about six probes (200
        // px gives steps of 40). A span under 5 px gives 0, and Height stays 0.
        int stepSizeX = (int)((maxX - minX) / StepSizePixels);
        int stepSizeY = (int)((maxY - minY) / StepSizePixels);

        if (stepSizeX > 0 && stepSizeY > 0)
        {
            retVal.Height = this._displayingRectangle ?
                calcVisibleAreaClippedWithProbes(minX, maxX, minY, maxY, stepSizeX, stepSizeY) :
                calcVisibleAreaFractionWithMouse(minX, maxX, minY, maxY, stepSizeX, stepSizeY);
        }

        return retVal;
    }

    public HitResult RaycastScreenPoint2D(Vector3 screenPoint)
    {
        Ray ray = CameraUtility.GetCurrentCamera().ScreenPointToRay(screenPoint);
        RaycastHit2D hit2D = Physics2D.GetRayIntersection(ray);
        // Only the first 2D hit is checked, and any other 2D collider in front counts as
        // obstruction.
        if (hit2D.collider != null)
        {
            if (hit2D.collider != this.GetComponent<Collider2D>())
            {
                return HitResult.ObstructedHit;
            }

            RaycastHit hit;
            // A 3D hit at the same or a nearer distance hides the 2D collider.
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

        // With no 2D hit, a UI raycast decides.
        return this.RaycastUserInterface(screenPoint);
    }

    private HitResult RaycastUserInterface(Vector3 screenPoint)
    {
        GraphicRaycaster raycaster = this.GetComponentInParent<GraphicRaycaster>();
        EventSystem eventSystem = EventSystem.current;
        // Without a GraphicRaycaster in the parents or a current EventSystem, UI cannot be hit.
        if (raycaster == null || eventSystem == null)
        {
            return HitResult.Miss;
        }

        PointerEventData pointerData = new PointerEventData(eventSystem);
        pointerData.position = screenPoint;
        List<RaycastResult> results = new List<RaycastResult>();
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

        // Miss when this object is not under the point at all, even if other UI is.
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
        // The second test meets this collider whatever lies in front of it. When it runs, it
        // overwrites hit, so the distance compared below is to this collider.
        if ((Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider == this.GetComponent<Collider>()) ||
            this.gameObject.GetComponent<Collider>().Raycast(ray, out hit, float.PositiveInfinity))
        {
            RaycastHit2D hit2D = Physics2D.GetRayIntersection(ray);
            // A 2D collider at the same or a nearer distance hides the 3D one.
            bool hiddenBehind2D = hit2D.collider != null && hit2D.distance <= hit.distance;

            return hiddenBehind2D ? HitResult.ObstructedHit : HitResult.UnobstructedHit;
        }

        return this.RaycastUserInterface(screenPoint);
    }

    private float calcVisibleAreaClippedWithProbes(
        float minX,
        float maxX,
        float minY,
        float maxY,
        int stepSizeX,
        int stepSizeY)
    {
        float x;
        float y = minY;
        float probes = 0.0f;
        float hits = 0.0f;
        HitResult track;

        // Bounds are inclusive, so the last row and column sit on the max edge.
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
                    probes++;
                }

                x += stepSizeX;
            }

            y += stepSizeY;
        }

        // Misses are left out of both counts. If every probe misses, this is 0/0 and gives NaN.
        return probes / hits;
    }

    private float calcVisibleAreaFractionWithMouse(
        float minX,
        float maxX,
        float minY,
        float maxY,
        int stepSizeX,
        int stepSizeY)
    {
        float x;
        float y = minY;
        float probes = 0.0f;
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
                    probes++;
                }

                x += stepSizeX;
            }

            y += stepSizeY;
        }

        // Same ratio as the 2D variant. If every probe misses, it is NaN.
        return probes / hits;
    }

    private bool _collidesWithCanvas()
    {
        RectTransform rt = this.GetComponent<RectTransform>();
        // lossyScale turns the rect size into world-scaled units.
        Vector2 size = Vector2.Scale(rt.rect.size, rt.lossyScale);

        float x = rt.position.x + rt.anchoredPosition.x;
        // Y is measured from the top of the screen.
        float y = Screen.height - rt.position.y - rt.anchoredPosition.y;

        Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
        Rect objectRect = new Rect(x, y, size.x, size.y);

        // With false, rects with a negative width or height are not normalised before testing.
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
        Bounds boundsOfGameObject = this._displayingRectangle ?
            this.GetComponent<Collider2D>().bounds : this.GetComponent<Collider>().bounds;

        Vector3 min = CameraUtility.WorldToScreenPoint(this.gameObject, camera, boundsOfGameObject);
        Vector3 max = CameraUtility.WorldToUIScreenPoint(this.gameObject, camera, boundsOfGameObject);
        float xOffset = Math.Min(Screen.width, max.x) - Math.Max(0.0f, min.x);
        float yOffset = Math.Min(Screen.height, max.y) - Math.Max(0.0f, min.y);
        // The clamped on-screen span must exceed 1% of the screen on each axis. On a 1080 px wide
        // screen that means more than 10.8 px.
        if (xOffset <= 0.01f * Screen.width || yOffset <= 0.01f * Screen.height)
        {
            return false;
        }

        // UI elements pass on canvas overlap alone. Others must also be inside the camera frustum.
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

    private void CheckForImpression()
    {
        if (this._isActivated)
        {
            return;
        }

        // Fires on every poll while visible, up to ten times a second, until StopTracking.
        if (this._isColliderObjectVisible())
        {
            this._impressionHandler(this, EventArgs.Empty);
        }
    }

    private void ReportVisibility(
        PositionRadius oldDetails,
        PositionRadius newDetails)
    {
        AssetLoadFailedEventArgs gestureArgs = new AssetLoadFailedEventArgs();
        gestureArgs.End = newDetails;
        // Start is the press and End is the release.
        gestureArgs.Start = oldDetails;
        _visibilityChangedHandler(this, gestureArgs);
    }
}
