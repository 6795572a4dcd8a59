/*
 * Pools GameObjects by prefab name so they are reused instead of created and destroyed. A lazily
 * created singleton keeps idle copies inactive as its children, in queues held in a static
 * dictionary keyed by the prefab's name. InitPrefab preloads copies, Instantiate hands one out and
 * grows the pool when it is empty, and Destroy deactivates an object and queues it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ELLEDEX.Utils
{
public class Spawner : MonoBehaviour
{
	
	private static Spawner instance;

	private Dictionary<string, GameObject> listPrefab = new Dictionary<string, GameObject>();
	
	public static Dictionary<string, Queue<GameObject>> queue = new Dictionary<string, Queue<GameObject>>();

	private string tempName;
	
	private int preloadMin = 1;
	
	public static Spawner Instance
	{
		
		get
		{
		
			if (instance == null)
			{
				
				// Created on first access as a new GameObject and kept across scene loads.
				instance = (Spawner)new GameObject("Default Spawner"){isStatic = true}.AddComponent(typeof(Spawner));
				
				DontDestroyOnLoad(instance);
				
			}
			
			return instance;
			
		}
		
	}
	
	
	public static void InitPrefab(GameObject prefab)
	{
	
		Instance.initPrefab2(prefab);
	}
	
	public static void InitPrefab(GameObject prefab, int nb)
	{
	
		Instance.initPrefab2(prefab, nb);
	}

	public void initPrefab2(GameObject prefab)
	{
		initPrefab2(prefab, preloadMin);
	}
	
	public void initPrefab2(GameObject prefab, int nb)
	{
		if(queue.ContainsKey(prefab.name) == false)
		{
			queue.Add(prefab.name, new Queue<GameObject>());
		}
		for(int i = 0;i < nb;i++)
		{
			GameObject go = (GameObject) GameObject.Instantiate(prefab);
			// Pooled copies take the prefab's name because Destroy finds their queue by the
			// object's name.
			go.name = prefab.name;
			go.SetActive(false);
			go.transform.parent = transform;
			queue[prefab.name].Enqueue(go);
		}
		
		
		if(listPrefab.ContainsKey(prefab.name) == false)
		{
			listPrefab.Add(prefab.name, prefab);
		}
	}

    public static GameObject Instantiate(GameObject prefab)
    {
		return Instance.instantiate2(prefab);
	}
	
	public GameObject instantiate2(GameObject prefab)
	{
		tempName = prefab.name;
		// Needs an earlier InitPrefab for this name, because the dictionary lookup throws
		// KeyNotFoundException when no queue exists.
		if(queue[tempName].Count == 0)
		{//on cree temporairement des nouveaux objets
			for(int i = 0;i < preloadMin;i++)
			{
				Debug.Log("instantiate =" + prefab.name);
				GameObject go = (GameObject) GameObject.Instantiate(prefab);
				go.name = prefab.name;
				go.SetActive(false);
				go.transform.parent = transform;
				queue[tempName].Enqueue(go);
			}
		}
        GameObject instances = queue[tempName].Dequeue();
		instances.transform.parent = null;
		instances.SetActive(true);
		// Objects come out active, unparented, at the origin and with no rotation, whatever state
		// they were returned in.
		instances.transform.position = Vector3.zero;
		instances.transform.rotation = Quaternion.identity;
		return instances;
	}
	
	
	public static void Destroy(GameObject obj)
	{
		Instance.destroy2(obj);
	}

    public void destroy2(GameObject obj)
    {
        obj.SetActive(false);
		// The queue is chosen by obj.name, so an object renamed after spawning no longer matches
		// its prefab's queue.
		queue[obj.name].Enqueue(obj);
		obj.transform.parent = transform;
    }
	
	void testChild(string prefabName)
	{
		Queue<GameObject> tempQueue = queue[prefabName];
		if(tempQueue == null)
		{
			Debug.Log("no queue of that name exists :" + prefabName);
		}
		GameObject[] array = tempQueue.ToArray();
		for(int i = 0;i < array.Length;i++)
		{
			if(array[i].transform.childCount != 0)
			{
				Debug.Log(prefabName + " SHOULDNT HAVE CHILD");
			}
		}
	}
	
	public void Update()
	{
	}
	
	
}
}
