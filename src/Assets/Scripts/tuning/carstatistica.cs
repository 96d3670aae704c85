/*
 * Holds one car's ownership, rental and tuning state, and keeps its shown parts and total stat in
 * step. Start loads these flags from PlayerPrefsX under keys ending in carnum. Update ends an
 * active rental an hour after the time stored under hhr and copies boughtthis into the static
 * bought. It then shows the chosen hood, bumper and door objects and sets stata[3] to stata[2]
 * plus their bonuses.
 */
using UnityEngine;

public class carstatistica : MonoBehaviour {



    public string name = "";



    [Header("опции машин")]

    public int carnum;

    public int carprice;



    public bool boughtthis;

    public bool rent;

    public  bool rentnow;

    /// <summary>
    /// Static, so every instance shares it; each Update overwrites it, leaving whichever instance
    /// ran last.
    /// </summary>
    public static bool bought;

    public string hh;

    public int difM;

    public int difS;

    public static GameObject[] objs;





    public static int speedstat = 1;
    public static int handlstat = 1;
    public static int armorystat = 1;

    public GameObject[] hood;

    public GameObject[] bumper;

    public GameObject[] door;

    public int[] stata;

    public int[] tstata;

    public int[] tstata2;



    public int[] h1;

    public bool[] s1;

    public bool[] e1;

    public bool TunUp;



    // Use this for initialization

    void Start () {

        if (carnum != 0)  {

        boughtthis = PlayerPrefsX.GetBool("carb2" + carnum);

        }

        TunUp = PlayerPrefsX.GetBool("t2save" + carnum);

        if (TunUp)  {

            s1 = PlayerPrefsX.GetBoolArray("s2save" + carnum);

        e1 = PlayerPrefsX.GetBoolArray("e2save" + carnum);

        }



        // Only reads rentnow when carnum is 0-6; any other value keeps the serialized flag.
        for (int j = 0; j < 7; j++)  {

            if (j == carnum )  {

                rentnow = PlayerPrefsX.GetBool("rentnow" + j);

            }

        }

    }



    // Update is called once per frame

    void Update () {

        if (rent && rentnow)  {

        hh = PlayerPrefs.GetString("hhr");

        System.TimeSpan Diff = System.DateTime.Now.Subtract(System.Convert.ToDateTime(hh));

        // Remaining minutes and seconds of the hour, e.g. 12 min 30 s elapsed gives 47 and 29.
        difM = 59 - Diff.Minutes;

        difS = 59 - Diff.Seconds;

        GameObject canv = GameObject.Find("Canvas");





        if (canv != null && canv.GetComponent<vehicles>().load == false)  {



        
            // Skipped while vehicles.load is true or no Canvas exists, so expiry waits until
            // loading ends.
            if (Diff.TotalHours < 1)  {

                rentnow = true;

                boughtthis = true;

            } else  {

                rentnow = false;

                boughtthis = false;

                PlayerPrefsX.SetBool("rentnow" + carnum, false);

                if (canv != null)  {

                    canv.GetComponent<vehicles>().RENTTIMEUP();

                }

            }

        }

        }

        bought = boughtthis;



        for (int i = 0; i < 3; i++)  {

            if (e1[i])  {

                hood[i].gameObject.SetActive(true);

                // Every group takes its bonus from slots 0-2 of tstata, and if several flags in a
                // group are set, the highest index wins.
                tstata2[0] = tstata[i];

            } else  {

                hood[i].gameObject.SetActive(false);

                if (e1[0] == false && e1[1] == false && e1[2] == false)  {

                

                    tstata2[0] = 0;

                }

            }



        }



        for (int i = 3; i < 6; i++)  {

            if (e1[i])  {

                bumper[i - 3].gameObject.SetActive(true);

                tstata2[1] = tstata[i - 3];

            } else  {

                bumper[i - 3].gameObject.SetActive(false);

                if (e1[3] == false && e1[4] == false && e1[5] == false)  {

                    tstata2[1] = 0;

                }

            }

        }



        for (int i = 6; i < 9; i++)  {

            if (e1[i])  {

                door[i - 6 + (i - 5)].gameObject.SetActive(true);

                tstata2[2] = tstata[i - 6];

            } else  {

                door[i - 6 + (i - 5)].gameObject.SetActive(false);

                if (e1[6] == false && e1[7] == false && e1[8] == false)  {

                    tstata2[2] = 0;

                }

            }



        }



        for (int i = 6; i < 9; i++)  {

            if (e1[i])  {

                door[i - 6 + (i - 6)].gameObject.SetActive(true);

            } else  {

                door[i - 6 + (i - 6)].gameObject.SetActive(false);

            }

        }

        // Example: stata[2] 50, tstata {5, 10, 15}, e1[1] and e1[3] set and no door gives tstata2
        // {10, 5, 0} and stata[3] 65.
        if (stata[3] < stata[2] + tstata2[0] + tstata2[1] + tstata2[2] || stata[3] > stata[2] + tstata2[0] + tstata2[1] + tstata2[2])  {

            stata[3] = stata[2] + tstata2[0] + tstata2[1] + tstata2[2];

        }

    }



}
