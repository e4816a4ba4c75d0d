/*
 * Turns impression trackers and their on-screen geometry into nested string-keyed dictionaries for
 * reporting. BuildObjectReport and BuildSummary are the entry points. Each summary holds a small
 * info map taken from one tracker, plus a map of per-tracker reports keyed by ImpressionId, and
 * BuildObjectReport nests an origin/position map for one tracker on top of that. Each per-tracker
 * report combines screen bounds, material alpha, visible on-screen size and the tracker's coverage
 * figures, with geometry projected from collider bounds through CameraUtility. GetPositionDelta
 * stands apart and builds a flat map from two PositionRadius samples.
 */
using System.Collections.Generic;
using UnityEngine;

static class ObjectExporter
{
    /// <summary>
    /// Every value is written as a string, and previous contributes only its TimeMilliseconds.
    /// </summary>
    public static Dictionary<string, string> GetPositionDelta(PositionRadius previous, PositionRadius current)
    {
        var delta = new Dictionary<string, string>();
        delta.Add(Module.r<string>(1503444470), CameraUtility.ConvertPixels(current.Center.x).ToString());
        delta.Add(Module.t<string>(2772661687), CameraUtility.ConvertPixels(current.Center.y).ToString());
        // Only the time is a difference (current minus previous, e.g. 40 then 55 gives 15); the
        // x and y entries are the current center, not a movement.
        delta.Add(Module.t<string>(782709285), (current.TimeMilliseconds - previous.TimeMilliseconds).ToString());
        return delta;
    }

    /// <summary>
    /// Builds the full summary for all trackers first, then adds this tracker's report under one
    /// more key; Add would throw if that key equaled either key BuildSummary already added.
    /// </summary>
    public static Dictionary<string, object> BuildObjectReport(ImpressionTracker tracker, List<ImpressionTracker> trackers, PositionRadius origin, PositionRadius position)
    {
        var report = new Dictionary<string, object>();
        report.Add(Module.r<string>(3784307918), tracker.ImpressionId);
        // Origin and position are both reduced to their centers, so radius and time are not
        // recorded, and the last entry is a fixed value.
        var positions = new Dictionary<string, string>();
        positions.Add(Module.s<string>(3162713101), CameraUtility.ConvertPixels(origin.Center.x).ToString());
        positions.Add(Module.r<string>(1266678108), CameraUtility.ConvertPixels(origin.Center.y).ToString());
        positions.Add(Module.q<string>(3067083327), CameraUtility.ConvertPixels(position.Center.x).ToString());
        positions.Add(Module.t<string>(2772661687), CameraUtility.ConvertPixels(position.Center.y).ToString());
        positions.Add(Module.r<string>(4169450699), Module.t<string>(890451806));
        report.Add(Module.q<string>(1828554519), positions);
        var summary = BuildSummary(tracker, trackers);
        summary.Add(Module.q<string>(2447818923), report);
        return summary;
    }

    public static Dictionary<string, object> BuildSummary(ImpressionTracker tracker, List<ImpressionTracker> trackers)
    {
        var info = new Dictionary<string, string>();
        // The first info entry is a constant; only FrameRate varies, and it comes from tracker
        // alone, not from the list.
        info.Add(Module.q<string>(3088094751), Module.u<string>(633616628));
        info.Add(Module.r<string>(3874287632), tracker.FrameRate.ToString());
        var summary = new Dictionary<string, object>();
        summary.Add(Module.t<string>(516637219), info);
        summary.Add(Module.s<string>(1827164152), BuildTrackerReports(trackers));
        return summary;
    }

    static Dictionary<string, object> BuildTrackerReports(List<ImpressionTracker> trackers)
    {
        var reports = new Dictionary<string, object>();
        // Null entries are skipped, and two trackers sharing an ImpressionId make Add throw
        // ArgumentException, so ids must be unique within the list.
        foreach (var tracker in trackers)
            if (tracker != null)
                reports.Add(tracker.ImpressionId, BuildTrackerReport(tracker));

        return reports;
    }

    static Dictionary<string, object> BuildTrackerReport(ImpressionTracker tracker)
    {
        var target = tracker.gameObject;
        var report = new Dictionary<string, object>();
        report.Add(Module.u<string>(3990508577), BuildBoundsReport(target));
        // -1 marks an object without a Renderer, which keeps it apart from a real alpha of 0.
        var alpha = -1f;
        if (target.GetComponent<Renderer>() != null)
            alpha = target.GetComponent<Renderer>().material.color.a;

        report.Add(Module.u<string>(1742251129), alpha.ToString());
        report.Add(Module.r<string>(2245326565), BuildVisibleAreaReport(target));
        // Coverage is measured once, and both figures are read from that same result.
        var coverage = tracker.MeasureScreenCoverage();
        report.Add(Module.t<string>(3335869505), coverage.UnobstructedFraction.ToString());
        report.Add(Module.u<string>(3874240554), coverage.ScreenCoverage.ToString());
        return report;
    }

