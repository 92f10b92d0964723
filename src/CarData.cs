/*
 * Serializable record of one car's number, name, cost, a flag and five upgrade levels.
 */
using UnityEngine;

[System.Serializable]
public class CarData
{
    public int CarNum;
    public string Name;
    public int Cost;
    public bool lo;
    public int Upgrade_0_Level;
    public int Upgrade_1_Level;
    public int Upgrade_2_Level;
    public int Upgrade_3_Level;
    public int Upgrade_4_Level;
}
