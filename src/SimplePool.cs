/*
 * Keeps one list of inactive instances per prefab, paired with objectPrefabs by index and looked
 * up by prefab name. Start prefills each list. GetObjectForType takes the first waiting instance
 * or, when onlyPooled is false, makes a new one. PoolObject deactivates an object and returns it
 * to its list under the pool's transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimplePool : PersistentSingleton<SimplePool>
{
    public GameObject[] objectPrefabs;
    public List<GameObject>[] pooledObjects;
    public int[] amountToBuffer;
    public int defaultBufferAmount = 3;
  
    private void Start()
    {
        pooledObjects = new List<GameObject>[objectPrefabs.Length];
        int i = 0;

        foreach (GameObject objectPrefab in objectPrefabs)
        {
            pooledObjects[i] = new List<GameObject>();
            int bufferAmount;

            // Prefabs past the end of amountToBuffer get defaultBufferAmount. For example, three
            // prefabs with amountToBuffer {5} buffer 5, 3 and 3 instances.
            if (i < amountToBuffer.Length)
                bufferAmount = amountToBuffer[i];
            else
                bufferAmount = defaultBufferAmount;

            for (int j = 0; j < bufferAmount; j++)
            {
                GameObject newObj = Instantiate(objectPrefab);
                newObj.name = objectPrefab.name;
                newObj.SetActive(false);
                PoolObject(newObj);
            }

            i++;
        }
    }

    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];

            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    // Detaching from the pool's transform and activating the object undo what
                    // PoolObject did on return.
                    pooledObject.transform.parent = null;
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    // Named as its prefab, as the buffered ones, so PoolObject can take it back.
                    GameObject newObj = Instantiate(objectPrefabs[i]);
                    newObj.name = prefab.name;
                    return newObj;
                }

                // The first prefab with a matching name ends the search. With onlyPooled true and
                // an empty list, the method returns null.
                break;
            }
        }

        return null;
    }

    public void PoolObject(GameObject obj)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            // An object whose name matches no prefab is left as it is.
            if (objectPrefabs[i].name == obj.name)
            {
                obj.SetActive(false);
                obj.transform.parent = transform;

                pooledObjects[i].Add(obj);
                return;
            }
        }
    }
}
