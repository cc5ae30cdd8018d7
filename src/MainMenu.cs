using UnityEngine;

/// <summary>
/// The main menu panel. Exit brings the player back to the main menu by showing the panel that it
/// sits on.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public void Exit()
    {
        gameObject.SetActive(true);
    }
}
