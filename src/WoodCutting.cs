/*
 * Runs a short wood-cutting scene: on start it slides the figure, caption and log into place with
 * iTween, keeping the "men" button off until the log arrives. Each tap plays the figure's
 * animation, and three seconds later stop counts a cut, showing wp1 after the first and wp2 after
 * the second. Once both pieces show, it plays effects and slides them away, then either returns
 * the log through colorOff and buttonOn for another round or, after the third round, brings in the
 * next button. Every object is found by name at each use, and the counters cc, kk and e carry the
 * progress.
 */
using UnityEngine; 
using UnityEngine.UI; 

public class WoodCutting : MonoBehaviour { 
    /// <summary>
    /// Cuts in the current round; stop increments it, and buttonOn sets it back to 0.
    /// </summary>
    public int cc;
    /// <summary>
    /// Set to 1 at start and by buttonOn and raised to 2 when a round finishes, so that block runs
    /// once per round.
    /// </summary>
    public int kk;
    /// <summary>
    /// Finished rounds; it is never reset, so it decides when the scene ends.
    /// </summary>
    public int e;

    private void Start()
    {
        cc = 0;
        kk = 1; 
        e = 0;
        // Taps stay off until the log's tween calls startCutting.
        GameObject.Find("men").GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(GameObject.Find("men"), iTween.Hash("x", -0.0186727f, "y", -0.8225023f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInBack)); 
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("x", -2.303314f, "y", 0.667213f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInBack));
        // Only this tween has an oncomplete; all three share the same time and delay, so they land
        // together.
        iTween.MoveTo(GameObject.Find("wood"), iTween.Hash("x", -0.8657866f, "y", -2.275851f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "startCutting", "oncompletetarget", this.gameObject)); 
        // Both pieces start transparent; stop later reads their alpha to see which cuts happened.
        GameObject.Find("wp1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("wp2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
    }

    void startCutting()
    {
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("x", -7.33f, "y", 0.667213f, "time", 1f, "delay", 2f, "easetype", iTween.EaseType.easeInBack));
        GameObject.Find("men").GetComponent<tk2dButton>().enabled = true;
    }

    void tab_Cutting()
    {
        GameObject.Find("men").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("men").GetComponent<tk2dSpriteAnimator>().Resume();
        // Each call schedules its own stop, which pauses the animation and counts one cut.
        Invoke("stop", 3f);
    }

    void stop()
    {
        cc++;
        if(cc == 1)
        {
            GameObject.Find("wp1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        if (cc == 2)
        {
              GameObject.Find("wp2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        GameObject.Find("men").GetComponent<tk2dSpriteAnimator>().Pause();
    
        // Both alphas above zero means cc reached 2 this round.
        if (GameObject.Find("wp1").GetComponent<tk2dSprite>().color.a > 0)
        {
            if (GameObject.Find("wp2").GetComponent<tk2dSprite>().color.a > 0 && kk == 1)
            {
                GameObject.Find("pa3").GetComponent<AudioSource>().Play();
                GameObject.Find("pa3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("pa4").GetComponent<ParticleSystem>().Play();

                iTween.MoveTo(GameObject.Find("par4"), iTween.Hash("x", 7.98f, "y", -5.13f, "time", 3.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "goOriginalPlace", "oncompletetarget", this.gameObject)); 
                // With kk at 2, later stop calls skip this block until buttonOn.
                kk++;
                GameObject.Find("men").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("wood").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                e++;
                Debug.Log("Outside");

                iTween.MoveTo(GameObject.Find("wp1"), iTween.Hash("x", 6.9f, "y", -2.317628f, "time", 2f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack));
                iTween.MoveTo(GameObject.Find("wp2"), iTween.Hash("x", 6.9f, "y", -1.997501f, "time", 2f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack));

                // e is 1 or 2 after the first two rounds and the log returns; on the third round e
                // is 3 and the next button comes in.
                if (e <= 2)
                {
                                  iTween.MoveTo(GameObject.Find("wood"), iTween.Hash("x", -6.84f, "y", -2.275851f, "time", 2f, "delay", 2f, "easetype",
                    iTween.EaseType.easeInBack, "oncomplete", "colorOff", "oncompletetarget", this.gameObject)); 

                    
                }
                else
                {
                    Debug.Log("end");
                    iTween.MoveTo(GameObject.Find("nextbtn"), iTween.Hash("x", 3.87f, "y", 0.46f, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeInBack));

                } 

            }
        }
    }

    void goOriginalPlace()
    {
        // Stops the particles started in stop once par4 reaches its target.
        GameObject.Find("pa3").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("pa4").GetComponent<ParticleSystem>().Stop();
        iTween.MoveTo(GameObject.Find("par4"), iTween.Hash("x", -5.84f, "y", -3.29f, "time", 3.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "goOriginalPlace", "oncompletetarget", this.gameObject)); 
    }

    void colorOff()
    {
        Debug.Log("colorOff");
        // Hides the pieces and shows the log again before moving the pieces back under it.
        GameObject.Find("wp1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("wp2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("wood").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        iTween.MoveTo(GameObject.Find("wp1"), iTween.Hash("x", -0.8719841f, "y", -2.317628f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(GameObject.Find("wp2"), iTween.Hash("x", -0.947306f, "y", -1.997501f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack));

         // buttonOn waits for the log to arrive.
         iTween.MoveTo(GameObject.Find("wood"), iTween.Hash("x", -0.8657866f, "y", -2.275851f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack,
                         "oncomplete", "buttonOn", "oncompletetarget", this.gameObject)); 
    }

    void buttonOn()
    {
        GameObject.Find("men").GetComponent<tk2dButton>().enabled = true;
        // Resetting both lets the next two cuts finish a new round.
        kk = 1;
        cc = 0;
    }

    void stoping()
    {
        GameObject.Find("men").GetComponent<tk2dSpriteAnimator>().Pause();
    }


    void tab_OnNextForLevel4()
    {
        
        Debug.Log("tab_OnNextForLevel4");
        // Loads the scene at build index 4.
        Application.LoadLevel(4);
    }

    // Update is called once per frame
    void Update()
    {
       
    }


}
