/*
 * Shows a carousel of bikes or characters, one at a time, from the parallel arrays _items, _names
 * and _powerBars at index itemNumber. Dragging turns an invisible helper object, and each frame
 * the first child eases toward the helper's rotation; a quick tap on the object named RotatingBox
 * moves on to the next scene. NextBike and PrevBike spin this object two full turns, swap the
 * shown item halfway through, then turn the child to y 180 and reopen input in CompletedRotation.
 * CheckUnlockStatus redraws the purchase controls and the coin count after each change.
 */
using UnityEngine;

public class RotateObjectByUser : MonoBehaviour {

	
	bool forMobile;
	bool touching;
	
	GameObject _temp;

	GameObject _parentToRotateByUser;
	
	public GameObject[] _items;
	public GameObject[] _names;
	
	public GameObject[] _powerBars;
	
	public GUITexture _next;
	
	public GUITexture _prev;
	
	public GUITexture _buyItem;
	public GUITexture _select;
	public GUITexture _selectSymbol;
	
	public GUIText _coinText;
	
	public GameObject _lockSymbol;
	


	int itemNumber;
	
	Vector3 positionVector;
	
	public bool bike;
	
	public GUIText _itemCost;
	
	
	/// <summary>
	/// Set only when empty on enable, so the first enabled instance is kept; any disable clears it.
	/// </summary>
	public static RotateObjectByUser _rotatingObj;
	
	PurchaseItem _purchase;
	
	Quaternion startRot;

	float _totalCoins;
	public GameObject _particleEffect;
	
	void OnEnable()
	{
		if(_rotatingObj == null)
			_rotatingObj = this;
	}
	
	void OnDisable()
	{
		if(_rotatingObj != null)
			_rotatingObj = null;
				
	}
	
	
	void Start () {
		
		// Helper object that is never rendered; the drag writes its target rotation here, and the
		// displayed child follows it.
		_temp = new GameObject();
		
		_purchase = transform.GetComponent<PurchaseItem>();
		
		_parentToRotateByUser = transform.GetChild(0).gameObject;
		
		_temp.transform.rotation = _parentToRotateByUser.transform.rotation;
		
		forMobile = true;
		
		
		_totalCoins = PlayerPrefs.GetInt("TotalCoins");
		
		
		// Only index 0 stays active; _names and _powerBars must be at least as long as _items.
		for(int i=0;i<_items.Length;i++)
		{
			if(i != 0)
			{
				_items[i].SetActive(false);
				_names[i].SetActive(false);
				_powerBars[i].SetActive(false);
			}
		}

		cangoBack = false;
		cangoNext = true;
		
		// itemNumber starts at 0, so the prev arrow slides one unit left out of view; After slides
		// it back by the same unit the first time the carousel leaves item 0.
		iTween.MoveTo(_prev.gameObject,iTween.Hash("x", _prev.transform.position.x - 1.0f, "easetype", iTween.EaseType.linear));
		
		_buyItem.enabled = false;
		
		int unlockStatus = 0;
		bool selected=false;
		
		if(bike)
		{
			unlockStatus = StaticVariables.unlockedBikes[itemNumber];
			
			if(itemNumber == StaticVariables.bikeNumber)
			{
				selected = true;
			}
		}
		else
		{
			unlockStatus = StaticVariables.unlockedCharacters[itemNumber];
			
			if(itemNumber == StaticVariables.characterNumber)
			{
				selected = true;
			}			
		}
		_selectSymbol.enabled = selected;
		
		
		_lockSymbol.SetActive(false);
		
		_coinText.text =  _totalCoins.ToString();
		
		_itemCost.enabled = false;
		
		startRot = _parentToRotateByUser.transform.rotation;
		
		canPress = true;
		
		canRotate = true;
		
	}
	
