/*
 * Runs a capture zone: colliders tagged II are counted in AI, and one tagged PL sets defending.
 * After the GAMEMODS countdown, with winlooth 4, the zone is coloured by how many II objects are
 * inside. With at most one inside and the player present, def2 grows, and it is shown floored out
 * of 1500.
 */
using UnityEngine;




public class trigger : MonoBehaviour {

    public float Defender;

    public float def2;

    public bool defending;

    public    Texture grn, yel, red;

    public   GameObject canv;

    public   TextMesh t1, t2;

    public int AI;



    // Use this for initialization

    void Start () {

    }



    // Update is called once per frame

    void FixedUpdate ()  {
        if (!canv.GetComponent<GAMEMODS>().countdown && canv.GetComponent<GAMEMODS>().winlooth == 4)  {
            t1.gameObject.SetActive(true);
            if (AI <= 0)  {

                        if (defending)  {

                            // Time.deltaTime inside FixedUpdate is the fixed step, so this adds
                            // 18.75 per second, reaching 1500 after 80 s.
                            def2 += Time.deltaTime * (150f / 8);

                            Defender = Mathf.Floor(def2);



                        }





                        gameObject.GetComponent<Renderer>().material.mainTexture = grn;



                    } else if (AI == 1)  {



                        if (defending)  {

                            // 150 / 16 is integer division, giving 9 per second, about 167 s to
                            // reach 1500.
                            def2 += Time.deltaTime * (150 / 16);

                            Defender = Mathf.Floor(def2);



                        }

                        gameObject.GetComponent<Renderer>().material.mainTexture = yel;







                    } else if (AI >= 2)  {



                        gameObject.GetComponent<Renderer>().material.mainTexture = red;



                    }



        } 

        // Written every physics step, also outside the active phase.
        t1.text = string.Format("{0} / 1500", Defender);

        t2.text = string.Format("{0} / 1500", Defender);

    }





    void OnTriggerEnter(Collider other)  {

        if (other.gameObject.tag == "II")  {

            AI = AI + 1;

        }

        if (other.gameObject.tag == "PL")  {

            defending = true;

        }

    }



    void OnTriggerExit(Collider other)  {

        if (other.gameObject.tag == "II")  {

            AI = AI - 1;

        }



        if (other.gameObject.tag == "PL")  {

            defending = false;

        }

    }

}
