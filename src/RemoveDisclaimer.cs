/*
 * Dismissing the disclaimer sets the saved TimeLastAd preference to zero, then loads the main
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RemoveDisclaimer : MonoBehaviour
{
    public void removeDisclaimer(){
        PlayerPrefs.SetInt("TimeLastAd",0);
        SceneManager.LoadScene("main");
    }
}