	void Update ()
	{
		if(forMobile)
		{
			Touch[] touches = Input.touches;
			for(int i=0; i<touches.Length ; ++i)
			{
				if(touches[i].phase == TouchPhase.Began)
				{
					tempTime = Time.time;
				}
				
				if(touches[i].phase == TouchPhase.Moved)
				{
					
					
					// The horizontal drag in pixels times 6 gives degrees, so a 10-pixel move
					// turns the target 60 degrees.
					_temp.transform.Rotate(-Vector3.up, touches[i].deltaPosition.x*6.0f);
					
				}
				
				if(touches[i].phase == TouchPhase.Ended)
				{
					CallOnEventUp();

				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				tempTime = Time.time;
			}
			
			if(Input.GetMouseButton(0))
			{
				
				_temp.transform.Rotate(-Vector3.up, Input.GetAxis("Mouse X")*6.0f);
				
			}
			if(Input.GetMouseButtonUp(0))
			{
				
				CallOnEventUp();
			}
			
		}
		
		// With t = deltaTime*10, at 60 frames per second the child covers about a sixth of the
		// remaining angle each frame; it stays frozen while a spin runs.
		if(canRotate)
			_parentToRotateByUser.transform.rotation = Quaternion.Slerp(_parentToRotateByUser.transform.rotation, _temp.transform.rotation, Time.deltaTime*10);
	}
	
	
	void CallOnEventUp()
	{
		// Taps count only while the buy button is hidden, that is, on an unlocked item.
		if(!_buyItem.enabled)
		{
		
			
			// A release within half a second of the press counts as a tap rather than a drag.
			if(tempTime + 0.5 > Time.time)
			{
						Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
						
						RaycastHit _hit;
						
						if(Physics.Raycast(_ray,out _hit))
						{
							if(_hit.transform.name == "RotatingBox")
							{
								
								if((Application.loadedLevelName == "BikeSelection"))
								{
									Application.LoadLevel("CharacterSelection");
								}
								else
								{
										Application.LoadLevel("LoadingScene");
								}
							}
						}
			}
		}
		
		// Clearing the press time stops a later release without a fresh press from counting as a
		// tap, except in the first half second after startup.
		tempTime = 0;
		
	}
	
	/// <summary>
	/// canPress blocks Next and Prev until CompletedRotation; cangoBack and cangoNext record
	/// whether each arrow is on screen, so each one is slid out or in only once.
	/// </summary>
	bool canPress;
	
	bool cangoBack;
	bool cangoNext;
	
	
	bool canRotate;
	
	
	float tempTime;
	public void NextBike()
	{
		if(canPress)
		{
			
			canRotate = false;
			
			canPress = false;
			
		// Moving from the second-to-last item lands on the last one, so the next arrow slides one
		// unit right, out of view.
		if(itemNumber == _items.Length - 2)
			{
				cangoNext = false;
					
				iTween.MoveTo(_next.gameObject,iTween.Hash("x", _next.transform.position.x + 1, "easetype", iTween.EaseType.linear));
			}
		

		
		Vector3 tempVector = _temp.transform.rotation.eulerAngles;
		
			if(bike)
			{
			Instantiate(_particleEffect,new Vector3(-0.33f, 1.16f, -11.0f),Quaternion.identity);
			}
			else
			{
				Instantiate(_particleEffect,new Vector3(0f, 1.88f, -6f),Quaternion.identity);
			}

		
		// Spins 720 degrees over one second; After swaps the item at 0.5 seconds, mid-spin, and
		// CompletedRight runs at the end.
		iTween.RotateAdd(this.gameObject,iTween.Hash("y", 720, "time",1,"easetype", iTween.EaseType.linear,"oncomplete","CompletedRight"));
		
		
		Invoke("After",0.5f);
		}
		
	}

	
	void CompletedRight()
	{
		// Adds the turn that brings the child's y to 180: y 100 gets 80, and y 300 gets 240,
		// reaching 540, which is 180 again.
		if(_parentToRotateByUser.transform.rotation.eulerAngles.y < 180)
		{
			// The tween runs on the child, so oncompletetarget routes CompletedRotation back to
			// this object.
			iTween.RotateAdd(_parentToRotateByUser.gameObject, iTween.Hash("y", 180 - _parentToRotateByUser.transform.rotation.eulerAngles.y, "time",0.5f,"oncomplete","CompletedRotation","oncompletetarget",this.gameObject));

		
		}
		else
		{
			iTween.RotateAdd(_parentToRotateByUser.gameObject, iTween.Hash("y", 360 - _parentToRotateByUser.transform.rotation.eulerAngles.y + 180, "time",0.5f,"oncomplete","CompletedRotation","oncompletetarget",this.gameObject));

		}
	}
	
	void CompletedRotation()
	{
		// Resetting the target means the child eases back toward its start rotation once canRotate
		// is true again.
		_temp.transform.rotation = startRot;
		
		canRotate = true;
		
		canPress = true;
	}
	
	void CompletedLeft()
	{
		if(_parentToRotateByUser.transform.rotation.eulerAngles.y < 180)
		{
			iTween.RotateAdd(_parentToRotateByUser.gameObject, iTween.Hash("y", 180 - _parentToRotateByUser.transform.rotation.eulerAngles.y, "time",0.5f,"oncomplete","CompletedRotation","oncompletetarget",this.gameObject));

		
		}
		else
		{
			iTween.RotateAdd(_parentToRotateByUser.gameObject, iTween.Hash("y", _parentToRotateByUser.transform.rotation.eulerAngles.y + 180, "time",0.5f,"oncomplete","CompletedRotation","oncompletetarget",this.gameObject));

		}
	}
	
	void After()
	{
		// Nothing here checks the upper bound; itemNumber + 1 must be a valid index in all three
		// arrays.
		_items[itemNumber].SetActive(false);
		_names[itemNumber].SetActive(false);
		_powerBars[itemNumber].SetActive(false);
		
		itemNumber++;
		
		
		
		_items[itemNumber].SetActive(true);
		_names[itemNumber].SetActive(true);
		_powerBars[itemNumber].SetActive(true);
		
		if(!cangoBack)
		{
			cangoBack = true;
			
			
			iTween.MoveTo(_prev.gameObject,iTween.Hash("x", _prev.transform.position.x + 1.0f, "easetype", iTween.EaseType.linear));
		}
		
		CheckUnlockStatus();
	}
	
	public void CheckUnlockStatus()
	{
		// This int local hides the GameObject field _temp within this method.
		int _temp = 0;
		bool selected=false;
		
		if(bike)
		{
			_temp = StaticVariables.unlockedBikes[itemNumber];
			
			if(itemNumber == StaticVariables.bikeNumber)
			{
				selected = true;
			}
		}
		else
		{
			_temp = StaticVariables.unlockedCharacters[itemNumber];
			
			if(itemNumber == StaticVariables.characterNumber)
			{
				selected = true;
			}			
		}
		
		// A 0 in the unlock array marks the item as locked, so buy, lock and price show and select
		// hides; the selected mark follows the stored choice either way.
		if(_temp == 0)
		{
			_buyItem.enabled = true;
			_lockSymbol.SetActive(true);
			_itemCost.enabled = true;
			if(bike)
			_itemCost.text = StaticVariables.bikesCost[itemNumber].ToString();
			else
			_itemCost.text = StaticVariables.charCost[itemNumber].ToString();
			_select.enabled = false;
			
			_selectSymbol.enabled = selected;
		}
		
		else
		{
			_buyItem.enabled = false;
			_lockSymbol.SetActive(false);
			_itemCost.enabled = false;
			_select.enabled = true;
			
			_selectSymbol.enabled = selected;
		}
		
		// Coins are reread from PlayerPrefs on every refresh rather than taken from the value
		// loaded in Start.
		_totalCoins = PlayerPrefs.GetInt("TotalCoins");
		
		_coinText.text = _totalCoins.ToString();
	}
	
	public void PrevBike()
	{
		
		if(canPress)
		{
			canPress = false;
			canRotate = false;
			
			_temp.transform.rotation = startRot;
			
			// Stepping back from item 1 lands on item 0, so the prev arrow slides out of view
			// again.
			if(itemNumber == 1)
			{
				cangoBack = false;
				
				iTween.MoveTo(_prev.gameObject,iTween.Hash("x", _prev.transform.position.x - 1.0f, "easetype", iTween.EaseType.linear));
			}
			
			
			
			iTween.RotateAdd(this.gameObject,iTween.Hash("y", -720, "time",1,"easetype", iTween.EaseType.linear,"oncomplete","CompletedLeft"));
			
			// After1 swaps the item at the midpoint of the one-second spin, and CompletedLeft runs
			// at its end.
			Invoke("After1",0.5f);
			
			
			if(bike)
			{
				Instantiate(_particleEffect,new Vector3(-0.33f, 1.16f, -11.0f),Quaternion.identity);
			}
			else
			{
				Instantiate(_particleEffect,new Vector3(0f, 1.88f, -6f),Quaternion.identity);
			}
		
		}
	}
	
	void After1()
	{
		_items[itemNumber].SetActive(false);
		_names[itemNumber].SetActive(false);
		_powerBars[itemNumber].SetActive(false);
		
		itemNumber--;
		
		
		
		_items[itemNumber].SetActive(true);
		_names[itemNumber].SetActive(true);
		_powerBars[itemNumber].SetActive(true);
		
		if(!cangoNext)
		{
			cangoNext = true;
				
			iTween.MoveTo(_next.gameObject,iTween.Hash("x", _next.transform.position.x - 1, "easetype", iTween.EaseType.linear));
		}
		
		_parentToRotateByUser.transform.rotation = Quaternion.Euler(0,180,0);
		
		CheckUnlockStatus();
	}
	
	public void Selected()
	{
		
		// Stores the choice globally whether or not the item is unlocked; the refresh then shows
		// the selected mark.
		if(bike)
			StaticVariables.bikeNumber = itemNumber;
		else
			StaticVariables.characterNumber = itemNumber;
		
		
		CheckUnlockStatus();
	}
	
	public void Buy()
	{
		// The PurchaseItem component fetched in Start does the buying; the refresh shows whatever
		// unlock and coin state it leaves.
		_purchase.BuyItem(itemNumber, bike);
		
		CheckUnlockStatus();
	}
}
