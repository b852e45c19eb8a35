/*
 * Animates a UILabel as a waiting message once SetTips is called, cycling the text through one,
 * two and three trailing dots and back to plain, one step each time more than 0.3 seconds pass.
 * Disabling the object stops the animation and clears its state, so SetTips must be called again
 * after re-enabling.
 */
using UnityEngine;

public class HelperTips : MonoBehaviour
{
    string data;
    int step;
    float elapsed;

    bool bInit;

    UILabel lab;

    public void SetTips(string data)
    {
        // Without a UILabel the text is not stored and SetStep does nothing, though the timer
        // still runs.
        lab = GetComponent<UILabel>();

        if (lab != null)
        {
            this.data = data;
            lab.text = data;
        }

        bInit = true;
    }
    void Update()
    {
        if (bInit)
        {
            elapsed += Time.deltaTime;

            if (elapsed > 0.3f)
            {
                SetStep();
                elapsed = 0f;
            }
        }
    }

    void SetStep()
    {
        if (lab != null)
        {
            // step is incremented before the switch: 1, 2 and 3 add dots, then 4 shows the plain
            // text and resets step to 0.
            step++;
            switch (step)
            {
                case 0:
                    lab.text = data;
                    break;
                case 1:
                    lab.text = data + ".";
                    break;
                case 2:
                    lab.text = data + "..";
                    break;
                case 3:
                    lab.text = data + "...";
                    break;
                default:
                    lab.text = data;
                    step = 0;
                    break;
            }
        }
    }

    void OnDisable()
    {
        bInit = false;
        data = string.Empty;
        elapsed = 0f;
        step = 0;
    }
}
