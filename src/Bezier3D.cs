/*
 * Drives a point along a quadratic Bezier curve whose control point is fixed at construction, two
 * units to one random side of the start, perpendicular to the start-to-end line in the horizontal
 * plane. The end point is passed in on every UpdatePos call, so the curve can follow a moving
 * target, and isAlive turns false once the parameter passes 1.
 */
using UnityEngine;

public class Bezier3D
{
    private Vector3 bezStartPosition;
    private Vector3 bezMidPosition;
    private float bezTime;
    public bool isAlive;
    public bool useSmooth = true;
    public float speed = 0.5f;

    public Bezier3D(Vector3 startPosition, Vector3 endPosition)
    {
        bezStartPosition = startPosition;
        Vector3 offsetDir = (endPosition - startPosition);
        offsetDir = Vector3.Cross(offsetDir, Vector3.up);
        // Yields -1 or 0 because the integer upper bound is excluded; 0 becomes 1.
        int sign = Random.Range(-1, 1);
        if(sign == 0)
        {
            sign = 1;
        }

        offsetDir *= sign;
        // The offset is measured from the start, not from the midpoint, so the curve bulges near
        // its beginning.
        bezMidPosition = startPosition + offsetDir.normalized * 2;
        bezTime = 0;
        isAlive = true;
    }

    public Vector3 UpdatePos(Vector3 endPos)
    {
        bezTime += Time.deltaTime * speed;
        if(bezTime > 1)
        {
            isAlive = false;
            // The current target is returned so the final position lands exactly on it.
            return endPos;
        }

        float time = 0;
        if(useSmooth)
        {
            time = Mathf.SmoothStep(0, 1, bezTime);
        }
        else
        {
            time = bezTime;
        }
        return BezierPos(bezStartPosition, bezMidPosition, endPos, time);
    }

    Vector3 BezierPos(Vector3 startPoint, Vector3 midPoint, Vector3 endPoint, float time)
    {
        float u = 1 - time;
        float tt = Mathf.Pow(time, 2);
        float uu = Mathf.Pow(u, 2);

        Vector3 resultPos = startPoint * uu;
        resultPos += 2 * midPoint * time * u;
        resultPos += endPoint * tt;
        return resultPos;
    }
}