    static Dictionary<string, string> BuildBoundsReport(GameObject target)
    {
        // A 3D Collider takes precedence over a Collider2D; with neither, fixed placeholder values
        // are returned and no camera projection is done.
        Bounds bounds;
        if (target.GetComponent<Collider>() != null)
            bounds = target.GetComponent<Collider>().bounds;
        else if (target.GetComponent<Collider2D>() != null)
            bounds = target.GetComponent<Collider2D>().bounds;
        else
        {
            var empty = new Dictionary<string, string>();
            empty.Add(Module.r<string>(1503444470), Module.t<string>(823534640));
            empty.Add(Module.u<string>(3168946655), Module.t<string>(823534640));
            empty.Add(Module.u<string>(1998089860), Module.s<string>(724685573));
            empty.Add(Module.q<string>(1190418007), Module.t<string>(823534640));
            empty.Add(Module.u<string>(1207516384), Module.q<string>(3201957662));
            return empty;
        }

        var camera = CameraUtility.GetCamera();
        var min = CameraUtility.GetScreenMin(target, camera, bounds);
        var max = CameraUtility.GetScreenMax(target, camera, bounds);
        // Example: min (10, 20) and max (110, 70) give a width of 100 and a height of 50; the
        // second entry is min.y + height = 70, which is the top edge, since screen y grows upward.
        var width = max.x - min.x;
        var height = max.y - min.y;
        var result = new Dictionary<string, string>();
        result.Add(Module.t<string>(1097771777), CameraUtility.ConvertPixels(min.x).ToString());
        result.Add(Module.s<string>(2408251912), CameraUtility.ConvertPixels(min.y + height).ToString());
        result.Add(Module.u<string>(1998089860), CameraUtility.ConvertPixels(width).ToString());
        result.Add(Module.t<string>(931277161), CameraUtility.ConvertPixels(height).ToString());
        result.Add(Module.r<string>(4169450699), Module.u<string>(1548634692));
        return result;
    }

    static Dictionary<string, string> BuildVisibleAreaReport(GameObject target)
    {
        Bounds bounds;
        if (target.GetComponent<Collider>() != null)
            bounds = target.GetComponent<Collider>().bounds;
        else if (target.GetComponent<Collider2D>() != null)
            bounds = target.GetComponent<Collider2D>().bounds;
        else
        {
            var empty = new Dictionary<string, string>();
            empty.Add(Module.s<string>(2988704406), Module.q<string>(2254188948));
            empty.Add(Module.t<string>(2772661687), Module.q<string>(2254188948));
            empty.Add(Module.r<string>(4229437175), Module.u<string>(2168649014));
            empty.Add(Module.q<string>(1190418007), Module.r<string>(3725911213));
            empty.Add(Module.t<string>(1205514298), Module.u<string>(1548634692));
            return empty;
        }

        var camera = CameraUtility.GetCamera();
        var min = CameraUtility.GetScreenMin(target, camera, bounds);
        var max = CameraUtility.GetScreenMax(target, camera, bounds);
        // Clamps the projected box to the screen before measuring. Example on an 800-pixel-wide
        // screen: min.x -50 and max.x 100 give 100 - 0 = 100 visible, while min.x 900 gives 800 -
        // 900 = -100.
        var visibleWidth = Mathf.Min(Screen.width, max.x) - Mathf.Max(0, min.x);
        var visibleHeight = Mathf.Min(Screen.height, max.y) - Mathf.Max(0, min.y);
        // If either extent is not positive, or is NaN (the negated comparison catches it), both
        // are zeroed, so a box off screen reports no area rather than a negative or one-sided
        // size.
        if (!(visibleWidth > 0) || !(visibleHeight > 0))
        {
            visibleWidth = 0;
            visibleHeight = 0;
        }

        var result = new Dictionary<string, string>();
        // The first two entries are fixed constants, not min; only the clamped width and height
        // vary here.
        result.Add(Module.t<string>(1097771777), Module.t<string>(823534640));
        result.Add(Module.q<string>(3376715529), Module.t<string>(823534640));
        result.Add(Module.u<string>(1998089860), CameraUtility.ConvertPixels(visibleWidth).ToString());
        result.Add(Module.r<string>(823138622), CameraUtility.ConvertPixels(visibleHeight).ToString());
        result.Add(Module.s<string>(1770008275), Module.r<string>(1711807365));
        return result;
    }
}
