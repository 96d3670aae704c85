/*
 * Each frame, shows the child Motor's health times 1000, floored, on both text meshes, e.g. 0.4567
 * gives "456 / 1000"; without a Motor child nothing changes.
 */
using UnityEngine;





public class monster : MonoBehaviour {

    public float Defender;

    public    TextMesh t1, t2;

    Motor engine;

    // Use this for initialization

    void Start () {

    }



    // Update is called once per frame

    void Update ()  {

        engine = gameObject.GetComponentInChildren<Motor>();

        if (engine)  {

            Defender = Mathf.Floor(engine.health * 1000);

            t1.text = string.Format("{0} / 1000", Defender);

            t2.text = string.Format("{0} / 1000", Defender);

        }

    }

}
