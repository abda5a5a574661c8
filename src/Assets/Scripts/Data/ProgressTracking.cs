/*
 * Gives scene objects persistent string IDs and keeps a tag list per ID across scene loads.
 * UniqueID generates a GUID in the editor, and WorldData maps each GUID to a UniqueIDData,
 * creating an empty one on first lookup. WorldData uses the same keep-first singleton as
 * PlayerData, and Clear wipes all recorded entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class UniqueID : MonoBehaviour
{
    [SerializeField] 
    private string objectGUID = "";
    public string GUID => objectGUID;

    /// <summary>
    /// A GUID is generated only when the field is empty, so an ID, once set, stays fixed.
    /// </summary>
    private void OnValidate()
    {
        if (objectGUID == null || objectGUID.Length <= 0)
        {
            objectGUID = Guid.NewGuid().ToString();
            Debug.Log("New Object GUID created for GameObject "+ gameObject.name);
        }
    }
}
[Serializable]
public class UniqueIDData
{

    /// <summary>
    /// AddTag doesn't check for duplicates, so a tag can appear more than once.
    /// </summary>
    private List<string> tags { get; } = new List<string>();

    public bool ContainsTag(string tag)
    {
        return tags.Contains(tag);

    }

    public void AddTag(string tag)
    {
        tags.Add(tag);
    }
}

public class WorldData : MonoBehaviour
{
    public static WorldData Instance;
    private IDictionary<string, UniqueIDData> objectDataDict = new Dictionary<string, UniqueIDData>();

    private void Awake()
    {

        if (Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// An unknown GUID gets a new empty entry, stored and returned, so a string lookup never yields
    /// null.
    /// </summary>
    public UniqueIDData GetObjectData(string guid)
    {
       if (objectDataDict.TryGetValue(guid, out UniqueIDData data))
        {
            return data;
        }
        
        else
        {
            //If ID doesnt exist yet, a new obejct data is added to the dictionary
            UniqueIDData newObjectData = new UniqueIDData();
            objectDataDict.Add(guid, newObjectData);
            return newObjectData;
        }
    }

    public UniqueIDData GetObjectData(UniqueID objectID)
    {
        if (objectID == null)
        {
            return null;
        }
        return GetObjectData(objectID.GUID);
    }

    /// <summary>
    /// Yields null when the object has no UniqueID, because the UniqueID overload returns null for
    /// a null argument.
    /// </summary>
    public UniqueIDData GetObjectData(Component component)
    {
        if (component == null)
        {
            return null;
        }
        return GetObjectData(component.GetComponent<UniqueID>());
    }


    public UniqueIDData GetObjectData(GameObject gameObject)
    {
        if (gameObject == null)
        {
            return null;
        }
        return GetObjectData(gameObject.GetComponent<UniqueID>());
    }

    public void Clear()
    {
        objectDataDict.Clear();
    }


}
