/*
 * Counts a shared seconds value down once per second, shows it in a text field, and at zero in the
 * time quest asks the gameplay UI to advance or lose. RunTime restarts the ticking, but resets the
 * counter only on wave 1, so later waves continue from the remaining time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaneTime : MonoBehaviour
{
    //Init
    public Text txtTime;
    public UIGamePlay uiGamePlay;
    int timeDown;
    /// <summary>
    /// Static, so its value survives from one wave to the next.
    /// </summary>
    public static int timeCurrent=0;
    string invokemethod = "wartingTimeRun";

    // Start is called before the first frame update
    void Start()
    {


    }
    /// <summary>
    /// show pane
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);

    }
    /// <summary>
    /// hide pane
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);

    }
    /// <summary>
    /// Run time
    /// </summary>
    /// <param name="timeMax">Time Max.</param>
    public void RunTime(int timeMax)
    {

        timeDown = timeMax;
        if (Utils.wave == 1)
        {

            timeCurrent = timeDown;
        }
        // Cancelling first keeps a single repeating tick, so the counter drops one per second.
        if (IsInvoking(invokemethod))
        {
            CancelInvoke(invokemethod);
        }
        // The first tick comes after one second, so a counter of 3 shows 2, 1, then 0.
        InvokeRepeating(invokemethod, 1f, 1f);
    }
   
    /// <summary>
    /// wartingTimeRun
    /// </summary>
    void wartingTimeRun()
    {

        timeCurrent--;

        txtTime.text=timeCurrent.ToString();

        if (timeCurrent <= 0)
        {
            Debug.Log("time out");
            if (Utils.quest == Constraints.QUEST_TIME)
            {
                // Reaching the ball target by timeout wins the wave.
                if (Utils.ballgoal >= Utils.ballMax)
                {
                    uiGamePlay.ShowNextWave();
                }
                else
                {
                    uiGamePlay.ShowLoseWave();
                }
                CancelInvoke(invokemethod);

            }
        }

    }
}
