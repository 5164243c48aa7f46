/*
 * Lets the user pick how many event point boosters to spend, using a slider over a row of number
 * labels. The label texts come from the boost data sorted by quantity. The slider position maps to
 * a label index by i/(count-1) and by rounding, and label texts are parsed back as ints to get
 * values. Selections above the boosters the user owns snap down to an affordable label. The right
 * button writes the chosen amount and its multiplier into the shared params object that the opener
 * passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class EpBoostPopUpController : PopupController
{
	/// <summary>
	/// The opener keeps its ModelParams instance and reads the chosen values from it after the
	/// popup confirms.
	/// </summary>
	public class Model : PopupDataModel
	{
		public ModelParams modelParams;
	}

	public class ModelParams
	{
		public int epBoostUsed;
		/// <summary>
		/// Holds the multiplier from GetEPBonusMultiplier, not a percentage; callers show it as
		/// multiplier*100-100, so 1.25 appears as +25%.
		/// </summary>
		public float epBonusPercentage;
	}

	// INSPECTOR FIELDS ///////////////////////////////////////////////////////////////////

	public GameObject selector;

	public GameObject sliderNumbersContainer;
	public UILabel epBonusAmountLabel;
	public UILabel myEpBoostNumberLabel;
	public UILabel myEpBoostLabel;
	public UISlider slider;

	public Color numberHighlightColor;
	public Color numberNormalColorLightSide;
	public Color numberNormalColorDarkSide;
	

	// DATA ///////////////////////////////////////////////////////////////////////////////

	Model datamodel;

	List<UILabel> _numberLabels;
	int lastHighlightedLabelIndex;
	/// <summary>
	/// -1 means not computed yet.
	/// </summary>
	int _maxEPBoostNumber = -1;

	int userEpBoostAmount;


	// PROPERTIES /////////////////////////////////////////////////////////////////////////

	List<UILabel> numberLabels
	{
		get 
		{ 
			// The labels are collected once and cached; their order is what the index math below
			// relies on.
			if(_numberLabels == null)
			{
				UILabel[] temp = sliderNumbersContainer.GetComponentsInChildren<UILabel>();
				_numberLabels = new List<UILabel>(temp);
			}
			return _numberLabels;
		}
	}

	int maxEPBoostNumber
	{
		get 
		{ 
			// If no label text parses, the value stays -1 and the scan repeats on the next access.
			if(_maxEPBoostNumber == -1)
			{
				if(numberLabels != null && numberLabels.Count > 0)
				{
					for(int i = 0; i < numberLabels.Count; i++)
					{
						int numberValue;
						if(int.TryParse(numberLabels[i].text, out numberValue) && numberValue > _maxEPBoostNumber)
						{
							_maxEPBoostNumber = numberValue;
						}
					}					
				}
			}
			return _maxEPBoostNumber;
		}
	}
	
	List<EventPointsBoostDM> _eventPointsBoostDMList = null;
	List<EventPointsBoostDM> eventPointsBoostDMList
	{
		get
		{
			// Built once and sorted ascending by quantity, so label i shows the i-th smallest
			// quantity.
			if(_eventPointsBoostDMList == null)
			{
				_eventPointsBoostDMList = new List<EventPointsBoostDM>();
				
				foreach(string eventPointsBoostDMKey in ClientDataModel.current.eventPointsBoostDM.Keys)
				{
					EventPointsBoostDM epBoost = ClientDataModel.current.eventPointsBoostDM[eventPointsBoostDMKey];
					_eventPointsBoostDMList.Add(epBoost);
				}
				
				_eventPointsBoostDMList.Sort((x, y) => x.quantity.CompareTo(y.quantity));
			}
			return _eventPointsBoostDMList;
		}
	}


	// MonoBehaviour Implementation ///////////////////////////////////////////////////////

	protected override void Start()
	{
		base.Start();
		Singleton<InitializationManager>.instance.ExecuteOnState(
			InitializationManager.State.OnlineReady,
			() =>
			{
				// Null if the popup was opened with a model of another type.
				datamodel = this.model as Model;

				slider.onDragFinished += OnDragFinishedHandler;

				// Must run before any lookup below, because every lookup compares or parses label
				// texts.
				SetupNumberLabels();

				userEpBoostAmount = Singleton<UserProfileManager>.instance.userProfile.epBoostAmount;
				myEpBoostNumberLabel.text = userEpBoostAmount.ToString();
				
				// With no boosters owned, the slider cannot move.
				if(userEpBoostAmount <= 0)
				{
					slider.enabled = false;
				}

				// Maps the stored boost to the slider position of its label, so uneven spacing
				// between values is handled.
				float epBoostUsed = GetPercentageByNumberValue(datamodel.modelParams.epBoostUsed);
				slider.value = epBoostUsed;
				HighlightNumberByPercentage(epBoostUsed);
			}
		);
	}

	/// <summary>
	/// Assumes there are at least as many boost entries as labels, because it indexes the list by
	/// label position.
	/// </summary>
	void SetupNumberLabels()
	{
		int i = 0;
		if(numberLabels != null)
		{
			foreach(UILabel label in numberLabels)
			{
				label.text = eventPointsBoostDMList[i++].quantity.ToString();
			}
		}
	}
	
	// CALLBACKS //////////////////////////////////////////////////////////////////////////

	public void OnSliderValueChange()
	{
		HighlightNumberByPercentage(slider.value);

		// Caps the selection at the boosters the user owns, snapping back to the highest label
		// the user can afford.
		if (userEpBoostAmount < GetNumberValueByPercentage(slider.value))
		{
			// Walks down to the highest label whose value the user owns, stopping at index 0. With
			// labels 0, 5, 10, 20, 7 owned and the slider on 20, the index goes 3, then 2, then 1,
			// and the slider lands at 1/3.
			int affordableIndex = GetNumberIndexByPercentage(slider.value);
			int affordableValue;
			while (affordableIndex > 0 && !(int.TryParse(numberLabels[affordableIndex].text, out affordableValue) && affordableValue <= userEpBoostAmount))
			{
				affordableIndex--;
			}
			slider.value = GetPercentageByNumberIndex(affordableIndex);
		}

		float epMultiplier = GetEPBonusMultiplier(GetNumberValueByPercentage(slider.value));
		// A multiplier of 1.5 shows as +50%.
		epBonusAmountLabel.text = string.Format("+{0}%", Mathf.RoundToInt(epMultiplier * 100) - 100);
	}

	void OnDragFinishedHandler()
	{
		// Snaps the slider to the exact position of the highlighted label when a drag ends.
		slider.value = GetPercentageByNumberIndex(lastHighlightedLabelIndex);
	}

	// HELPERS ////////////////////////////////////////////////////////////////////////////

	public float GetEPBonusMultiplier(int epPointsAmount)
	{
		float bonusMultiplier = 0f;
		// A value that matches no label maps to percentage 0, and so to index 0.
		int index = GetNumberIndexByNumberValue(epPointsAmount);
		if(eventPointsBoostDMList != null && eventPointsBoostDMList.Count > 0 && index < eventPointsBoostDMList.Count)
		{
			bonusMultiplier = eventPointsBoostDMList[index].multiplier;
		}
		else
		{
			Log.Warning("No Event Points Boost data for index {0}? Check the data model. Current data: {1}", index, eventPointsBoostDMList);
		}
		// Returns 0 when there is no entry for the index.
		return bonusMultiplier;
	}
	
	public void HighlightNumberByPercentage(float value)
	{
		int index = 0;
		if(numberLabels != null)
		{
			index = GetNumberIndexByPercentage(value);
			// Restores the previously highlighted label to the normal color for the user's side
			// before highlighting the new one.
			numberLabels[lastHighlightedLabelIndex].color = (Singleton<UserProfileManager>.instance.userProfile.currentSide == ForceSide.LIGHT_SIDE) ? numberNormalColorLightSide : numberNormalColorDarkSide;
			numberLabels[index].color = numberHighlightColor;
		}
		lastHighlightedLabelIndex = index;
	}

	int GetNumberValueByPercentage(float value)
	{
		int index = GetNumberIndexByPercentage(value);
		int numberValue = 0;
		// Unparseable text yields 0.
		int.TryParse(numberLabels[index].text, out numberValue);
		return numberValue;
	}
	
	float GetPercentageByNumberValue(int number)
	{
		if(numberLabels != null)
		{
			for(int i = 0; i < numberLabels.Count; i++)
			{
				if(number.ToString() == numberLabels[i].text)
				{					
					// With 4 labels, index 2 maps to 2/3.
					return (float)i / ((float)(numberLabels.Count - 1)) ;
				}
			}
		}
		
		return 0;
	}
	
	
	int GetNumberIndexByPercentage(float value)
	{
		if(numberLabels != null)
		{
			// With 4 labels, 0.4 gives 1.2, which rounds to index 1.
			return Mathf.RoundToInt(value * (numberLabels.Count -1));
		}
		return 0;
	}

	int GetNumberIndexByNumberValue(int epPointsAmount)
	{
		return GetNumberIndexByPercentage(GetPercentageByNumberValue(epPointsAmount));
	}
	
	/// <summary>
	/// Goes through the label text, so with duplicate values it returns the position of the first
	/// matching label.
	/// </summary>
	float GetPercentageByNumberIndex(int index)
	{
		int number = 0;
		if(numberLabels != null)
		{
			int.TryParse(numberLabels[index].text, out number);
		}
		return GetPercentageByNumberValue(number);
	}

	public override void OnRightButton()
	{
		// Fills the shared params from the current slider position, then defers to the base
		// handler.
		datamodel.modelParams.epBoostUsed = GetNumberValueByPercentage(slider.value);
		datamodel.modelParams.epBonusPercentage = GetEPBonusMultiplier(datamodel.modelParams.epBoostUsed);
		base.OnRightButton();
	}
}
