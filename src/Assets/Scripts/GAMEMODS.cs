/*
 * Runs one round of a vehicle game in one of three modes read from saved preferences: modes 0 and
 * 1 spawn three AI cars, and mode 2 spawns a single boss. Start spawns opponents and starts the
 * counter coroutine, which holds vehicles still until it finishes. Update then runs the round
 * clock, checks the end conditions, records the outcome in winlooth2 and starts Timeup once.
 * Timeup plays the end screen, adds up cash bonuses and saves the new total. FixedUpdate animates
 * the fades that both coroutines request through darc and darc2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class GAMEMODS : MonoBehaviour
{
    /// <summary>
    /// Mode 0, 1 or 2; selects the branches in Start, Update and Timeup.
    /// </summary>
    public int gamemod;
    /// <summary>
    /// True until counter finishes; while true, Update zeroes vehicle velocities every frame.
    /// </summary>
    public bool countdown = true;
    /// <summary>
    /// Set when the end sequence starts; every end condition in Update checks it, so the outcome
    /// cannot change afterwards.
    /// </summary>
    public bool theend;
    /// <summary>
    /// Set by Timeup; while both spawned and end are true, Update pins the player to spawnPoint5,
    /// and once end is cleared the player is made kinematic instead.
    /// </summary>
    public bool spawned;
    public bool end;
    /// <summary>
    /// Set after the totals are saved; Update then keeps the TOTAL label in step with playermoney.
    /// </summary>
    public bool enend;
    /// <summary>
    /// When true, Restartvoid skips the ad.
    /// </summary>
    public bool adshown;

    /// <summary>
    /// Flat cash paid for a win in modes 0, 1 and 2 respectively.
    /// </summary>
    public int winbon1;
    public int winbon2;
    public int winbon3;

    /// <summary>
    /// Copied from the trig component's Defender while running; reaching 1500 wins the round, and
    /// half of it (floored) is the mode 1 bonus.
    /// </summary>
    public float hillbon;
    /// <summary>
    /// 1000 minus the boss's Defender value (damagebon2); paid in mode 2 when the player does not
    /// win.
    /// </summary>
    public float damagebon; 
    public float damagebon2;
    /// <summary>
    /// This round's earnings, summed step by step in Timeup and added to playermoney at the end.
    /// </summary>
    public float cahshgame;
    public float playermoney;
    public float scorebon;
    public int posbon;

    /// <summary>
    /// Seconds since level load, frozen when the round ends; basis of the time bonus.
    /// </summary>
    public float TIME2;
    public float timebon;

    /// <summary>
    /// Starts at 4 and drops once per posup call while running; positions 4 to 1 map to posbon 0 to
    /// 300.
    /// </summary>
    public int position = 4;
    public float timecount;
    /// <summary>
    /// When true, the running branch of Update stops refreshing the clock and bonus inputs.
    /// </summary>
    public bool timeb;

    public float transite;

    public Text timeText;

    public Text WINt; public GameObject hud;
    public Image blackscr;
    /// <summary>
    /// Fade state for blackscr read by FixedUpdate: 1 raises alpha, 2 lowers it, 3 idle.
    /// </summary>
    public int darc;

    public Text POSITIONt;

    public Text DAMAGEt;

    public Text TIMEt;

    public Text HILLt;

    public Text SCOREt;

    public Text CASHt;

    public Text TOTALt;

    public Image timeim;

    public Image scullim;

    public Image cupim;

    public Text endtext;

    public GameObject endmenu;

    public GameObject cam1;

    public GameObject cam2;

    public GameObject trig;

    public GameObject o3;

    public GameObject o2;

    public GameObject o1;

    public GameObject go;

    /// <summary>
    /// Same fade state for the end-screen icons and endtext, driven by transp2.
    /// </summary>
    public int darc2;
    /// <summary>
    /// Current alpha as a float from 0 to 255.
    /// </summary>
    public float transp;
    public float transp2;

    private FollowAI aicar;
    Motor engine;
    StuntDetect stunter;

    public GameObject currentenemyone;
    public GameObject currentenemytwo;
    public GameObject currentenemythree;
    public GameObject enemyboss;

    public float playerhealth;
    /// <summary>
    /// Round state: 4 is running, 0 dead, 1 time up, 2 won, and 5 means the end sequence has
    /// started. A value of 0, 1 or 2 starts Timeup; Update then moves it to 5 so Timeup starts only
    /// once.
    /// </summary>
    public int winlooth;
    /// <summary>
    /// Keeps the 0, 1 or 2 outcome after winlooth moves to 5; Timeup and Restartvoid read it.
    /// </summary>
    public int winlooth2;
    public GameObject targetplayer;
    public GameObject targetplace;

    public Vector3 spawnPoint1;
    public Vector3 spawnRot1;

    public Vector3 spawnPoint2;
    public Vector3 spawnRot2;

    public Vector3 spawnPoint3;
    public Vector3 spawnRot3;

    public Vector3 spawnPoint4;
    public Vector3 spawnRot4;

    /// <summary>
    /// End-screen placement for the player; while spawned, its y is overwritten every frame with
    /// the player's current height.
    /// </summary>
    public Vector3 spawnPoint5;
    public Vector3 spawnRot5;

    /// <summary>
    /// Start picks only indices 0 to 4 (the int Random.Range excludes its upper bound), so at least
    /// five prefabs are needed.
    /// </summary>
    public GameObject[] AIvehicles;

    /// <summary>
    /// The b0x objects are hidden and the matching bx objects shown, one pair at a time, at the end
    /// of Timeup.
    /// </summary>
    public GameObject b01;
    public GameObject b02;
    public GameObject b03;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;



    // Start is called before the first frame update
    void Start()
    {
        gamemod = PlayerPrefs.GetInt("gmod");

        targetplayer = GetComponent<VehicleMenu>().newVehicle;


        if (gamemod == 0)
        {
            // Each pick is independent, so the same prefab can appear more than once.
            currentenemyone = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint1, Quaternion.Euler(spawnRot1));
            currentenemytwo = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint2, Quaternion.Euler(spawnRot2));
            currentenemythree = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint3, Quaternion.Euler(spawnRot3));
        }

        if (gamemod == 1)
        {
            currentenemyone = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint1, Quaternion.Euler(spawnRot1));
            currentenemytwo = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint2, Quaternion.Euler(spawnRot2));
            currentenemythree = Instantiate(AIvehicles[Random.Range(0, 5)], spawnPoint3, Quaternion.Euler(spawnRot3));
            trig.gameObject.SetActive(true);

        }

        if (gamemod == 2)
        {
            // The prefab reference is replaced by the spawned instance, so later code moves and
            // destroys the live boss.
            enemyboss = Instantiate(enemyboss, spawnPoint4, Quaternion.Euler(spawnRot4));
        }

        StartCoroutine(counter());
        // Saved cash is stored as an int and held here as a float.
        playermoney = PlayerPrefs.GetInt("plmoney");


    }

    void Update()
    {
        // In mode 2 only the boss is held; the player's velocity is not zeroed.
        if (countdown == true)
        {
            if (gamemod == 1 || gamemod == 0)
            {
                targetplayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
                currentenemyone.GetComponent<Rigidbody>().velocity = Vector3.zero;
                currentenemytwo.GetComponent<Rigidbody>().velocity = Vector3.zero;
                currentenemythree.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
            if (gamemod == 2)
            {
                enemyboss.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }


        }


        // Each running frame, timecount is reset to the mode's length and the time since level
        // load is subtracted. For example, mode 1 at 30 s gives 127 − 30 = 97 s left. The
        // counter's roughly 6 s are included, because the clock counts from level load.
        if (winlooth == 4)
        {
            if (gamemod == 0)
            {
                currentenemyone.GetComponent<FollowAI>().target = targetplayer.transform;
                currentenemytwo.GetComponent<FollowAI>().target = targetplayer.transform;
                currentenemythree.GetComponent<FollowAI>().target = targetplayer.transform;

                timecount = 187f;

            }

            if (gamemod == 1)
            {
                currentenemyone.GetComponent<FollowAI>().target = targetplace.transform;
                currentenemytwo.GetComponent<FollowAI>().target = targetplace.transform;
                currentenemythree.GetComponent<FollowAI>().target = targetplace.transform;

                timecount = 127f;
            }

            if (gamemod == 2)
            {
                // The boss chases the vp object of VehicleMenu, not targetplayer.
                enemyboss.GetComponent<FollowAI>().target = GetComponent<VehicleMenu>().vp.transform;

                timecount = 157f;
                damagebon2 = enemyboss.GetComponent<monster>().Defender;
            }
            if (timeb == false)
            {
             timecount = timecount - Time.timeSinceLevelLoad;
             TIME2 = Time.timeSinceLevelLoad;

             hillbon = trig.GetComponent<trigger>().Defender;
             damagebon = 1000 - damagebon2;
            }
        }

        // Later checks overwrite earlier ones in the same frame; for example, health 0 and hillbon
        // 1500 together give a win (2).
        if(timecount <= 0 && theend == false)
        {
            timecount = 0;
            winlooth = 1;
            winlooth2 = 1;
        }
        // Looked up again every frame, so a replaced Motor is picked up.
        engine = targetplayer.GetComponentInChildren<Motor>();
        playerhealth = engine.health;

        if (playerhealth <= 0 && theend == false)
        {           
            timeb = true;
            winlooth = 0;
            winlooth2 = 0;
        }

        // In mode 0, reaching first position wins.
        if (gamemod == 0 && position <= 1 && theend == false)
        {

            timeb = true;
            winlooth = 2;
            winlooth2 = 2;
        }

        if (hillbon >= 1500 && theend == false)
        {
            timeb = true;
            winlooth = 2;
            winlooth2 = 2;
        }

        if (winlooth == 0 || winlooth == 1 || winlooth == 2)
        {
            StartCoroutine("Timeup");
            theend = true;
            winlooth = 5;
        }


        // 97 s shows as "1:37"; 5.4 s shows as "0:05".
        float minutes = Mathf.Floor(timecount / 60);
        float seconds = Mathf.Floor(timecount % 60);

        // Truncated whole seconds drive the blink below.
        int sec = (int)timecount;
      

        timeText.text = string.Format("{0}:{1}", minutes, seconds.ToString("00"));

        // Any other position leaves posbon unchanged.
        switch (position)
        {
            case 4:
                posbon = 0;
                break;
            case 3:
                posbon = 100;
                break;
            case 2:
                posbon = 200;
                break;
            case 1:
                posbon = 300;
                break;
        }

        // Over the last ten whole seconds the label alternates between red at size 31 on even
        // seconds and white at size 28 on odd ones, so it flashes once per second.
        switch (sec)
        {
            case 10:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
            case 9:
                timeText.color = new Color(1f, 1f, 1f);
                timeText.fontSize = 28;
                break;
            case 8:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
            case 7:
                timeText.color = new Color(1f, 1f, 1f);
                timeText.fontSize = 28;
                break;
            case 6:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
            case 5:
                timeText.color = new Color(1f, 1f, 1f);
                timeText.fontSize = 28;
                break;
            case 4:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
            case 3:
                timeText.color = new Color(1f, 1f, 1f);
                timeText.fontSize = 28;
                break;
            case 2:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
            case 1:
                timeText.color = new Color(1f, 1f, 1f);
                timeText.fontSize = 28;
                break;
            case 0:
                timeText.color = new Color(0.9f, 0f, 0f);
                timeText.fontSize = 31;
                break;
        }
        // Keeps the player at spawnPoint5's x and z while preserving its own height.
        if (spawned == true && end == true)
        {
            targetplayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
            spawnPoint5.y = targetplayer.transform.position.y;
            targetplayer.transform.position = spawnPoint5;
        }

        if (spawned == true && end == false)
        {
            targetplayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
            spawnPoint5.y = targetplayer.transform.position.y;
            targetplayer.GetComponent<Rigidbody>().isKinematic = true;
        }

        if (enend == true)
        {
            TOTALt.text = string.Format("TOTAL CASH: {0}", playermoney);
        }
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate gives the fixed step; at 150 alpha per second, a full
        // fade takes about 1.7 s.
        if (darc == 1)
        {
            transp = transp + Time.deltaTime * 150;
            blackscr.color = new Color32(255, 255, 255, (byte)transp);
        }
        if (darc == 2)
        {
            transp = transp - Time.deltaTime * 150;
            blackscr.color = new Color32(255, 255, 255, (byte)transp);
        }

        if (darc2 == 1)
        {
            transp2 = transp2 + Time.deltaTime * 150;
            timeim.color = new Color32(255, 255, 255, (byte)transp2);
            scullim.color = new Color32(255, 255, 255, (byte)transp2);
            cupim.color = new Color32(255, 255, 255, (byte)transp2);
            endtext.color = new Color32(255, 255, 255, (byte)transp2);

        }

        // These clamps run after the increments, so any overshoot past 255 or below 0 is corrected
        // in the same step. At startup, with darc2 and transp2 both 0, the zero clamp makes the
        // icons transparent and sets darc2 to 3.
        if (darc2 != 3)
        {
            if (transp2 >= 255)
            {
                transp2 = 255;
                timeim.color = new Color32(255, 255, 255, 255);
                scullim.color = new Color32(255, 255, 255, 255);
                cupim.color = new Color32(255, 255, 255, 255);
                endtext.color = new Color32(255, 255, 255, 255);

                darc2 = 3;
            }
            
        }


        if (darc2 != 3)
        {
            if (transp2 <= 0)
            {
                transp2 = 0;
                timeim.color = new Color32(255, 255, 255, 0);
                scullim.color = new Color32(255, 255, 255, 0);
                cupim.color = new Color32(255, 255, 255, 0);
                endtext.color = new Color32(255, 255, 255, 0);

                darc2 = 3;
            }

        }

        if (darc != 3)
        {
            if (transp >= 255)
            {
                transp = 255;
                blackscr.color = new Color32(255, 255, 255, 255);

                darc = 3;
            }
            if (transp <= 0)
            {
                transp = 0;
                blackscr.color = new Color32(255, 255, 255, 0);
                darc = 3;
            }
        }
    }

    /// <summary>
    /// Position only changes while running, so calls after the end do not alter the payout.
    /// </summary>
    public void posup()
    {
        if (winlooth == 4)
         position--;
    }

    /// <summary>
    /// End sequence: fade to black, swap cameras, remove opponents, show the outcome icon, fade
    /// back, then reveal bonus lines every 0.5 s and save the new cash total.
    /// </summary>
    IEnumerator Timeup()
    {
        blackscr.gameObject.SetActive(true);

        transp = 0;
        darc = 1;

        hud.gameObject.SetActive(false);

        // Three seconds outlasts the roughly 1.7 s fade, so the screen is fully black before the
        // scene swap.
        yield return new WaitForSeconds(3);

        cam1.gameObject.SetActive(false);
        cam2.gameObject.SetActive(true);

        if (gamemod != 2)
        {
            Destroy(currentenemyone);
            Destroy(currentenemytwo);
            Destroy(currentenemythree);
        }
        else
        {
            Destroy(enemyboss);
        }

        // The player is hidden while it is moved and shown again 0.9 s later.
        targetplayer.gameObject.SetActive(false);
        // spawnRot5 is used as a forward direction here, unlike the Euler angles used for the
        // other spawns.
        targetplayer.transform.rotation = Quaternion.LookRotation(spawnRot5, GlobalControl.worldUpDir);
        targetplayer.transform.position = spawnPoint5;


        endmenu.gameObject.SetActive(true);

        if (winlooth2 == 2)
        {
            cupim.gameObject.SetActive(true);
            endtext.text = "YOU WIN";
        }
        else if (winlooth2 == 1)
        {
            timeim.gameObject.SetActive(true);
            endtext.text = "TIME UP";
        }
        else if (winlooth2 == 0)
        {
            scullim.gameObject.SetActive(true);
            endtext.text = "YOU DEAD";

        }

        endtext.gameObject.SetActive(true);


        // Starts the icon and text fade-in handled by FixedUpdate.
        transp2 = 0;
        darc2 = 1;

        yield return new WaitForSeconds(0.9f);

        targetplayer.gameObject.SetActive(true);

        spawned = true;
        end = true;

        yield return new WaitForSeconds(0.9f);

        // Fades the screen back out; clearing end makes Update switch the player to kinematic.
        transp = 255;
        darc = 2;

        end = false;

        yield return new WaitForSeconds(1.5f);

        // First line: the win bonus, or otherwise the position bonus in modes 0 and 1 and the
        // damage bonus in mode 2.
        if (gamemod == 0)
        {
            if (winlooth2 == 2)
            {
                WINt.gameObject.SetActive(true);
            }
            else if (winlooth2 == 1  || winlooth2 == 0)
            {
                POSITIONt.gameObject.SetActive(true);
            }


        }

        else if (gamemod == 1)
        {
            if (winlooth2 == 2)
            {
                WINt.gameObject.SetActive(true);
            }
            else if (winlooth2 == 1  || winlooth2 == 0)
            {
                POSITIONt.gameObject.SetActive(true);
            }


        }
        else if (gamemod == 2)
        {
            if (winlooth2 == 2)
            {
                WINt.gameObject.SetActive(true);
            }
            else if (winlooth2 == 1 || winlooth2 == 0)
            {
                DAMAGEt.gameObject.SetActive(true);
            }
        }
        

        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0)
        {
            if (winlooth2 == 2)
            {
                cahshgame = cahshgame + winbon1;
                WINt.text = string.Format("WIN +{0}", winbon1.ToString());
            }
            else if (winlooth2 == 1  || winlooth2 == 0)
            {
                cahshgame = cahshgame + posbon;
                POSITIONt.text = string.Format("POSITION: {0} +{1}", position, posbon);
            }


        }

        else if (gamemod == 1)
        {
            if (winlooth2 == 2)
            {
                cahshgame = cahshgame + winbon2;
                WINt.text = string.Format("WIN +{0}", winbon2.ToString());
            }
            else if (winlooth2 == 1 || winlooth2 == 0)
            {
                cahshgame = cahshgame + posbon;
                POSITIONt.text = string.Format("POSITION: {0} +{1}", position, posbon);
            }


        }
        else if (gamemod == 2)
        {
            if (winlooth2 == 2)
            {
                cahshgame = cahshgame + winbon3;
                WINt.text = string.Format("WIN +{0}", winbon3.ToString());
            }
            else if (winlooth2 == 1 || winlooth2 == 0)
            {
                cahshgame = cahshgame + damagebon;
                DAMAGEt.text = string.Format("DAMAGE: +{0}",damagebon.ToString());
            }
        }
        

        yield return new WaitForSeconds(0.5f);
        // Second line: the time bonus in modes 0 and 2, the hill bonus in mode 1.
        if (gamemod == 0 || gamemod == 2)
        {
            TIMEt.gameObject.SetActive(true);
        }
        else if (gamemod == 1)
        {
            HILLt.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(0.5f); 
        if (gamemod == 0 || gamemod == 2)
        {
            // TIME2 = 95 gives floor(15.83) = 15, so the bonus is 150.
            timebon = (Mathf.Floor(TIME2 / 6) * 10);
            cahshgame = cahshgame + timebon;
            TIMEt.text = string.Format("TIME BONUS: +{0}", (timebon));
        }
        else if (gamemod == 1)
        {
            // hillbon = 1500 gives 750.
            float hilllb =  (Mathf.Floor(hillbon / 2));
            cahshgame = cahshgame + hilllb;
            HILLt.text = string.Format("HILL BONUS: +{0}", hilllb);
        }
        

        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            SCOREt.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            // StuntDetect is read from the player's root object.
            stunter = targetplayer.GetComponent<StuntDetect>();
            scorebon = Mathf.Floor(stunter.score);
            cahshgame = cahshgame + scorebon;
            SCOREt.text = string.Format("SCORE: +{0}",scorebon);
        }
        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            CASHt.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            CASHt.text = string.Format("CASH: +{0}", cahshgame);
        }
        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            TOTALt.gameObject.SetActive(true);
            // The old total is shown first; the next step adds this round's cash.
            TOTALt.text = string.Format("TOTAL CASH: {0}", playermoney);
        }
        yield return new WaitForSeconds(0.5f);
        if (gamemod == 0 || gamemod == 2 || gamemod == 1)
        {
            playermoney = playermoney + cahshgame;

            TOTALt.text = string.Format("TOTAL CASH: {0}", playermoney);
            // Stored as an int, so any fractional cash is dropped.
            PlayerPrefs.SetInt("plmoney", (int)playermoney);
             b1.gameObject.SetActive(true);
             b01.gameObject.SetActive(false);

            enend = true;
        }

        yield return new WaitForSeconds(0.5f);
        b01.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        b2.gameObject.SetActive(true);
        b02.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        b3.gameObject.SetActive(true);
        b03.gameObject.SetActive(false);




        yield return new WaitForSeconds(1);

        StopCoroutine("Timeup");
    }

    /// <summary>
    /// Countdown: the screen fades out from black, then o3, o2, o1 and go appear one second apart
    /// before the HUD appears and vehicles are released, about 6 s in all.
    /// </summary>
    IEnumerator counter()
    {
        transp = 255;
        darc = 2;

        yield return new WaitForSeconds(2);

        {
            o3.gameObject.SetActive(true);
            o2.gameObject.SetActive(false);
            o1.gameObject.SetActive(false);
            go.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(1);
        // Each number is destroyed after it is shown, so this sequence plays once per scene load.
        Destroy(o3);

        {
            o2.gameObject.SetActive(true);
            o1.gameObject.SetActive(false);
            go.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(1);
        Destroy(o2);

        {
            o1.gameObject.SetActive(true);
            go.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(1);
        Destroy(o1);

        go.gameObject.SetActive(true);

        yield return new WaitForSeconds(1);
        Destroy(go);

        hud.gameObject.SetActive(true);

        // Releases the vehicles and stops the blackscr fade.
        countdown = false;
        darc = 3;
        blackscr.gameObject.SetActive(false);
        StopCoroutine("counter");
    }

    /// <summary>
    /// i is the build index of the scene to load.
    /// </summary>
    public void Restartvoid(int i)
    {
        StartCoroutine(rst(i));
        // The ad is requested only when the round was not won, is not still running, and adshown
        // is false.
        if(winlooth2 !=2 && winlooth != 4)
        {
            if (adshown == false)
            {
                GetComponent<Adds>().ShowAd();
            }
        }
        
    }

    /// <summary>
    /// Fades to black, then loads the scene after 2 s.
    /// </summary>
    IEnumerator rst(int i)
    {
        blackscr.gameObject.SetActive(true);

        transp = 0;
        darc = 1;
        
        yield return new WaitForSeconds(2);

        SceneManager.LoadSceneAsync(i);
    }
}
