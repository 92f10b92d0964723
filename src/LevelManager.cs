using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public enum GameState { Chase, Gun }

    public GameState CurrentState;
    public Image ThiefGauge;

    // Shows the thief's energy fraction on its gauge.
    public void ThiefDamage(float Value) {
        ThiefGauge.fillAmount = Value;
    }

    public void ChangeGameMode(GameState State) {
        CurrentState = State;
    }
}
