/*
 * A pool that hands out the first inactive object it has created. If none is free, it instantiates
 * a new one from the prefab, parents it to the pool and keeps it. Callers take an object by
 * activating it and give it back by deactivating it.
 */
using UnityEngine;
using System.Collections;

public class ObjectPooling : MonoBehaviour {

    public GameObject objectToPool;

    internal ArrayList objectArrayList;

    void Awake()
    {

        objectArrayList = new ArrayList();
    }


    internal GameObject GetObject()
    {

        GameObject temp = null;

        for (int i = 0; i < objectArrayList.Count; i++)
        {

            if (!((GameObject)objectArrayList[i]).activeSelf)
            {

                temp = (GameObject)objectArrayList[i];
                break;
            }


        }

        if (temp != null)
        {
            return temp;
        }


        temp = (GameObject)Instantiate(objectToPool, Vector3.zero, Quaternion.identity);
        temp.transform.parent = transform;


        

        objectArrayList.Add(temp);

        return temp;
    }
}
