/*
 * Drives a ship-picker screen. Start gathers this object's children as the ship list and shows
 * only the first, the Toggle methods move an index through them, and Update redraws the buttons
 * and stat texts for that index every frame. Ownership flags and the gem balance are kept in
 * PlayerPrefs under BuyButton1-3 and Diamante, and the BuyButton methods spend gems to set those
 * flags. SelectButton saves the index as SelectedShip before loading the next scene, and Escape
 * returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModelSelection : MonoBehaviour
{
	/// <summary>
	/// Filled in Start with the direct children in hierarchy order, so child order decides which
	/// ship each index shows.
	/// </summary>
	private GameObject[] shipList;
	public GameObject selectButton;
	public GameObject buyButton1;
	public GameObject buyButton2;
	public GameObject buyButton3;
	public Text armorT;
	public Text laserT;
	public Text agilityT;
	
	/// <summary>
	/// Current position in shipList. It starts at 0, matching the ship Start makes visible, and the
	/// wrap in ToggleLeft and ToggleRight keeps it in range.
	/// </summary>
	private int index;

	void Start()
	{
		this.shipList = new GameObject[this.transform.childCount];
		
		for (int i = 0; i < this.transform.childCount; i++) 
		{
			this.shipList[i] = this.transform.GetChild(i).gameObject;
			
		}
		// Hides every ship so that only the one at index is visible afterwards.
		foreach (GameObject go in shipList) 
		{
			go.SetActive(false);
			
		}	
		if(this.shipList[0])
		{
			this.shipList[0].SetActive(true);

		}
	}

	void Update()
	{
		// Redrawn every frame so a purchase or a balance change shows without another toggle.
		Buttons();
		ShipDetail();
		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			SceneManager.LoadScene("MainMenu"); 
		}
	}

	public void ToggleLeft()
	{
		// The old ship must be hidden before index moves, because afterwards index no longer
		// points at it.
		this.shipList[index].SetActive(false);
		index --;
		// Wraps past the start: with four ships, index 0 becomes -1 and then 3.
		if (index < 0) 
		{
			this.index = this.shipList.Length - 1;
		}
		Buttons();
		ShipDetail();

		this.shipList[index].SetActive(true);

	}

	public void ToggleRight()
	{
		this.shipList[index].SetActive(false);
		index ++;
		// Wraps past the end: with four ships, index 3 becomes 4 and then 0.
		if (index == this.shipList.Length) 
		{
			this.index = 0;
		}
		Buttons();
		ShipDetail();

		this.shipList[index].SetActive(true);

	}

	public void SelectButton()
	{
		// Stored before the scene load so the next scene can read the choice.
		PlayerPrefs.SetInt("SelectedShip", index);
		SceneManager.LoadScene("GameMods");

	}


	/// <summary>
	/// Shows either the select button or the one buy button matching index. Ship 0 is always
	/// selectable, and ships 1-3 need their BuyButton flag to equal 1. An unbought ship's buy
	/// button is clickable only when Diamante covers its price of 200, 500 or 1000. Indices above 3
	/// leave the buttons as they were.
	/// </summary>
	void Buttons()
	{
			
		if (index == 0) 
		{
			selectButton.SetActive(true);
			buyButton1.SetActive(false);
			buyButton2.SetActive(false);
			buyButton3.SetActive(false);
		}
		if (index == 1) 
		{
			if(PlayerPrefs.GetInt("BuyButton1") == 1)
			{
				selectButton.SetActive(true);
				buyButton1.SetActive(false);
				buyButton2.SetActive(false);
				buyButton3.SetActive(false);
			}
			else
			{
				selectButton.SetActive(false);
				buyButton1.SetActive(true);
				buyButton2.SetActive(false);
				buyButton3.SetActive(false);
				
				if (PlayerPrefs.GetInt("Diamante") >= 200)
				{
					buyButton1.GetComponent<Button>().interactable = true;
				}
				else
				{
					buyButton1.GetComponent<Button>().interactable = false;
				}
				buyButton2.SetActive(false);
			}
		}
		if (index == 2) 
		{
			if(PlayerPrefs.GetInt("BuyButton2") == 1)
			{
				selectButton.SetActive(true);
				buyButton1.SetActive(false);
				buyButton2.SetActive(false);
				buyButton3.SetActive(false);
			}
			else
			{
				selectButton.SetActive(false);
				buyButton1.SetActive(false);
				buyButton2.SetActive(true);
				buyButton3.SetActive(false);
				
				if (PlayerPrefs.GetInt("Diamante") >= 500)
				{
					buyButton2.GetComponent<Button>().interactable = true;
				}
				else
				{
					buyButton2.GetComponent<Button>().interactable = false;
				}
			}
		}
		if (index == 3) 
		{
			if(PlayerPrefs.GetInt("BuyButton3") == 1)
			{
				selectButton.SetActive(true);
				buyButton1.SetActive(false);
				buyButton2.SetActive(false);
				buyButton3.SetActive(false);
			}
			else
			{
				selectButton.SetActive(false);
				buyButton1.SetActive(false);
				buyButton2.SetActive(false);
				buyButton3.SetActive(true);
				
				if (PlayerPrefs.GetInt("Diamante") >= 1000)
				{
					buyButton3.GetComponent<Button>().interactable = true;
				}
				else
				{
					buyButton3.GetComponent<Button>().interactable = false;
				}
			}
		}
	}


	/// <summary>
	/// Sets the ship 1 flag and deducts 200 gems, so 650 becomes 450. Nothing happens below 200,
	/// and the buttons change on the next Update.
	/// </summary>
	public void BuyButton1()
	{
		if (PlayerPrefs.GetInt("Diamante") >= 200)
		{
			PlayerPrefs.SetInt("BuyButton1", 1);
			int diamanti = PlayerPrefs.GetInt("Diamante");

			if ((diamanti - 200) < 0)
			{
				PlayerPrefs.SetInt("Diamante", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Diamante", diamanti - 200);
			}
		}
	}
	/// <summary>
	/// Same as BuyButton1, for ship 2 at 500 gems.
	/// </summary>
	public void BuyButton2()
	{
		if (PlayerPrefs.GetInt("Diamante") >= 500)
		{
			PlayerPrefs.SetInt("BuyButton2", 1);
			int diamanti = PlayerPrefs.GetInt("Diamante");
			
			if ((diamanti - 500) < 0)
			{
				PlayerPrefs.SetInt("Diamante", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Diamante", diamanti - 500);
			}
		}
	}
	/// <summary>
	/// Same pattern, for ship 3 at 1000 gems; a balance of 1200 leaves 200.
	/// </summary>
	public void BuyButton3()
	{
		if (PlayerPrefs.GetInt("Diamante") >= 1000)
		{
			PlayerPrefs.SetInt("BuyButton3", 1);
			int diamanti = PlayerPrefs.GetInt("Diamante");
			
			if ((diamanti - 1000) < 0)
			{
				PlayerPrefs.SetInt("Diamante", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Diamante", diamanti - 1000);
			}
		}
	}

	/// <summary>
	/// Writes the armor, laser and agility texts for the current ship, using the label set chosen
	/// by Language 1, 2 or 3. Any other Language value, or an index above 3, leaves the texts
	/// unchanged.
	/// </summary>
	void ShipDetail()
	{
		if (index == 0)
		{
			if(PlayerPrefs.GetInt("Language") == 1)
			{
				armorT.text = "ARMOR: 50";
				laserT.text = "LASERS: 1";
				agilityT.text = "AGILITY: 8";
				
			}
			else if(PlayerPrefs.GetInt("Language") == 2)
			{
				armorT.text = "Armatura: 50";
				laserT.text = "Laser: 1";
				agilityT.text = "Agilità: 8";
			}
			else if(PlayerPrefs.GetInt("Language") == 3)
			{
				armorT.text = "Armura: 50";
				laserT.text = "Lasere: 1";
				agilityT.text = "Agilitate: 8";
			}
		}
		else if (index == 1)
		{
			if(PlayerPrefs.GetInt("Language") == 1)
			{
				armorT.text = "ARMOR: 80";
				laserT.text = "LASERS: 2";
				agilityT.text = "AGILITY: 10";
				
			}
			else if(PlayerPrefs.GetInt("Language") == 2)
			{
				armorT.text = "Armatura: 80";
				laserT.text = "Laser: 2";
				agilityT.text = "Agilità: 10";
			}
			else if(PlayerPrefs.GetInt("Language") == 3)
			{
				armorT.text = "Armura: 80";
				laserT.text = "Lasere: 2";
				agilityT.text = "Agilitate: 10";
			}
		}
		else if (index == 2)
		{
			if(PlayerPrefs.GetInt("Language") == 1)
			{
				armorT.text = "ARMOR: 100";
				laserT.text = "LASERS: 3";
				agilityT.text = "AGILITY: 9";
				
			}
			else if(PlayerPrefs.GetInt("Language") == 2)
			{
				armorT.text = "Armatura: 100";
				laserT.text = "Laser: 3";
				agilityT.text = "Agilità: 9";
			}
			else if(PlayerPrefs.GetInt("Language") == 3)
			{
				armorT.text = "Armura: 100";
				laserT.text = "Lasere: 3";
				agilityT.text = "Agilitate: 9";
			}
		}
		else if (index == 3)
		{
			if(PlayerPrefs.GetInt("Language") == 1)
			{
				armorT.text = "ARMOR: 150";
				laserT.text = "LASERS: 4";
				agilityT.text = "AGILITY: 9";
				
			}
			else if(PlayerPrefs.GetInt("Language") == 2)
			{
				armorT.text = "Armatura: 150";
				laserT.text = "Laser: 4";
				agilityT.text = "Agilità: 9";
			}
			else if(PlayerPrefs.GetInt("Language") == 3)
			{
				armorT.text = "Armura: 150";
				laserT.text = "Lasere: 4";
				agilityT.text = "Agilitate: 9";
			}
		}


	}

}
