/*
 * Unity component that moves its transform's local position along a Bezier built from inspector
 * fields in Start, one step per frame. When the curve finishes it reports once to uiController
 * with the object's name and can remove itself; ResetToBeginning rebuilds the curve and replays
 * it.
 */
using UnityEngine;

public class HelperCurve : MonoBehaviour
{
    public UIController uiController;
    public enum TYPE
    {
        Bezier,
    }

    public enum AXIS
    {
        X,
        Y,
        Z
    }

    public enum OffsetDir
    {
        Left,
        Right,
        Left_Right,
    }

    public enum OffsetDirection
    {
        Unknow = -1,
        Up,
        Down,
        Left,
        Right,
    }
    


    public Vector2 MidOffset = new Vector2(0.5f, 0.5f);

    public AXIS axis = AXIS.X;

    private Bezier bezier;

    public OffsetDir offsetDir = OffsetDir.Left_Right;

    public Vector3 StartPoint = Vector3.zero;
    public Vector3 EndPoint = Vector3.zero;

    public bool RemoveOnEnd = false;

    public float Speed = 1f;

    Transform myTran;

    bool isEnd;

    void Start()
    {
        bezier = new Bezier(StartPoint, EndPoint, Speed, axis, MidOffset, offsetDir);
        myTran = transform;
    }

    void Update()
    {
        // isEnd makes the end callback and removal run only on the first frame after the curve
        // finishes.
        if (bezier.bEnd)
        {
            if (!isEnd)
            {
                isEnd = true;

                if (uiController != null)
                {
                    uiController.OnEnd(base.name);
                }

                if (RemoveOnEnd)
                {
                    // Destroys only this component, so the object stays where the curve ended.
                    Destroy(this);
                }
            }
        }
        else
        {
            myTran.localPosition = bezier.UpdatePos();
        }
    }

    public void ResetToBeginning()
    {
        // Start builds a fresh Bezier from the current field values, so inspector edits take
        // effect on reset, and with Left_Right the side may change.
        Start();
        isEnd = false;

        myTran.localPosition = StartPoint;
        bezier.Reset();
    }
}
