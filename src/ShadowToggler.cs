/*
 * Turns on hard shadows for this object's Light when global shadows are enabled.
 */
using UnityEngine;

public class ShadowToggler : MonoBehaviour {

    void Start(){
        //Get the shadow toggle
        if (GlobalsData.shadows) {
        gameObject.GetComponent<Light>().shadows = LightShadows.Hard;
        }
    }
}
