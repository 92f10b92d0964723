/*
 * Lowers energy on each hit from a Player-tagged object by impact speed times a multiplier, sends
 * a gauge value from start and current energy to LevelManager, and at energy below one stops the
 * AI and enters Gun mode.
 */
using UnityEngine;

public class ThiefCollisionManager : MonoBehaviour
{

    public float Energy;
    public float EnergyImpactMultiplier;
    float StartEnergy;

    Rigidbody Rb;
    LevelManager lvl;
    RCCAICarController AI;
    bool IsDead;
    float GaugeValue;
    void Start()
    {
        lvl = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        AI = GetComponent<RCCAICarController>();
        StartEnergy = Energy;
        Rb = GetComponent<Rigidbody>();
    }

    void Update()
    {

    }


    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Energy = Energy - collision.relativeVelocity.magnitude * EnergyImpactMultiplier;
            GaugeValue = MyTools.PercentToDisplay(StartEnergy, Energy);
            lvl.ThiefDamage(GaugeValue);
            // IsDead keeps this from repeating; later hits still drain energy and update the
            // gauge.
            if (Energy < 1f && !IsDead)
            {
                IsDead = true;
                AI.enabled = false;
                lvl.ChangeGameMode(LevelManager.GameState.Gun);
            }

        }
    }
}
