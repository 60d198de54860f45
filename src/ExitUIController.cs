/*
 * Exit-confirmation panel: showing it triggers an ad, Yes quits the application and No hides the
 * panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitUIController : MonoBehaviour
{
  
    /// <summary>
    /// Runs each time the panel is activated, so every opening shows ad 1.
    /// </summary>
    private void OnEnable()
    {
        ConsoliAds.Instance.ShowAd(1);
    }
    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public void YesPressed()
    {
        Application.Quit();
        Singleton<GameController>.Instance.soundController.playSound(0);
    }

    public void noPressed()
    {
        this.gameObject.SetActive(false);
        Singleton<GameController>.Instance.soundController.playSound(0);
    }
}
