using UnityEngine;
using UnityEngine.Advertisements;

public class InitializeGame : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Waits one second before leaving the startup scene.
        Invoke("LoadGame", 1f); 
    }
    // Update is called once per frame
    void Update()
    {
    
    }

    void LoadGame()
    {
		Application.LoadLevel ("MainMenu");

			loadBanner ();
    }
	private void loadBanner(){
		ConsoliAds.Instance.showAdmobBanner ();
	}

}
