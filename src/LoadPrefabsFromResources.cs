/*
 * Loads all prefabs under the Resources folders "Prefabs" and "Car" once in Awake and hands out
 * new instances by name. Both lookups depend on Awake having filled the arrays. Each successful
 * call instantiates a fresh copy, and an unknown name returns null.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class LoadPrefabsFromResources : SinglentonMonoBehaviour<LoadPrefabsFromResources>
{
    GameObject[] ListGameObjFromResources;
    GameObject[] ListCarsFromResources;
    private void Awake()
    {
        ListGameObjFromResources = Resources.LoadAll<GameObject>("Prefabs");
        ListCarsFromResources = Resources.LoadAll<GameObject>("Car");
    }
    public GameObject GetObjFromResourcesByName(string name)
    {
        // Linear search; with duplicate names the first match in load order is the one
        // instantiated.
        for (int i = 0; i < ListGameObjFromResources.Length; i++)
        {
            if (ListGameObjFromResources[i].name == name)
            {
                return Instantiate(ListGameObjFromResources[i]);
            }
        }
        return null;
    }
    public GameObject GetCarFromResourcesByName(string name)
    {
        for (int i = 0; i < ListCarsFromResources.Length; i++)
        {
            if (ListCarsFromResources[i].name == name)
            {
                return Instantiate(ListCarsFromResources[i]);
            }
        }
        return null;
    }
}
