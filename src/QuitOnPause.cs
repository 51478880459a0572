/*
 * Loads the scene named "main" when the application is paused while the tagged main panel manager
 * is past its first panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitOnPause : MonoBehaviour
{

    PanelManager mainPanelManager;

    public void Awake (){
        mainPanelManager = GameObject.FindGameObjectWithTag ("PanelManager").GetComponent<PanelManager> ();
    }

    private void OnApplicationPause(bool pause)
    {
        Debug.Log("Application paused");
        if(pause && mainPanelManager.currentPanelIndex > 0){
            SceneManager.LoadScene("main");
        }
    }
}
