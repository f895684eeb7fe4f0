/*
 * Runs the level-one driving tutorial as a chain of slides: each direct child of this object is
 * one slide, and currentIndex names the one on screen. Every frame Update starts the
 * input-watching coroutines and Tutorial. A watcher sets its step flag once it sees the matching
 * drive input and displayTime has passed, and Tutorial then hides the current slide, moves
 * currentIndex on and shows the next. Other flags come from outside through AllSystemsChecked,
 * SoFarSoGood and Excellent, and from GameControl.tutorialParked, which ParkingScript sets once
 * every spot on level one is parked. The last slide ends the level by sending LevelSuccess to
 * ROVER.
 */
using System;
using System.Collections;

[Serializable]
public class IngameTutorialScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Index of the child slide on screen; only Tutorial assigns it, moving it from 0 up to 9, so
    /// this object needs at least ten children.
    /// </summary>
    private int currentIndex;

    /// <summary>
    /// Step flags set by the watcher coroutines; each watcher clears the other three when it fires,
    /// so only the most recently detected input counts.
    /// </summary>
    private bool forward;

    private bool reverse;

    private bool steer;

    private bool tilt;

    /// <summary>
    /// Set by AllSystemsChecked; it advances slide 2, which has no input watcher of its own.
    /// </summary>
    private bool systemCheck;

    /// <summary>
    /// Set only through SoFarSoGood and Excellent, each of which ignores the call unless its slide
    /// (5 or 7) is active, so an early call cannot skip a step.
    /// </summary>
    private bool sofarsogood;

    private bool excellent;

    /// <summary>
    /// Set by LastScreen three seconds after excellent; it advances slide 8.
    /// </summary>
    private bool lastScreen;

    private int screenCount;

    /// <summary>
    /// Seconds between seeing the required input and setting its step flag, which keeps the current
    /// slide up while the player tries the control.
    /// </summary>
    public float displayTime;

    /// <summary>
    /// Seconds between hiding a slide and showing the next on the input-driven steps (slides 0, 1
    /// and 3); every other step switches slides in the same frame.
    /// </summary>
    public float NextSlideWait;

    private UnityEngine.GameObject parkingGroup;

    public virtual void Start()
    {
        this.forward = false;
        this.reverse = false;
        this.steer = false;
        this.tilt = false;
        this.screenCount = this.transform.childCount;
        // The watchers key off which child slide is active, so only the first slide is turned on
        // here and the rest wait for Tutorial.
        this.transform.GetChild(0).gameObject.SetActive(true);
        this.parkingGroup = UnityEngine.GameObject.Find("Parkings");
        UnityEngine.Debug.Log(GlobalFunctions.GameControl.playedBefore);
        // The tutorial only runs on level 1; anywhere else the whole object is switched off, which
        // also stops Update and its coroutines. On level 1 the parking spots stay hidden until
        // slide 5 is passed, and tutorialParked is cleared so a stale value cannot skip slide 6.
        if (GlobalFunctions.GameControl.currentLevel != 1)
        this.gameObject.SetActive(false);
          else
        {
            this.parkingGroup.SetActive(false);
            GlobalFunctions.GameControl.tutorialParked = false;
        }
        
    }

    public virtual void Update()
    {
        // These are started on every frame; each returns at once unless its slide is showing and
        // its input is present.
        this.StartCoroutine(this.Forward());
        this.StartCoroutine(this.Reverses());
        this.StartCoroutine(this.Steer());
        this.StartCoroutine(this.Tilt());
        this.StartCoroutine(this.LastScreen());
        this.StartCoroutine(this.Tutorial(this.currentIndex));
       
    }

    public virtual System.Collections.IEnumerator Forward()
    {
        if (this.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            UnityEngine.GameObject showInstruction = this.transform.GetChild(this.currentIndex).gameObject;
            // On the slide, child 1 is the hint for controllerSelection 2 and child 0 is the hint
            // for every other value.
            if (GlobalFunctions.GameControl.controllerSelection == 2)
            {
                showInstruction.transform.GetChild(0).gameObject.SetActive(false);
                showInstruction.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                showInstruction.transform.GetChild(0).gameObject.SetActive(true);
                showInstruction.transform.GetChild(1).gameObject.SetActive(false);
            }
            // Positive torqueTouch counts as driving forward; after displayTime forward is set and
            // Tutorial moves to slide 1 on its next run.
            if (UIManager.DriveControl.torqueTouch > 0)
            {
                this.reverse = false;
                this.steer = false;
                this.tilt = false;
                yield return new UnityEngine.WaitForSeconds(this.displayTime);
                this.forward = true;
            }
        }
        
        
      
    }

    public virtual System.Collections.IEnumerator Reverses()
    {
        if (this.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            UnityEngine.GameObject showInstruction = this.transform.GetChild(this.currentIndex).gameObject;
            if (GlobalFunctions.GameControl.controllerSelection == 2)
            {
                showInstruction.transform.GetChild(0).gameObject.SetActive(false);
                showInstruction.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                showInstruction.transform.GetChild(0).gameObject.SetActive(true);
                showInstruction.transform.GetChild(1).gameObject.SetActive(false);
            }
            // Negative torqueTouch counts as reversing; BrakeRover false is sent here, undoing the
            // BrakeRover true that Tutorial sent when it showed slide 1.
            if (UIManager.DriveControl.torqueTouch < 0)
            {
                this.forward = false;
                this.steer = false;
                this.tilt = false;
                UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", false);
                yield return new UnityEngine.WaitForSeconds(this.displayTime);
                this.reverse = true;
            }
        }
       
        
      
    }

    public virtual System.Collections.IEnumerator Steer()
    {
        if (this.transform.GetChild(3).gameObject.activeInHierarchy)
        {
            UnityEngine.GameObject showInstruction = this.transform.GetChild(this.currentIndex).gameObject;
            // Hint children by controllerSelection: 2 shows children 2 and 3, 1 shows children 0
            // and 1, and any other value shows only child 0.
            if (GlobalFunctions.GameControl.controllerSelection == 2)
            {
                showInstruction.transform.GetChild(0).gameObject.SetActive(false);
                showInstruction.transform.GetChild(1).gameObject.SetActive(false);
                showInstruction.transform.GetChild(2).gameObject.SetActive(true);
                showInstruction.transform.GetChild(3).gameObject.SetActive(true);
            }
            else
            {
                if (GlobalFunctions.GameControl.controllerSelection == 1)
                {
                    showInstruction.transform.GetChild(0).gameObject.SetActive(true);
                    showInstruction.transform.GetChild(1).gameObject.SetActive(true);
                    showInstruction.transform.GetChild(2).gameObject.SetActive(false);
                    showInstruction.transform.GetChild(3).gameObject.SetActive(false);
                }
                else
                {
                    showInstruction.transform.GetChild(0).gameObject.SetActive(true);
                    showInstruction.transform.GetChild(1).gameObject.SetActive(false);
                    showInstruction.transform.GetChild(2).gameObject.SetActive(false);
                    showInstruction.transform.GetChild(3).gameObject.SetActive(false);
                }
            }
            // A selection above zero expects steering input and sets steer; zero or below expects
            // the accelerometer and sets tilt. For example, with controllerSelection 0, a pressed
            // pedal and isAccelerometer true, tilt is set after displayTime, and either flag
            // advances slide 3.
            if (GlobalFunctions.GameControl.controllerSelection > 0)
            {
                if (UIManager.DriveControl.torqueTouch != 0 && UIManager.DriveControl.isSteering)
                {
                    this.forward = false;
                    this.reverse = false;
                    this.tilt = false;
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", false);
                    yield return new UnityEngine.WaitForSeconds(this.displayTime);
                    this.steer = true;
                }
            }
            else
            {
                if (UIManager.DriveControl.torqueTouch != 0 && UIManager.DriveControl.isAccelerometer)
                {
                    this.forward = false;
                    this.reverse = false;
                    this.steer = false;
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", false);
                    yield return new UnityEngine.WaitForSeconds(this.displayTime);
                    this.tilt = true;
                }
            }
           
        }


        
    }

    public virtual System.Collections.IEnumerator Tilt()
    {
        // Watches slide 4 for tilt input without switching hints; unlike the other watchers, it
        // clears the other flags only after the wait.
        if (this.transform.GetChild(4).gameObject.activeInHierarchy && UIManager.DriveControl.torqueTouch != 0 && UIManager.DriveControl.isAccelerometer)
        {
            yield return new UnityEngine.WaitForSeconds(this.displayTime);
            this.tilt = true;
            this.forward = false;
            this.reverse = false;
            this.steer = false;
        }

        
      
    }

    public virtual System.Collections.IEnumerator LastScreen()
    {
        // Started every frame, so once excellent is set a new three-second wait begins each frame;
        // the first to finish sets lastScreen.
        if (this.excellent)
        {
            yield return new UnityEngine.WaitForSeconds(3);
            this.lastScreen = true;
        }
        
    }

    public virtual System.Collections.IEnumerator SuccessScreen()
    {
        // Two-second pause on the final slide before it is hidden and ROVER is told the level
        // succeeded.
        yield return new UnityEngine.WaitForSeconds(2);
        this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
        UnityEngine.GameObject.Find("ROVER").SendMessage("LevelSuccess");
        
    }

    public virtual System.Collections.IEnumerator ParkingMessage()
    {
        // Started from Tutorial case 6 each frame; it hides the parking instruction two seconds
        // after it appears, while case 6 waits for tutorialParked.
        if (this.transform.GetChild(6).gameObject.activeInHierarchy)
        {
            yield return new UnityEngine.WaitForSeconds(2);
            this.transform.GetChild(6).gameObject.SetActive(false);
        }
        
      
    }

    public virtual System.Collections.IEnumerator Tutorial(int index)
    {
        // Branches on currentIndex. In case 0, currentIndex is incremented before the wait, so
        // Tutorial runs in later frames fall to case 1, whose reverse flag Forward has cleared,
        // and the step is not repeated while the next slide is pending.
        switch (this.currentIndex)
        {
            case 0:
                if (this.forward)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    yield return new UnityEngine.WaitForSeconds(this.NextSlideWait);
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    // The rover is braked as each input slide appears; a later watcher (Reverses
                    // or Steer) sends BrakeRover false once it sees its input.
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", true);
                    FlurryManagerOSS.firstForwardStep();
                }
                break;
                
            case 1:
                if (this.reverse)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    yield return new UnityEngine.WaitForSeconds(this.NextSlideWait);
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", true);
                    FlurryManagerOSS.firstBackwardStep();
                }
                break;
                
            case 2:
                // Slide 2 has no input to watch; it waits for AllSystemsChecked and switches in
                // the same frame.
                if (this.systemCheck)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                }
                break;
                
            case 3:
                // Slide 3 must carry a UILabel; its text follows the same controllerSelection
                // split that Steer uses to choose between steer and tilt.
                if (GlobalFunctions.GameControl.controllerSelection > 0)
                    ((UILabel)this.transform.GetChild(this.currentIndex).gameObject.GetComponent(typeof(UILabel)))
                        .text = "PRESS THE FRONT PEDAL AND TURN THE\nSTEERING TO MOVE LEFT OR RIGHT";
                else
                    ((UILabel)this.transform.GetChild(this.currentIndex).gameObject.GetComponent(typeof(UILabel)))
                        .text = "PRESS THE FRONT PEDAL AND TILT\nDEVICE TO MOVE LEFT OR RIGHT";
                if (this.steer || this.tilt)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    // Goes straight to slide 5, so slide 4 is not shown on this path.
                    this.currentIndex = 5;
                    yield return new UnityEngine.WaitForSeconds(this.NextSlideWait);
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", true);
                    FlurryManagerOSS.firstTurningMove();
                }
                break;
                
            case 4:
                if (this.tilt)
                {
                    this.currentIndex = 5;
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    FlurryManagerOSS.firstTurningMove();
                }
                break;
                
            case 5:
                // BrakeRover false is sent as the parking spots are revealed, so the player can
                // drive to them.
                if (this.sofarsogood)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    UnityEngine.Debug.Log(this.currentIndex);
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", false);
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    this.parkingGroup.SetActive(true);
                }
                break;
                
            case 6:
                this.StartCoroutine(this.ParkingMessage());
                // ParkingScript sets tutorialParked once every spot is parked on level 1; slide 6
                // itself is hidden by ParkingMessage, not here.
                if (GlobalFunctions.GameControl.tutorialParked)
                {
                    this.currentIndex++;
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                }
                break;
                
            case 7:
                // Excellent sets the flag only while slide 7 is showing, so this branch needs that
                // call after slide 7 appears.
                if (this.excellent)
                {
                    UnityEngine.GameObject.Find("ROVER").SendMessage("BrakeRover", true);
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    FlurryManagerOSS.firstParking();
                }
                break;
                
            case 8:
                // Shows slide 9, and SuccessScreen then ends the level two seconds later.
                if (this.lastScreen)
                {
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(false);
                    this.currentIndex++;
                    this.transform.GetChild(this.currentIndex).gameObject.SetActive(true);
                    this.StartCoroutine(this.SuccessScreen());
                }
                break;
                
        }
    }

    public virtual void AllSystemsChecked()
    {
        // There is no slide check, unlike SoFarSoGood and Excellent: a call made before slide 2
        // stays stored, and slide 2 is passed at once when it is reached.
        this.systemCheck = true;
    }

    public virtual void SoFarSoGood()
    {
        if (this.transform.GetChild(5).gameObject.activeInHierarchy)
        this.sofarsogood = true;
    }

    public virtual void Excellent()
    {
        if (this.transform.GetChild(7).gameObject.activeInHierarchy)
        this.excellent = true;
    }
}
