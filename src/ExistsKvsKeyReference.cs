/*
 * Keeps a reference object visible until a key-value storage key meets the chosen condition
 * (present or absent), checking every frame.
 */
using UnityEngine;

public class ExistsKvsKeyReference : MonoBehaviour {

	private KeyValueStorage kvs;

	public KeyValueStorage.Storage storageType;
	
	public string keyToCheck;
	
	public enum ConditionType
	{
		EXISTS,
		DOESNT_EXISTS
	};

	public ConditionType conditionType;

	[Tooltip("Shows reference object until the condition is meet")]
	public GameObject referenceObject;


	public bool disableCheckOnComplete = true;

	void Awake()
	{
		referenceObject.SetActive(false);
	}

	void Start () 
	{
		kvs = KeyValueStorage.Instance(storageType);
	}

	void Update () 
	{
		bool shouldShow = false;

		switch (conditionType)
		{
		case ConditionType.EXISTS:
			shouldShow = kvs.Contains(keyToCheck);
			break;
		case ConditionType.DOESNT_EXISTS:
			shouldShow = !kvs.Contains(keyToCheck);
			break;
		}
	
		// The object is shown while the condition fails. Once it holds, the object is hidden, and
		// if disableCheckOnComplete is set the component destroys itself so it stays hidden.
		referenceObject.SetActive(!shouldShow);

		if (shouldShow && disableCheckOnComplete)
		{
			Destroy(this);
		}
	}
}
