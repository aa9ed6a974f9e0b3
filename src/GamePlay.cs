/*
 * Runs one level on the object it is attached to, using PlayerPrefs as the link to the menu scene.
 * Start reads the zero-based Level_num and shows the matching vehicle, pickup object and time
 * limit, then starts a one-second countdown. Levels fall into three kinds by Level_num modulo 3
 * (the Fire, Ambulance_Staff and Roits kinds), and the same split decides what happens at the
 * pickup trigger and at the drop trigger. A pickup freezes the body, shows that kind's drop point
 * and props, and a coroutine releases it later. A drop runs that kind's finish sequence, which
 * ends in UnlockLevels, the complete panel and a near-zero timeScale, while hitting water or
 * running out of time shows the fail panel instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Every Inspector reference below must be assigned, because Start calls SetActive on all thirty
/// pickup objects and the coroutines toggle the panels directly.
/// </summary>
public class GamePlay : MonoBehaviour {
    /// <summary>
    /// Static, so it survives the scene change back to the menu. Every completion path sets it to
    /// true, and MainMenu.Start reads it to open level selection directly. Nothing shown sets it
    /// back to false.
    /// </summary>
    public static bool NextLevel = false;
    /// <summary>
    /// Counts OnTriggerStay calls against PickPassenger triggers. It is never reset, so after one
    /// pickup any later PickPassenger contact passes the threshold on its first call.
    /// </summary>
    int pickupStays;
    int Location;

    /// <summary>
    /// Hidden whenever an instruction, result or fail panel is up, and brought back by the
    /// instruction coroutines.
    /// </summary>
    public GameObject PlayPanel;
    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;
    public GameObject Instruction_Panel_1;
    public GameObject Instruction_Panel_2;
    public GameObject Instruction_Panel_3;
    public GameObject Good_job_Panel;
    public GameObject Fire_Camera;


    public GameObject Pick_level_1;
    public GameObject Pick_level_2;
    public GameObject Pick_level_3;
    public GameObject Pick_level_4;
    public GameObject Pick_level_5;
    public GameObject Pick_level_6;
    public GameObject Pick_level_7;
    public GameObject Pick_level_8;
    public GameObject Pick_level_9;
    public GameObject Pick_level_10;
    public GameObject Pick_level_11;
    public GameObject Pick_level_12;
    public GameObject Pick_level_13;
    public GameObject Pick_level_14;
    public GameObject Pick_level_15;
    public GameObject Pick_level_16;
    public GameObject Pick_level_17;
    public GameObject Pick_level_18;
    public GameObject Pick_level_19;
    public GameObject Pick_level_20;
    public GameObject Pick_level_21;
    public GameObject Pick_level_22;
    public GameObject Pick_level_23;
    public GameObject Pick_level_24;
    public GameObject Pick_level_25;
    public GameObject Pick_level_26;
    public GameObject Pick_level_27;
    public GameObject Pick_level_28;
    public GameObject Pick_level_29;
    public GameObject Pick_level_30;


    /// <summary>
    /// Only one drop point is shown per level, chosen in OnTriggerStay: Drop_Point_20 for the Fire
    /// and Roits kinds, and Drop_Point_1, _2 or _12 for the listed Ambulance_Staff levels.
    /// </summary>
    public GameObject Drop_Point_1;
    public GameObject Drop_Point_2;
    public GameObject Drop_Point_12;
    public GameObject Drop_Point_20;


    public GameObject WaterFall;
    public GameObject TimeImage;
    /// <summary>
    /// Indexed by Level_num modulo 3: element 0 for 0, 3 ... 27, element 1 for 1, 4 ... 28 and
    /// element 2 for 2, 5 ... 29. It therefore needs at least three entries.
    /// </summary>
    public GameObject[] Player;

    public Text TimeText;
    /// <summary>
    /// Seconds left in the level. Start sets it per level, and TimeLeft counts it down. It stays at
    /// its default 0 if Level_num matches no branch.
    /// </summary>
    int time;
    /// <summary>
    /// Set by the first completion path, so UnlockLevels and the complete panel run once per level.
    /// As an instance field it starts false again each time the scene loads.
    /// </summary>
    bool IsLevelUnlockCall;



    /// <summary>
    /// Shown at the pickup of a Fire-kind level and hidden again by WaterThrow.
    /// </summary>
    public GameObject Fire;

    /// <summary>
    /// Shown from Start in Ambulance_Staff-kind levels and hidden by PassengersSitOrNot.
    /// </summary>
    public GameObject Victums;

    public GameObject Ambulance_Staff;
    public GameObject Roits;
    Animator Ralleria;
    int j;

    void Start() {

        // Every pickup object starts hidden, so only the one for the chosen level,
        // Pick_level_(Level_num + 1), is turned on below.
        Pick_level_1.SetActive(false);
        Pick_level_2.SetActive(false);
        Pick_level_3.SetActive(false);
        Pick_level_4.SetActive(false);
        Pick_level_5.SetActive(false);
        Pick_level_6.SetActive(false);
        Pick_level_7.SetActive(false);
        Pick_level_8.SetActive(false);
        Pick_level_9.SetActive(false);
        Pick_level_10.SetActive(false);
        Pick_level_11.SetActive(false);
        Pick_level_12.SetActive(false);
        Pick_level_13.SetActive(false);
        Pick_level_14.SetActive(false);
        Pick_level_15.SetActive(false);
        Pick_level_16.SetActive(false);
        Pick_level_17.SetActive(false);
        Pick_level_18.SetActive(false);
        Pick_level_19.SetActive(false);
        Pick_level_20.SetActive(false);
        Pick_level_21.SetActive(false);
        Pick_level_22.SetActive(false);
        Pick_level_23.SetActive(false);
        Pick_level_24.SetActive(false);
        Pick_level_25.SetActive(false);
        Pick_level_26.SetActive(false);
        Pick_level_27.SetActive(false);
        Pick_level_28.SetActive(false);
        Pick_level_29.SetActive(false);
        Pick_level_30.SetActive(false);

        print("dfdddddddddddddddddddd");

        print("Player is " + PlayerPrefs.GetInt("BusSelected"));


        // The three tests together cover exactly 0 to 29, split by remainder when divided by 3. A
        // stored value outside that range activates no vehicle.
        if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27) {
            Player[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28) {
            Player[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29) {
            Player[2].SetActive(true);
        }








        // Time limits: level 0 gets 150, level 1 gets 60, levels 2 to 9 get 130, levels 10 and 11
        // get 120, and levels 12 to 29 get 100. Every level with remainder 1 also shows Victums
        // and Instruction_Panel_2 and starts Instruction2.
        if (PlayerPrefs.GetInt("Level_num") == 0) {
            time = 150;
            Location = 0;

            Pick_level_1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 1) {
            time = 60;
            Location = 1;
            Pick_level_2.SetActive(true);

            Victums.SetActive(true);

            // Instruction2 sets the scale back to 1 in its first step, which StartCoroutine runs
            // at once. So this near-zero value lasts only until that call.
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 2) {
            time = 130;
            Location = 2;
            Pick_level_3.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 3) {
            time = 130;
            Location = 3;
            Pick_level_4.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 4) {
            time = 130;
            Location = 4;
            Pick_level_5.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 5) {
            time = 130;
            Location = 5;
            Pick_level_6.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 6) {
            time = 130;
            Location = 6;
            Pick_level_7.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 7) {
            time = 130;
            Location = 7;
            Pick_level_8.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 8) {
            time = 130;
            Location = 8;
            Pick_level_9.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 9) {
            time = 130;
            Location = 9;
            Pick_level_10.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 10) {
            time = 120;
            Location = 10;
            Pick_level_11.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 11) {
            time = 120;
            Location = 11;
            Pick_level_12.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 12) {
            time = 100;
            Location = 12;
            Pick_level_13.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 13) {
            time = 100;
            Location = 13;
            Pick_level_14.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 14) {
            time = 100;
            Location = 14;
            Pick_level_15.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("Level_num") == 15) {
            time = 100;
            Location = 15;
            Pick_level_16.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("Level_num") == 16) {
            time = 100;
            Location = 16;
            Pick_level_17.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 17) {
            time = 100;
            Location = 17;
            Pick_level_18.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 18) {
            time = 100;
            Location = 18;
            Pick_level_19.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 19) {
            time = 100;
            Location = 19;
            Pick_level_20.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 20) {
            time = 100;
            Location = 20;
            Pick_level_21.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("Level_num") == 21) {
            time = 100;
            Location = 21;
            Pick_level_22.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("Level_num") == 22) {
            time = 100;
            Location = 22;
            Pick_level_23.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 23) {
            time = 100;
            Location = 23;
            Pick_level_24.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 24) {
            time = 100;
            Location = 24;
            Pick_level_25.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 25) {
            time = 100;
            Location = 25;
            Pick_level_26.SetActive(true);

            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 26) {
            time = 100;
            Location = 26;
            Pick_level_27.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 27) {
            time = 100;
            Location = 27;
            Pick_level_28.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 28) {
            time = 100;
            Location = 28;
            Pick_level_29.SetActive(true);
            Victums.SetActive(true);

            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);

            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 29) {
            time = 100;
            Location = 29;
            Pick_level_30.SetActive(true);
        }




        // Runs for the whole scene. time must be set above first, because the loop reads it after
        // its first one-second wait.
        StartCoroutine(TimeLeft());
    }

    /// <summary>
    /// Only the panel swap waits: the scale is restored before the first yield, and after 5 scaled
    /// seconds the play panel returns and the instruction panel hides.
    /// </summary>
    IEnumerator Instruction2() {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(5f);
        PlayPanel.SetActive(true);
        Instruction_Panel_2.SetActive(false);

    }




    /// <summary>
    /// Unity calls OnTriggerStay once per physics step while this collider overlaps a trigger. The
    /// pickupStays threshold therefore keeps the vehicle in the pickup zone for 102 steps before
    /// anything happens, about 2 seconds at Unity's default 0.02 s step.
    /// </summary>
    private void OnTriggerStay(Collider Other) {
        if (Other.gameObject.CompareTag("PickPassenger")) {
            if (pickupStays > 100) {
                // Position stays frozen while the kind-specific sequence plays, until
                // Instruction1, Instruction3 or PassengersSitOrNot lifts it. Destroying the
                // trigger object ends further stay calls from it.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;



                Destroy(Other.gameObject);

                // Fire kind: shows the fire, Drop_Point_20 and the first instruction panel, and
                // Instruction1 releases the body after 3 seconds.
                if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27) {
                    Destroy(Other.gameObject);
                    Fire.SetActive(true);
                    Drop_Point_20.SetActive(true);

                    // As in Start, Instruction1 restores scale 1 as soon as it starts. During its
                    // 3 seconds only the frozen constraints hold the vehicle in place.
                    Time.timeScale = 0.00001f;
                    PlayPanel.SetActive(false);
                    Instruction_Panel_1.SetActive(true);
                    StartCoroutine(Instruction1());
                }

                // Ambulance_Staff kind: each of its ten levels maps to exactly one drop point.
                // Levels 7, 13 and 25 use Drop_Point_1; 4, 16 and 19 use Drop_Point_2; 1, 10, 22
                // and 28 use Drop_Point_12. There is no instruction panel, and PassengersSitOrNot
                // unfreezes the body after 5 seconds.
                if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28) {

                    if (PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 25) {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_1.SetActive(true);
                    }

                    if (PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19) {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_2.SetActive(true);
                    }

                    if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 28) {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_12.SetActive(true);
                    }

                    StartCoroutine(PassengersSitOrNot());

                }


                // Roits kind: shows Drop_Point_20 and the Roits, then Instruction3 releases the
                // body after 3 seconds.
                if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29) {
                    Drop_Point_20.SetActive(true);
                    Roits.SetActive(true);

                    Time.timeScale = 0.00001f;
                    PlayPanel.SetActive(false);


                    Instruction_Panel_3.SetActive(true);
                    StartCoroutine(Instruction3());
                }
            }
            // Incremented after the check: calls 1 to 101 see pickupStays from 0 to 100, so the
            // pickup runs on the 102nd call.
            pickupStays++;
        }
    }

    /// <summary>
    /// Same pattern as Instruction1, but for Instruction_Panel_3. Setting constraints to None
    /// clears every axis, not only the position freeze set at pickup.
    /// </summary>
    private IEnumerator Instruction3() {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(3f);
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        PlayPanel.SetActive(true);
        Instruction_Panel_3.SetActive(false);
    }

    private IEnumerator Instruction1() {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(3f);
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        PlayPanel.SetActive(true);
        Instruction_Panel_1.SetActive(false);
    }

    /// <summary>
    /// Fires on the first frame of entering a DropPassenger trigger; unlike the pickup, there is no
    /// stay count. Position is frozen for all three kinds, and nothing in this method unfreezes it.
    /// </summary>
    private void OnTriggerEnter(Collider Other) {
        if (Other.gameObject.CompareTag("DropPassenger")) {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27) {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                // Turns on the CanonRotate component of the object tagged WaterCanon. FireOff
                // turns it off when it completes the level.
                GameObject.FindGameObjectWithTag("WaterCanon").GetComponent<CanonRotate>().enabled = true;

                WaterFall.SetActive(true);

                // The complete panel appears 12 scaled seconds after the drop: 10 in WaterThrow
                // plus 2 in FireOff.
                StartCoroutine(WaterThrow());

            }

            if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28) {

                // The Ambulance_Staff kind completes at once on entering the drop trigger.
                if (!IsLevelUnlockCall) {
                    UnlockLevels();
                    print("Dordelio Level Completed");
                    PlayPanel.SetActive(false);
                    LevelCompletePanel.SetActive(true);
                    NextLevel = true;
                    print("Dordelio Level Completed Panel Showed");
                    IsLevelUnlockCall = true;
                }
                // Near zero rather than 0: at 0.00001, one scaled second of the TimeLeft wait
                // takes 100000 real seconds. The countdown therefore cannot reach 0 behind the
                // complete panel.
                Time.timeScale = 0.00001f;
            }


            if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29) {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                Roits.SetActive(false);
                Good_job_Panel.SetActive(true);
                // Good_job_Panel stays up for 5 scaled seconds, until RoitsArrest replaces it with
                // the complete panel.
                StartCoroutine(RoitsArrest());
            }
        }
    }

    IEnumerator WaterThrow() {

        yield return new WaitForSeconds(10f);
        print("Waer Throw Courtine");
        Fire.SetActive(false);
        WaterFall.SetActive(false);
        StartCoroutine(FireOff());

    }
    /// <summary>
    /// The same guarded completion block as in the other two finish paths: it unlocks progress,
    /// switches to LevelCompletePanel and sets NextLevel. It also disables the cannon rotation.
    /// </summary>
    IEnumerator FireOff() {
        yield return new WaitForSeconds(2f);
        print("Fire Off Couroutine ");

        if (!IsLevelUnlockCall) {
            UnlockLevels();
            print("Levels Unlock Function callled");
            print("Dordelio Level Completed");
            PlayPanel.SetActive(false);
            GameObject.FindGameObjectWithTag("WaterCanon").GetComponent<CanonRotate>().enabled = false;
            LevelCompletePanel.SetActive(true);
            NextLevel = true;
            print("Dordelio Level Completed Panel Showed");
            IsLevelUnlockCall = true;
        }
        // At 0.0001, one TimeLeft second takes 10000 real seconds, which stalls the countdown here
        // too.
        Time.timeScale = 0.0001f;

    }



    /// <summary>
    /// Runs 5 seconds after an Ambulance_Staff-kind pickup. It hides the staff and the victims and
    /// lets the vehicle move again.
    /// </summary>
    IEnumerator PassengersSitOrNot() {
        yield return new WaitForSeconds(5f);




        Ambulance_Staff.SetActive(false);
        Victums.SetActive(false);
        Debug.Log("sit");
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;


    }

    IEnumerator RoitsArrest() {
        yield return new WaitForSeconds(5f);


        if (!IsLevelUnlockCall) {
            UnlockLevels();
            print("Dordelio Level Completed");
            PlayPanel.SetActive(false);
            Good_job_Panel.SetActive(false);
            LevelCompletePanel.SetActive(true);
            NextLevel = true;
            print("Dordelio Level Completed Panel Showed");
            IsLevelUnlockCall = true;
        }
        Time.timeScale = 0.0001f;

    }

    /// <summary>
    /// Any collision with an object tagged Water fails the level, whatever the timer shows. Pausing
    /// AudioListener silences all audio, and the near-zero scale stalls the countdown and
    /// coroutines.
    /// </summary>
    private void OnCollisionEnter(Collision other) {
        if (other.gameObject.CompareTag("Water")) {
            PlayPanel.SetActive(false);
            AudioListener.pause = true;
            LevelFailPanel.SetActive(true);
            Time.timeScale = 0.00001f;
        }
        print("Damage getting");

    }

    /// <summary>
    /// Ticks once per scaled second, so a time of 150 reaches 0 after 150 ticks and shows the fail
    /// panel. A timeScale of 0 then stops scaled time, so WaitForSeconds never returns and the loop
    /// stops in effect.
    /// </summary>
    IEnumerator TimeLeft() {
        while (true) {


            yield return new WaitForSeconds(1);
            time = time - 1;
            TimeText.text = time.ToString();
            if (time == 0) {
                Time.timeScale = 0;

                PlayPanel.SetActive(false);
                AudioListener.pause = true;

                LevelFailPanel.SetActive(true);

            }
        }
    }






    /// <summary>
    /// levelNum holds the count of unlocked levels (default 1), and LevelsHandlerLock hides that
    /// many lock images. Level_num is the zero-based level just played, and progress grows only
    /// when it is the highest unlocked one. Example: levelNum 3 with Level_num 2 gives 2 + 1 == 3,
    /// so levelNum becomes 4, while replaying Level_num 0 leaves it at 3. The &lt; 31 test caps it
    /// at 31.
    /// </summary>
    private void UnlockLevels() {
        Debug.Log("aflahfa");
        int levelscompleted = PlayerPrefs.GetInt("levelNum", 1);
        if (levelscompleted < 31) {
            if ((PlayerPrefs.GetInt("Level_num") + 1) == levelscompleted) {

                levelscompleted = levelscompleted + 1;

                PlayerPrefs.SetInt("levelNum", levelscompleted);
            }
        }
    }







}
