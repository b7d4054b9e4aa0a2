/*
 * Runs a one-time, step-by-step tutorial on top of the level's controller. Each step is a panel in
 * rectTutor, and curRect holds the index of the current one. Start shows the first panel. Each
 * frame, Update then polls ControllerStates (frame counter, spin and trick counts) to hide a panel
 * once its goal is met and move on. ClickNext handles button presses for panels with no goal, and
 * NextRect swaps panels for both paths. EndTutorial and Skip both write 3 to the "Tutor" pref, so
 * Start no longer runs the tutorial.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;

[System.Serializable]
public class Tutor : MonoBehaviour
{
    /// <summary>
    /// Controller found on the object tagged GUI. Start assigns it only on the tutorial path, and
    /// ClickNext and Update read and write it.
    /// </summary>
    private ControllerStates cont;
    public UnityEngine.GameObject[] startDisableObjects;
    public UnityEngine.GameObject[] endTutorEnableObjects;
    /// <summary>
    /// Index of the current panel in rectTutor. Its serialized value picks the panel Start shows
    /// first, and NextRect and the step-4 branch of Update raise it by one.
    /// </summary>
    public int curRect;
    public UnityEngine.GameObject[] rectTutor;
    public UnityEngine.GameObject gamePlayRect;
    public Restart restart;
    public UnityEngine.GameObject audioGamePlay;
    private float startTime;
    
    public virtual void Start()
    {
        // The tutorial runs only when the "Tutor" pref equals 1 and the level is Level_07. In
        // every other case the object destroys itself and is disabled at once, so Update never
        // runs without cont set.
        if (UnityEngine.PlayerPrefs.GetInt("Tutor") == 1 && UnityEngine.Application.loadedLevelName == "Level_07")
        {
            for (int i = 0; i < startDisableObjects.Length; i++)
            {
                startDisableObjects[i].SetActive(false);
            }
            this.cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
            rectTutor[curRect].SetActive(true);
            gamePlayRect.SetActive(true);
            this.cont.R.gameObject.SetActive(false);
            this.cont.L.gameObject.SetActive(false);
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
            this.enabled = false;
        }
    }
    
    /// <summary>
    /// Handles a panel's button, with num naming the step. Step 0 only hides panel 0 and sets
    /// START, leaving curRect at 0 so that Update advances on the frame count. Steps 1 and 3 move
    /// straight to the next panel, and step 3 also brings back the R and L controls that Start hid.
    /// Step 5 ends the tutorial without disabling this component. Any other value does nothing.
    /// </summary>
    public virtual void ClickNext(int num)
    {
        {
            int step = (num);
            if (step == 0)
            {
                {
                    rectTutor[num].SetActive(false);
                    this.cont.START = true;
                }
            }
            else
            {
                if (step == 1)
                {
                    {
                        NextRect();
                        this.cont.ScreenShots = true;
                    }
                }
                else
                {
                    if (step == 3)
                    {
                        {
                            NextRect();
                            this.cont.ScreenShots = true;
                            this.cont.R.gameObject.SetActive(true);
                            this.cont.L.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (step == 5)
                        {
                            EndTutorial();
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Polls the controller according to the current panel. Panels 0, 1 and 4 clear the trick
    /// counters every frame, so only the action the panel asks for can build up. Panel 3 has no
    /// branch and waits for ClickNext(3).
    /// </summary>
    public virtual void Update()
    {
        // Compared with ScreenShots in step 2. The goal branch clears that flag, so the goal
        // branch fires only once for the panel.
        bool expectedScreenShots = (true);
        {
            int rect = (this.curRect);
            if (rect == 0)
            {
                {
                    // For example, once currentFrame passes 365, panel 0 gives way to panel 1.
                    // Until then, the resets below keep spins and tricks from counting.
                    if (this.cont.currentFrame > 365)
                    {
                        NextRect();
                        this.cont.ScreenShots = true;
                    }
                    
                    this.cont.num_spin = 0;
                    this.cont.spinDeath = false;
                    this.cont.num_trick = 0;
                    this.cont.tr.trick = 0;
                }
            }
            else
            {
                if (rect == 1)
                {
                    {
                        this.cont.num_spin = 0;
                        this.cont.spinDeath = false;
                        this.cont.num_trick = 0;
                        this.cont.tr.trick = 0;
                    }
                }
                else
                {
                    if (rect == 2)
                    {
                        {
                            // R and L are turned on at the start of every frame in this step. A
                            // branch below may turn them off again within the same frame.
                            this.cont.R.gameObject.SetActive(true);
                            this.cont.L.gameObject.SetActive(true);
                            // The goal of step 2 is jPositionTrick equal to 7 while ScreenShots is
                            // still true. Any other trick value resets the trick state and clears
                            // the death flag, so the player can try again.
                            if (this.cont.jPositionTrick == 7 && this.cont.ScreenShots == expectedScreenShots)
                            {
                                rectTutor[this.curRect].SetActive(false);
                                this.cont.ScreenShots = false;
                                this.cont.R.gameObject.SetActive(false);
                                this.cont.L.gameObject.SetActive(false);
                            }
                            else
                            {
                                if (this.cont.jPositionTrick != 7)
                                {
                                    this.cont.num_trick = 0;
                                    this.cont.jPositionTrick = 0;
                                    this.cont.tr.trick = 0;
                                    this.cont.dead.death = false;
                                }
                            }
                            // After the goal panel is hidden, frames above 400 up to 453 keep the
                            // controls hidden and the counters at zero. Past 453, the next panel
                            // shows.
                            if (!this.rectTutor[this.curRect].active)
                            {
                                if (this.cont.currentFrame > 453)
                                {
                                    NextRect();
                                    this.cont.ScreenShots = true;
                                }
                                else if (this.cont.currentFrame > 400)
                                {
                                    this.cont.R.gameObject.SetActive(false);
                                    this.cont.L.gameObject.SetActive(false);
                                    this.cont.num_trick = 0;
                                    this.cont.jPositionTrick = 0;
                                    this.cont.tr.trick = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (rect == 4)
                        {
                            {
                                // The goal of step 4 is a spin count of exactly 12. A count other
                                // than 0 or 12 is reset to 0 on each frame it is seen.
                                if (this.cont.num_spin == 12)
                                {
                                    rectTutor[this.curRect].SetActive(false);
                                    this.cont.ScreenShots = false;
                                    this.cont.R.gameObject.SetActive(false);
                                    this.cont.L.gameObject.SetActive(false);
                                }
                                else
                                {
                                    if (this.cont.num_spin != 0)
                                    {
                                        this.cont.num_spin = 0;
                                    }
                                }
                                this.cont.num_trick = 0;
                                this.cont.tr.trick = 0;
                                // Unlike the other steps, this one steps curRect forward directly
                                // instead of calling NextRect. Panel 5 is never activated, and
                                // Update ends the tutorial on the following frame, once.
                                if (!this.rectTutor[this.curRect].active && this.cont.currentFrame > 600)
                                {
                                    this.curRect++;
                                }
                            }
                        }
                        else
                        {
                            // The final step restores ScreenShots and the R and L controls before
                            // ending. It then disables this component, so this path calls
                            // EndTutorial only once.
                            if (rect == 5)
                            {
                                {
                                    this.cont.ScreenShots = false;
                                    this.cont.R.gameObject.SetActive(true);
                                    this.cont.L.gameObject.SetActive(true);
                                    EndTutorial();
                                    this.enabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Hides the current panel, then shows the next one. rectTutor must hold an element at curRect
    /// + 1.
    /// </summary>
    public virtual void NextRect()
    {
        UnityEngine.Debug.Log("next rect");
        rectTutor[this.curRect].SetActive(false);
        this.curRect++;
        rectTutor[this.curRect].SetActive(true);
    }
    
    /// <summary>
    /// Leaves the tutorial without enabling endTutorEnableObjects. It records a skip rather than a
    /// completion, writes the same pref value as EndTutorial, and hands off to Restart to go back
    /// to the menu.
    /// </summary>
    public virtual void Skip()
    {
        AnalyticsEvent.TutorialSkip(null, null);
        UnityEngine.PlayerPrefs.SetInt("Tutor", 3);
        this.restart.BackInMenu();
    }
    
    /// <summary>
    /// Turns on the objects meant for normal play once the tutorial is done, then records
    /// completion.
    /// </summary>
    public virtual void EndTutorial()
    {
        for (int i = 0; i < endTutorEnableObjects.Length; i++)
        {
            endTutorEnableObjects[i].SetActive(true);
        }
        AnalyticsEvent.TutorialComplete(null, null);
        // Start needs this pref to equal 1, so writing 3 keeps the tutorial from running again.
        UnityEngine.PlayerPrefs.SetInt("Tutor", 3);
    }
}
