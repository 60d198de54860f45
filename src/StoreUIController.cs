/*
 * Car store: browses the Cars array with next and previous, shows fixed stat slider values per
 * car, buys cars with coins from "totalCoins" and saves the chosen index as "curCar" for gameplay.
 * Purchases are recorded as "purchased" strings under "car2" to "car4" for indices 1 to 3; index 0
 * costs nothing and has no flag. Cars, buyImg and lockImg are indexed together, so they need
 * matching lengths.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreUIController : MonoBehaviour 
{
    public GameObject[] Cars;
	/// <summary>
	/// Price per car index; these defaults apply unless the Inspector sets other values.
	/// </summary>
	public int[] carPrices = new int[]{ 0, 2000, 5000, 7000 };
	public Slider Speed;
	public Slider Handling;
	public Slider Breaks;
	public Image[] lockImg;
	public Image[] buyImg;
	public Text coinText;
    private int currentSelectedCar;


	public GameObject mainMenuController;
	public GameObject levelselection;

    // Use this for initialization
    void Start () 
    {
        // currentSelectedCar starts at 0, so the store opens on the first car's stats.
        selectGun(currentSelectedCar);
    }
	
	// Update is called once per frame
	void Update ()
	{
		int currentCoin = PlayerPrefs.GetInt ("totalCoins", 0);
		coinText.text = currentCoin.ToString ();
	}
    /// <summary>
    /// Selects the car and shows its properties in the store
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void selectGun(int id)
    {
        currentSelectedCar = id;
        showCarProperties(currentSelectedCar);
    }
	private void showCarProperties(int id){
		// Slider values are fixed per index; ids outside 0 to 3 leave the sliders unchanged.
		if(id == 0){
			Speed.value = 0.5f;
			Breaks.value = 0.2f;
			Handling.value = 0.6f;
		} else if(id == 1){
			Speed.value = 0.5f;
			Breaks.value = 0.3f;
			Handling.value = 0.2f;
		} else if(id == 2){
			Speed.value = 0.6f;
			Breaks.value = 0.7f;
			Handling.value = 0.6f;
		} else if(id == 3){
			Speed.value = 0.7f;
			Breaks.value = 0.7f;
			Handling.value = 0.8f;
		}
	}
	public void purchaseCar(){
		int totalCoins = PlayerPrefs.GetInt ("totalCoins", 0);
		// For example, with 6000 coins, car 2 at 5000 passes and leaves 1000, while car 3 at 7000
		// fails with no change.
		if(totalCoins < carPrices[currentSelectedCar]){
			print ("u dont have enough amount!!");
		}
		else if (currentSelectedCar == 1) {
			getCash (carPrices [currentSelectedCar]);
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			PlayerPrefs.SetString ("car2", "purchased");
		}
		else if (currentSelectedCar == 2) {
			getCash (carPrices [currentSelectedCar]);
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			PlayerPrefs.SetString ("car3", "purchased");
		}
		else if (currentSelectedCar == 3) {
			getCash (carPrices [currentSelectedCar]);
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			PlayerPrefs.SetString ("car4", "purchased");
		}
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
    /// <summary>
    /// Saves the shown index as "curCar", which GameSceneController.Awake uses to enable a car,
    /// then switches to level selection.
    /// </summary>
    public void SelectCar()
    {
		//saving data
		PlayerPrefs.SetInt("curCar", currentSelectedCar);
        print("car name is : "+Cars[currentSelectedCar].gameObject.name);
		levelselection.SetActive (true);
		gameObject.SetActive (false);
		Singleton<GameController>.Instance.soundController.playSound (0);
    }

    public void nextCar()
    {
        // Stops at the last car, so the index never passes Cars.Length - 1.
        if (currentSelectedCar >= (Cars.Length-1))
            return;

        Cars[currentSelectedCar].gameObject.SetActive(false);
        currentSelectedCar = currentSelectedCar + 1;
		// A purchased car has its buy and lock images hidden; any other car shows both.
		if (currentSelectedCar == 1 && PlayerPrefs.GetString ("car2") == "purchased") {
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			Cars [currentSelectedCar].gameObject.SetActive (true);
		} else if (currentSelectedCar == 2 && PlayerPrefs.GetString ("car3") == "purchased") {
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			Cars [currentSelectedCar].gameObject.SetActive (true);
		} else if (currentSelectedCar == 3 && PlayerPrefs.GetString ("car4") == "purchased") {
			buyImg [currentSelectedCar].gameObject.SetActive (false);
			lockImg [currentSelectedCar].gameObject.SetActive (false);
			Cars [currentSelectedCar].gameObject.SetActive (true);
		} else {
			buyImg [currentSelectedCar].gameObject.SetActive (true);
			lockImg [currentSelectedCar].gameObject.SetActive (true);
			Cars [currentSelectedCar].gameObject.SetActive (true);
		}
        selectGun(currentSelectedCar);
		Singleton<GameController>.Instance.soundController.playSound (0);
    }

    public void previousCar()
    {
        if (currentSelectedCar <= 0)
            return;
        Cars[currentSelectedCar].gameObject.SetActive(false);
		// Hides the buy and lock images of the car being left before stepping back; the car
		// reached is shown and its stats are updated.
		buyImg [currentSelectedCar].gameObject.SetActive (false);
		lockImg [currentSelectedCar].gameObject.SetActive (false);
        currentSelectedCar = currentSelectedCar - 1;
        Cars[currentSelectedCar].gameObject.SetActive(true);
        selectGun(currentSelectedCar);
		Singleton<GameController>.Instance.soundController.playSound (0);
    }
	public void BackPressed(){
		mainMenuController.gameObject.SetActive (true);
		gameObject.SetActive (false);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	/// <summary>
	/// These coin helpers work on the same "totalCoins" key as the menu and gameplay scripts.
	/// </summary>
	public int getTotalCash(){
		return PlayerPrefs.GetInt ("totalCoins", 0);
	}
	public void addCash(int quantity){
		int tempCash = PlayerPrefs.GetInt ("totalCoins", 0);
		PlayerPrefs.SetInt ("totalCoins", tempCash + quantity);
	}
	public void getCash(int quantity){
		int tempCash = PlayerPrefs.GetInt ("totalCoins", 0);
		// There is no lower bound here; purchaseCar checks the balance before calling.
		PlayerPrefs.SetInt ("totalCoins", tempCash - quantity);
	}
}
