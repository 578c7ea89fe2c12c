/*
 * Runs a five-vehicle selection screen. Arrays indexed by vehicleId supply the stats and unlock
 * labels, and the next and previous arrows switch the matching child of vehicles on and the
 * previous one off. Each frame, Update hides the arrows at the ends and uses the car1 to car4
 * preferences to pick the select or buy button. Buying spends TotalXps and stores the balance and
 * ownership in PlayerPrefs; when the purchase cannot go ahead, a timed message is shown instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 
 using System.Collections.Generic;

public class VehicleSelection : MonoBehaviour {

    public GameObject vehicles;
    /// <summary>
    /// Index from 0 to 4 into the stat arrays and into the children of vehicles. The arrows keep it
    /// within that range.
    /// </summary>
    private int vehicleId;

    public GameObject nextVehicle;
    public GameObject previousVehicle;

    public GameObject VehicleSelectButton;
    public GameObject Buy_Button;

    public  Text PowerText;
    public  Text Torquetext;
    public  Text Tractiontext;
    public  Text WeightText;
    public  Text Unlocktext;

    private string[] power;
    private string[] torque;
    private string[] traction;
	private string[] weight;
    /// <summary>
    /// Chinese colour names, used in place of traction when language is not 1.
    /// </summary>
    private string[] traction2;

	public GameObject BuyDialog;
	public GameObject SufficientBuy;
	public Text BuyText;
	public GameObject InActive1;
	public GameObject InActive2;


		/// <summary>
		/// Unlock labels per vehicle, where index 0 is the free vehicle. Start refills them each
		/// time this screen starts.
		/// </summary>
		private static string[] unlock;
		private static string[] unlock2;
    // Use this for initialization
    void Start(){
    power = new string[5]{"300 HP" ,"250 HP", "350 HP", "350 HP", "400 HP"};

    torque = new string[5]{"407 NM", "300 NM", "450 NM", "400 NM","400 NM"};

    traction = new string[5]{"BLUE","RED", "PURPLE", "LIGHT BLUE","BROWN"};
    traction2 = new string[5]{"蓝色","红","紫色","浅蓝","棕色"};

    weight = new string[5]{"1700 KG", "2000 KG", "1300 KG", "1550 KG","1400 KG"};

		unlock = new string[5] {"UNLOCKED","5000 XP","10000 XP","15000 XP","50 coins"};
		 unlock2 = new string[5] {"解锁","5000","10000","15000","50 硬币"};
       SetDefaultVehicle();
    }

    // Update is called once per frame
    void Update(){
    // At the last vehicle the next arrow is hidden, which also makes OnNextVehicle do nothing.
    if (vehicleId == 4){
 		if(nextVehicle.activeSelf)
        	{
        		nextVehicle.SetActive(false);
        	}
    }
    else
    {
        nextVehicle.SetActive(true);
    }

    if (vehicleId == 0)
    {
        // Checking activeSelf makes this block run once on arriving at vehicle 0, not every frame.
        if(previousVehicle.activeSelf)
        {
        	 previousVehicle.SetActive(false);
        	  Buy_Button.SetActive(false);
        	  VehicleSelectButton.SetActive(true);
        	  PlayerPrefs.SetInt("VehicleId",vehicleId);
        }
    }
    else
    {
       		previousVehicle.SetActive(true);
        	// An owned car, for example car2 = 1 while vehicleId is 2, gets the unlocked label and
        	// the select button and is saved as VehicleId. Otherwise the buy button shows and
        	// VehicleId keeps its last saved value.
        	if(PlayerPrefs.GetInt("car1") == 1 && vehicleId==1){
        		if(PlayerPrefs.GetInt("language")==1){
 
			Unlocktext.text = "UNLOCKED";
			}
			else
			{
			Unlocktext.text = unlock2[0];
			}
        	VehicleSelectButton.SetActive(true);
        	Buy_Button.SetActive(false);
        	PlayerPrefs.SetInt("VehicleId",vehicleId);
        	}
        	else if(PlayerPrefs.GetInt("car2") == 1 && vehicleId==2){
        		if(PlayerPrefs.GetInt("language")==1){
 
			Unlocktext.text = "UNLOCKED";
			}
			else
			{
			Unlocktext.text = unlock2[0];
			}
        	VehicleSelectButton.SetActive(true);
        	Buy_Button.SetActive(false);
        	PlayerPrefs.SetInt("VehicleId",vehicleId);
        	}
        	else if(PlayerPrefs.GetInt("car3") == 1 && vehicleId==3){
        		if(PlayerPrefs.GetInt("language")==1){
 
			Unlocktext.text = "UNLOCKED";
			}
			else
			{
			Unlocktext.text = unlock2[0];
			}
        	VehicleSelectButton.SetActive(true);
        	Buy_Button.SetActive(false);
        	PlayerPrefs.SetInt("VehicleId",vehicleId);
        	}
       	else if(PlayerPrefs.GetInt("car4") == 1 && vehicleId==4){
        		if(PlayerPrefs.GetInt("language")==1){
 
			Unlocktext.text = "UNLOCKED";
			}
			else
			{
			Unlocktext.text = unlock2[0];
			}
        	VehicleSelectButton.SetActive(true);
        	Buy_Button.SetActive(false);
        	PlayerPrefs.SetInt("VehicleId",vehicleId);
        	}
        	else
        	{
        		VehicleSelectButton.SetActive(false);
        		Buy_Button.SetActive(true);
        	}
    }
}
		/// <summary>
		/// Shows BuyDialog for three seconds, then re-enables the two objects that OnBuyClick
		/// disabled.
		/// </summary>
		IEnumerator Buy()
    	{
		
		BuyDialog.SetActive(true);
    	
		yield return new WaitForSeconds(3);
    	BuyDialog.SetActive(false);
		InActive1.SetActive(true);
		InActive2.SetActive(true);
    	StopCoroutine("Buy");
		}
		
		/// <summary>
		/// Opens the purchase confirmation and disables InActive1 and InActive2 while it is open;
		/// Buycancel undoes both.
		/// </summary>
		public void OnBuyClick(){
		SufficientBuy.SetActive(true);
		InActive1.SetActive(false);
		InActive2.SetActive(false);
		}

		public void Buycancel(){
		SufficientBuy.SetActive(false);
		InActive1.SetActive(true);
		InActive2.SetActive(true);
		}


		/// <summary>
		/// Charges 5000, 10000, 15000 or 50000 XP for vehicles 1 to 4, but only if the balance
		/// covers the price and the car is not yet owned. For example, with 12000 XP, buying
		/// vehicle 2 leaves 2000, saved as XP along with car2 = 1, and the next Update then shows
		/// the select button. Otherwise Buy is started. For vehicle 0 nothing happens.
		/// </summary>
		public void BuyButton(){
		if(vehicleId==1){
		if(_GameConstants.TotalXps>=5000 && PlayerPrefs.GetInt("car1") !=1 ){
		_GameConstants.TotalXps -= 5000;
		PlayerPrefs.SetInt("XP",_GameConstants.TotalXps);
		PlayerPrefs.SetInt("car1", 1);
		SufficientBuy.SetActive(false);
		PlayerPrefs.SetInt("VehicleId",vehicleId);
		}
		else
		{
		StartCoroutine("Buy");
		SufficientBuy.SetActive(false);
		}
		}
		else if(vehicleId==2){
		if(_GameConstants.TotalXps>=10000 && PlayerPrefs.GetInt("car2") !=1){
		_GameConstants.TotalXps -= 10000;
		PlayerPrefs.SetInt("XP",_GameConstants.TotalXps);
		PlayerPrefs.SetInt("car2", 1);
		PlayerPrefs.SetInt("VehicleId",vehicleId);
		SufficientBuy.SetActive(false);
		}
		else
		{
		StartCoroutine("Buy");
		SufficientBuy.SetActive(false);
		}
		}
		else if(vehicleId==3){
		if(_GameConstants.TotalXps>=15000 && PlayerPrefs.GetInt("car3") !=1 ){
		_GameConstants.TotalXps -= 15000;
		PlayerPrefs.SetInt("XP",_GameConstants.TotalXps);
		PlayerPrefs.SetInt("car3", 1);
		PlayerPrefs.SetInt("VehicleId",vehicleId);
		SufficientBuy.SetActive(false);
		}
		else
		{
		StartCoroutine("Buy");
		SufficientBuy.SetActive(false);
		}
		}
		else if(vehicleId==4){
		if(_GameConstants.TotalXps>=50000 && PlayerPrefs.GetInt("car4") !=1 ){
		_GameConstants.TotalXps -= 50000;
		PlayerPrefs.SetInt("XP",_GameConstants.TotalXps);
		PlayerPrefs.SetInt("car4", 1);
		PlayerPrefs.SetInt("VehicleId",vehicleId);
		SufficientBuy.SetActive(false);
		}
		else
		{
		StartCoroutine("Buy");
		SufficientBuy.SetActive(false);
		}
		}
		}
	

    /// <summary>
    /// Shows vehicle 0 and fills in its labels. It indexes the arrays, so it runs from Start after
    /// they are built.
    /// </summary>
    private void SetDefaultVehicle()
    {
       vehicles.transform.GetChild(0).gameObject.SetActive(true);
        vehicleId = 0;
        PowerText.text = power[vehicleId];
        Torquetext.text = torque[vehicleId];
        if(PlayerPrefs.GetInt("language")==1){
        Tractiontext.text = traction[vehicleId];
        Unlocktext.text = unlock[vehicleId];
        BuyText.text = unlock[vehicleId];
    	}
    	else
    	{
    		   Tractiontext.text = traction2[vehicleId];
      		  Unlocktext.text = unlock2[vehicleId];
       		 BuyText.text = unlock2[vehicleId];
    	}

        WeightText.text = weight[vehicleId];
        PlayerPrefs.SetInt("VehicleId",vehicleId);
    }
 
    /// <summary>
    /// Buycancel first closes any open confirmation. The id only advances while the next arrow is
    /// active, and Update hides that arrow at 4, so the index stays within the arrays.
    /// </summary>
    public void OnNextVehicle(){
    Buycancel();
		if(nextVehicle.activeSelf)
        	{
        	vehicleId = vehicleId + 1;
       		 if (vehicleId <=4)
       		 {
            PowerText.text = power[vehicleId];
            Torquetext.text = torque[vehicleId];

        	if(PlayerPrefs.GetInt("language")==1){
            Tractiontext.text = traction[vehicleId];
            Unlocktext.text = unlock[vehicleId];
            BuyText.text = unlock[vehicleId];
    		}
    		else{
    			Tractiontext.text = traction2[vehicleId];
            	Unlocktext.text = unlock2[vehicleId];
            	BuyText.text = unlock2[vehicleId];
    		}
            WeightText.text = weight[vehicleId];
            vehicles.transform.GetChild(vehicleId - 1).gameObject.SetActive(false);
            vehicles.transform.GetChild(vehicleId).gameObject.SetActive(true);
        }
    
        	}
    }

    public void OnPreviousVehicle()
    {
    Buycancel();
        if(previousVehicle.activeSelf)
        	{
        	// Works like OnNextVehicle in reverse: the previous arrow is hidden at 0, so the id
        	// never drops below it, and child id+1 is swapped for child id.
        	vehicleId = vehicleId - 1;
        	if (vehicleId >= 0)
        	{
            PowerText.text = power[vehicleId];
            Torquetext.text = torque[vehicleId];
            if(PlayerPrefs.GetInt("language")==1){
            Tractiontext.text = traction[vehicleId];
            Unlocktext.text = unlock[vehicleId];
            BuyText.text = unlock[vehicleId];
            }
            else{
            	Tractiontext.text = traction2[vehicleId];
            Unlocktext.text = unlock2[vehicleId];
            BuyText.text = unlock2[vehicleId];
            }
            WeightText.text = weight[vehicleId];
            vehicles.transform.GetChild(vehicleId + 1).gameObject.SetActive(false);
            vehicles.transform.GetChild(vehicleId).gameObject.SetActive(true);
        }
    }
}
    }
