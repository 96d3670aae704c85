/*
 * Gives an opponent car random body parts and a status marker. Unless the GAMEMODS mode on the
 * canv-tagged object is 2, Start sets at most one flag per hood, bumper and door group in e1 and
 * switches the matching objects. Each frame Update checks the child Motor: at zero health it
 * clears the FollowAI target, shows the skull sprite and reports once to GAMEMODS; otherwise aim
 * decides whether the aim sprite shows.
 */
using UnityEngine;




public class aiparts : MonoBehaviour {



    public GameObject[] hood;

    public GameObject[] bumper;

    public GameObject[] door;

    /// <summary>
    /// Part flags: 0-2 hood, 3-5 bumper, 6-8 door; it needs at least nine entries.
    /// </summary>
    public bool[] e1;

    public bool dead;

    public bool aim;

    Motor engine;

    public Sprite skulli, aimi;

    public GameObject skull, canv;



    // Use this for initialization

    void Start () {

        canv = GameObject.FindGameObjectWithTag("canv");

        if(canv.GetComponent<GAMEMODS>().gamemod != 2){

        int hoodpart = Random.Range(0, 6);

        if(hoodpart < 3){

            e1[hoodpart] = true;

        }

        int bumperpart = Random.Range(3, 9);

        if(bumperpart < 6){

            e1[bumperpart] = true;

        }

        // Range's upper bound is exclusive, so this gives 6-10: only 6 or 7 becomes a door, and
        // e1[8] is never set here.
        int doorpart = Random.Range(6, 11);

        if(doorpart < 8){

            e1[doorpart] = true;

        }



        for (int i = 0; i < 3; i++)  { 

            if (e1[i])  {

                hood[i].gameObject.SetActive(true);

            } else {

                hood[i].gameObject.SetActive(false);

            }



        }



        for (int i = 3; i < 6; i++)  { 

            if (e1[i])  {

                bumper[i - 3].gameObject.SetActive(true);

            } else {

                bumper[i - 3].gameObject.SetActive(false);

            }

        }



        // Each door flag drives two objects: this loop uses door 1, 3, 5 for flags 6-8 and the
        // next loop uses 0, 2, 4, so door needs six entries.
        for (int i = 6; i < 9; i++)  { 

            if (e1[i])  {

                door[i - 6 + (i - 5)].gameObject.SetActive(true);

            } else {

                door[i - 6 + (i - 5)].gameObject.SetActive(false);

            }



        }



        for (int i = 6; i < 9; i++)  { 

            if (e1[i])  {

                door[i - 6 + (i - 6)].gameObject.SetActive(true);

            } else {

                door[i - 6 + (i - 6)].gameObject.SetActive(false);

            }

        }

        }

    }



    // Update is called once per frame

    void Update ()  {

        engine = gameObject.GetComponentInChildren<Motor>();

        if (engine)  {

            if (engine.health <= 0)  {

                gameObject.GetComponent<FollowAI>().target = null;
                skull.gameObject.SetActive(true);
                skull.GetComponent<SpriteRenderer>().sprite = skulli;
                // dead limits posup to one call, although this branch runs every frame after
                // death.
                if (dead == false)  {

                    canv.GetComponent<GAMEMODS>().posup();
                    dead = true;

                }

            } else if (aim)  {

                skull.gameObject.SetActive(true);

                skull.GetComponent<SpriteRenderer>().sprite = aimi;

            } else  {

                skull.gameObject.SetActive(false);

            }

        }

    }



}
