/*
 * Gets this object's persistent data from WorldData in Awake, and destroys the object in Start if
 * that data is tagged "dead".
 */
using UnityEngine;

[RequireComponent(typeof(UniqueID))]
public class WorldEnemy : MonoBehaviour
{
	UniqueIDData objectData;
	public Enemy enemy;
	public Sprite battleSprite;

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

	public Enemy GetEnemy()
    {
		return enemy;
    }
}
