/*
 * A singleton, set in Awake, that gathers the scene's pools so spawners can reach them through
 * ObjectPoolingManager.instance.
 */
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour {

    public static ObjectPoolingManager instance;
    public ObjectPooling coinPool;
    public ObjectPooling redTrainPool;
    public ObjectPooling greenTrainPool;
    public ObjectPooling slantTrainPool;
    public ObjectPooling smallBarigadePool;
    public ObjectPooling largeBarigadePool;

    void Awake()
    {

        instance = this;
    }
}
