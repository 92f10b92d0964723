/*
 * Switches menus by turning off the current menu's canvas group and turning on the new one's, then
 * remembering the new one.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

    // The menu shown now.
    public GameObject CurrentMenu;

    public void GotoMenu(GameObject Menu) {
        if (CurrentMenu) {
            MyTools.CanvasGroupSwitcher(false, CurrentMenu.GetComponent<CanvasGroup>());
        }
        MyTools.CanvasGroupSwitcher(true, Menu.GetComponent<CanvasGroup>());
        CurrentMenu = Menu;
    }
}
