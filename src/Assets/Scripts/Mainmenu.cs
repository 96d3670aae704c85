/*
 * Does nothing: Start and Update are both empty.
 */
using UnityEngine;


public class Mainmenu : MonoBehaviour
{
   

    void Start()
    {
      
    }

    void Update()
    {
       
    }
}
