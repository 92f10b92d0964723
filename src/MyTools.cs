/*
 * Static helpers for UI fill fractions, random NavMesh points, gathering spawn points and picking
 * one, and showing or hiding canvas groups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class MyTools {
    

    public static float PercentToDisplay(float MaxValue, float CurrentValue) {
        // Returns a fraction, not a percent: max 200 and current 50 give 50*100/200/100 = 0.25.
        return CurrentValue * 100 / MaxValue /100;
        }

    public static bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
  
    
        // Up to 30 random points inside a sphere of the given radius; each is snapped to the
        // nearest NavMesh position within 4 units.
        for (int i = 0; i < 30; i++) 
        {
            Vector3 randomPoint = center + UnityEngine.Random.insideUnitSphere * range;
            NavMeshHit hit;
        
        
            if (NavMesh.SamplePosition(randomPoint, out hit, 4f, NavMesh.AllAreas))
            { 
                result = hit.position;
                return true;
            }
        }
    
        // Reached only when all 30 attempts fail.
        result = Vector3.zero;
        return false;
    }

    public static void GetSpawnPoint(Transform Master, List<Transform> thelist){
        foreach (Transform child in Master) {
            // Adds only direct children of Master, appending to the list without clearing it.
            thelist.Add(child);
        }
        
    }
    //Give the closest point acording to Min Distance
    public static Vector3 GetPointInARange(List<Transform> PointList, Transform FromPoint, float MinDistance){
        // Returned as (0,0,0) when no point lies beyond MinDistance, including when the list is
        // empty.
        Vector3 Spawn = new Vector3();
        
        float minDist = float.PositiveInfinity;
        
        //Find the closer item
        for (int i = 0; i < PointList.Count; i++) {
                float dist = Vector3.Distance(FromPoint.position, PointList[i].position);
                // The nearest point strictly farther than MinDistance wins. With distances 3, 8
                // and 12 and a minimum of 5, the point at 8 is chosen.
                if (dist < minDist && dist > MinDistance) {
                    minDist = dist;
                    Spawn = PointList[i].position;
                }
            }
        return Spawn;
    }

    public static void CanvasGroupSwitcher(bool mode, CanvasGroup cg){
        
        if (mode){
            cg.alpha = 1;
            cg.interactable = true;
            cg.blocksRaycasts = true;
        } else {
            cg.alpha = 0;
            cg.interactable = false;
            cg.blocksRaycasts = false;
        }
    }
    
    
    



}
