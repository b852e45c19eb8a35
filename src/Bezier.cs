/*
 * Moves a point along a quadratic Bezier curve from a start to an end position, advancing once per
 * UpdatePos call by frame time. Reset derives the control point: it sits a fraction MidOffset.x
 * along the straight line and is then pushed sideways by MidOffset.y times the line length. The
 * push goes either along a fixed world direction or perpendicular to the line about a chosen axis,
 * with a left, right or random sign. Both constructors call Reset, and calling it again restarts
 * the curve and clears bEnd.
 */
using UnityEngine;

public class Bezier
{
    private float bezTime;

    private Vector3 bezMidPosition;
    private Vector3 bezEndPosition;
    private Vector3 bezStartPosition;
    private HelperCurve.AXIS axis;

    public bool bEnd = false;

    private HelperCurve.OffsetDir offsetDir;
    private HelperCurve.OffsetDirection offsetDirection;
    /// <summary>
    /// Fraction of the curve covered per second; at 0.5 the trip lasts about two seconds.
    /// </summary>
    private float speed = .5f;
    private bool useSmooth = true;
    Vector3 result = Vector3.zero;

    private Vector2 MidOffset = new Vector2(.5f, .5f);

    public Bezier(Vector3 startPosition, Vector3 endPosition, float speed,HelperCurve.AXIS axis, Vector2 MidOffset, HelperCurve.OffsetDir offsetDir)
    {
        bezStartPosition = startPosition;
        bezEndPosition = endPosition;
        this.axis = axis;
        this.speed = speed;
        this.MidOffset = MidOffset;
        this.offsetDir = offsetDir;
        // Unknow sends Reset down the axis-and-sign branch instead of the fixed-direction one.
        offsetDirection = HelperCurve.OffsetDirection.Unknow;
        Reset();
    }

    /// <summary>
    /// This constructor leaves axis and offsetDir at their defaults (X and Left); Reset only uses
    /// them if offsetDirection is Unknow.
    /// </summary>
    public Bezier(Vector3 startPosition, Vector3 endPosition, float speed, Vector2 MidOffset,HelperCurve.OffsetDirection offsetDirection)
    {
        bezStartPosition = startPosition;
        bezEndPosition = endPosition;

        this.speed = speed;
        this.MidOffset = MidOffset;
        this.offsetDirection = offsetDirection;
        Reset();
    }

    public void Reset()
    {
        Vector3 offsetDir = (bezEndPosition - bezStartPosition);
        float distance = Vector3.Distance(bezEndPosition, bezStartPosition);
        // Example: start (0,0,0), end (10,0,0) and MidOffset.x 0.5 put the control point at
        // (5,0,0) before the sideways push.
        bezMidPosition = bezStartPosition + offsetDir.normalized * distance * MidOffset.x;

        if (offsetDirection != HelperCurve.OffsetDirection.Unknow)
        {
            
            switch (offsetDirection)
            {
                case HelperCurve.OffsetDirection.Up:
                    offsetDir = Vector3.up;
                    break;
                case HelperCurve.OffsetDirection.Right:
                    offsetDir = Vector3.right;
                    break;
                case HelperCurve.OffsetDirection.Left:
                    offsetDir = Vector3.left;
                    break;
                case HelperCurve.OffsetDirection.Down:
                    offsetDir = Vector3.down;
                    break;
                default:
                    offsetDir = Vector3.down;
                    break;

            }
        }
        else
        {
            int sign = 1;
            switch (this.offsetDir)
            {
                case HelperCurve.OffsetDir.Right:
                    sign = 1;
                    break;
                case HelperCurve.OffsetDir.Left:
                    sign = -1;
                    break;
                case HelperCurve.OffsetDir.Left_Right:
                    // Integer Random.Range excludes its upper bound, so it yields -1 or 0; 0 is
                    // mapped to 1, giving an even choice between the two sides.
                    sign = Random.Range(-1, 1);
                    if (sign == 0)
                    {
                        sign = 1;
                    }
                    break;
            }
            
            // Crossing the start-to-end vector with an axis gives a direction perpendicular to
            // both; if the line runs parallel to that axis the cross product is zero and there is
            // no sideways push.
            switch (axis)
            {
                case HelperCurve.AXIS.X:
                    offsetDir = Vector3.Cross(offsetDir, Vector3.right);
                    break;
                case HelperCurve.AXIS.Y:
                    offsetDir = Vector3.Cross(offsetDir, Vector3.up);
                    break;
                case HelperCurve.AXIS.Z:
                    offsetDir = Vector3.Cross(offsetDir, Vector3.forward);
                    break;
            }

            offsetDir *= sign;
        }
        // Continuing the example with axis Y and sign 1: cross((10,0,0), up) is (0,0,-10), so
        // MidOffset.y 0.5 adds (0,0,-5), giving control point (5,0,-5).
        bezMidPosition += offsetDir.normalized * distance * MidOffset.y;
        bezTime = 0f;
        bEnd = false;
    }

    public Vector3 UpdatePos()
    {
        bezTime += Time.deltaTime * speed;
        // Past 1 the end position is returned exactly and bEnd is set; bezTime keeps growing on
        // later calls.
        if (bezTime > 1)
        {
            bEnd = true;
            return bezEndPosition;
        }

        float time = 0;
        if (useSmooth)
        {
            // SmoothStep eases the parameter so motion starts and ends slowly.
            time = Mathf.SmoothStep(0, 1, bezTime);
        }
        else
        {
            time = bezTime;
        }
        return BezierPos(bezStartPosition, bezMidPosition, bezEndPosition, time);
    }

    Vector3 BezierPos(Vector3 startPoint, Vector3 midPoint, Vector3 endPoint, float time)
    {
        // Quadratic Bezier: (1-t)^2 times start plus 2t(1-t) times mid plus t^2 times end; at t
        // 0.5 with the example points this gives (5,0,-2.5).
        float u = 1 - time;
        float tt = Mathf.Pow(time, 2);
        float uu = Mathf.Pow(u, 2);

        result = startPoint * uu;
        result += 2 * midPoint * time * u;
        result += endPoint * tt;
        return result;
    }
}
