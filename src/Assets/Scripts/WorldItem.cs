/*
 * Gets this object's saved data from WorldData in Awake and removes the object in Start when it is
 * tagged "dead".
 */
using UnityEngine;

[RequireComponent(typeof(UniqueID))]
public class WorldItem : MonoBehaviour
{
	UniqueIDData objectData;
	public ItemObject itemData;
	

	private void Awake()
	{
		objectData = WorldData.Instance.GetObjectData(this);
	}

	private void Start()
	{
		if (objectData.ContainsTag("dead"))
		{
			Destroy(gameObject);
		}
	}

	public void AddTag(string value)
	{
		objectData.AddTag(value);
	}
}
