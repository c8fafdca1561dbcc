/*
 * Reuses Unity objects per source prefab instead of creating and destroying them. Instantiate pops
 * an idle instance from the prefab's queue, or creates one and records its pool. Recycle, at once
 * or after a delay, first resets bullet fields when a zidan is passed. It then parks and queues
 * the object, or destroys it when its pool is gone. Two shared dictionaries map prefab IDs and
 * live instance IDs to pools. A coroutine on the hidden parent trims surplus idle objects every
 * destroyWaitTime seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

internal class CoroutineHelper : MonoBehaviour {}

/// <summary>
/// Idle instances of one prefab, plus how many are handed out now and the peak of that count since
/// the last trim.
/// </summary>
internal class PoolInfo
{
    public Queue<Object> pool = new Queue<Object>();
    public int maxVisibleNum = 0;
    public int curVisibleNum = 0;
    public void AddVisibleNum()
    {
        curVisibleNum++;
        maxVisibleNum = Mathf.Max(curVisibleNum, maxVisibleNum);
    }
    public void SubVisibleNum()
    {
        curVisibleNum--;
        if (curVisibleNum<0)
        {
            Debug.LogError("curVisibleNum < 0: " + curVisibleNum);
            curVisibleNum = 0;
        }
    }
    /// <summary>
    /// Destroys idle objects beyond the peak demand since the last trim, then lowers the peak to
    /// the current count, so trimming lags one interval. Example: peak 10, 3 in use and 7 idle
    /// gives n = 3 + 7 − 10 = 0, and the peak drops to 3. The next call gives n = 3 + 7 − 3 = 7, so
    /// all seven go. With all set, every idle object is destroyed. If n is zero or negative,
    /// nothing is destroyed.
    /// </summary>
    public void Destroy(bool all = false)
    {
        int n = curVisibleNum + pool.Count - maxVisibleNum;
        if (all) n = pool.Count;
        while (n-- > 0)
        {
            Object obj = pool.Dequeue();
            // A component is swapped for its GameObject so the whole object goes; edit mode needs
            // DestroyImmediate.
            if (obj is Component) obj = (obj as Component).gameObject;
            if (Application.isPlaying) Object.Destroy(obj);
            else Object.DestroyImmediate(obj);
        }
        maxVisibleNum = curVisibleNum;
    }
}

public static class ObjectPool
{
    private static bool disableRecycle = false;
    /// <summary>
    /// Keyed by the prefab's instance ID, boxed. RealRecycle treats a pool missing from here as
    /// orphaned after Reset.
    /// </summary>
    private static Dictionary<object, PoolInfo> recycledObjPoolMap = new Dictionary<object, PoolInfo>();
    /// <summary>
    /// Maps each handed-out instance ID to its pool; the entry is removed on recycle.
    /// </summary>
    private static Dictionary<int, PoolInfo> objToPoolMap = new Dictionary<int, PoolInfo>();

    private static GameObject recycledObjParent;
    private static GameObject newObjParent;
    private static MonoBehaviour coroutineHelper;

    /// <summary>
    /// When true, recycled GameObjects stay active and are moved to recycledPosition instead of
    /// being deactivated.
    /// </summary>
    private static bool recycleSetPosition = false;
    private static Vector3 recycledPosition = new Vector3(0, -10000, 0);

    private static Dictionary<string, HashSet<Action<Object, Object>>> pathCallbackMap = new Dictionary<string, HashSet<Action<Object, Object>>>();

    //destroy recycled obj settings
    private static int destroyWaitTime = 30;
    private static int unloadWay = 0; //0:None 1:Resources.UnloadUnusedAssets

    /// <summary>
    /// Destroys every idle object and forgets every pool. Live instances stay in objToPoolMap
    /// and are destroyed when recycled, since their pool is gone.
    /// </summary>
    public static void Reset()
    {
        foreach (var p in recycledObjPoolMap)
        {
            p.Value.Destroy(true);
        }
        recycledObjPoolMap.Clear();
    }

    /// <summary>
    /// Built on first use and kept across scene loads in play mode. It also hosts the coroutines;
    /// if it is destroyed, the next call rebuilds it and starts another DestroyTimer.
    /// </summary>
    static GameObject GetRecycleObjParent()
    {
        if (recycledObjParent == null)
        {
            recycledObjParent = new GameObject("recycled_obj_parent");
            if (Application.isPlaying)
            {
                recycledObjParent.hideFlags = HideFlags.HideAndDontSave;
                GameObject.DontDestroyOnLoad(recycledObjParent);
            }
            else recycledObjParent.hideFlags = HideFlags.HideAndDontSave | HideFlags.HideInHierarchy;
            coroutineHelper = recycledObjParent.AddComponent<CoroutineHelper>();
            coroutineHelper.StartCoroutine(DestroyTimer());
        }
        return recycledObjParent;
    }

    static ObjectPool()
    {
        newObjParent = new GameObject("new_obj_parent");
        if (Application.isPlaying)
        {
            newObjParent.hideFlags = HideFlags.HideAndDontSave;
            GameObject.DontDestroyOnLoad(newObjParent);
        }
        else newObjParent.hideFlags = HideFlags.HideAndDontSave | HideFlags.HideInHierarchy;
    }

    /// <summary>
    /// Loops for good on scaled time. With unloadWay 1, it also waits for
    /// Resources.UnloadUnusedAssets before the next wait.
    /// </summary>
    static IEnumerator DestroyTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(destroyWaitTime);
            foreach (var p in recycledObjPoolMap)
            {
                p.Value.Destroy();
            }
            if (unloadWay == 1)
            {
                var op = Resources.UnloadUnusedAssets();
                while (!op.isDone)
                    yield return null;
            }
        }
    }

    /// <summary>
    /// Takes one idle instance and re-registers it as live. The out pool is set whenever the key is
    /// known, even with an empty queue, so LinkToPool reuses it; it is null only for an unseen key.
    /// </summary>
    private static Object PopFromPool(object key, out PoolInfo pool)
    {
        pool = null;
        if (recycledObjPoolMap.TryGetValue(key, out pool))
        {
            if (pool != null && pool.pool.Count > 0)
            {
                var obj = pool.pool.Dequeue();
                objToPoolMap[obj.GetInstanceID()] = pool;
                pool.AddVisibleNum();
                return obj;
            }
        }
        return null;
    }

    private static PoolInfo CreatePool(object key)
    {
        PoolInfo pool = null;
        if (!recycledObjPoolMap.TryGetValue(key, out pool))
        {
            pool = new PoolInfo();
            recycledObjPoolMap.Add(key, pool);
        }
        return pool;
    }

    public static Object Instantiate(Object prefab)
    {
        return Instantiate(prefab, null);
    }

    public static T Instantiate<T>(T prefab) where T : Object
    {
        return Instantiate(prefab, null) as T;
    }

    /// <summary>
    /// A pooled GameObject is reattached with its local transform kept and ends up active in either
    /// recycleSetPosition mode. Other pooled objects are returned as they are.
    /// </summary>
    public static Object Instantiate(Object prefab, Transform parent)
    {
        if (prefab == null) return null;
        int key = prefab.GetInstanceID();

        PoolInfo pool = null;
        Object obj = PopFromPool(key, out pool);
        if (obj != null)
        {
            if (obj is GameObject)
            {
                GameObject go = obj as GameObject;
                go.transform.SetParent(parent, false);
                if (recycleSetPosition == false)
                {
                    go.SetActive(true);
                }
                else if (go.activeSelf == false)
                {
                    go.SetActive(true);
                }
            }
            return obj;
        }

        obj = Object.Instantiate(prefab, parent);
        LinkToPool(key, obj, pool);
        return obj;
    }

    /// <summary>
    /// Skips instances already mapped to a pool, creates the pool for an unseen key, and counts the
    /// instance as visible.
    /// </summary>
    private static void LinkToPool(object key, Object obj, PoolInfo pool)
    {
        PoolInfo actualPreloadInfo = null;
        if (objToPoolMap.TryGetValue(obj.GetInstanceID(), out actualPreloadInfo))
        {
            if (actualPreloadInfo != null)
            {
                return;
            }
        }
        if (pool == null)
        {
            pool = CreatePool(key);
        }
        objToPoolMap[obj.GetInstanceID()] = pool;
        pool.AddVisibleNum();
    }

    public static void Recycle(Object obj,zidan zidan)
    {
        Recycle(obj, 0, zidan);
    }

    public static void Recycle(Object obj, float delay,zidan zidan = null)
    {
        if (obj == null)
        {
            return;
        }
        GetRecycleObjParent();
        // The parent is ensured first so the coroutine host exists; a delay of zero or less
        // recycles synchronously.
        if (delay > 0 && coroutineHelper != null)
        {
            coroutineHelper.StartCoroutine(DelayRecycle(obj, delay, zidan));
        }
        else
            RealRecycle(obj, zidan);
    }

    static IEnumerator DelayRecycle(Object obj, float delay, zidan zidan)
    {
        yield return new WaitForSeconds(delay);
        RealRecycle(obj, zidan);
    }

    /// <summary>
    /// Refuses when recycling is disabled, the recycle parent is missing, or the object is already
    /// destroyed.
    /// </summary>
    static bool canRecycle(Object obj)
    {
        if (disableRecycle) return false;
        GameObject poolRoot = GetRecycleObjParent();
        if (poolRoot == null || poolRoot.transform == null) return false;
        if (obj == null) return false;
        else if (obj is GameObject && (obj as GameObject).transform == null) return false;
        return true;
    }

    /// <summary>
    /// Objects ObjectPool never handed out are left in place, apart from the zidan reset.
    /// </summary>
    static void RealRecycle(Object obj, zidan zidan)
    {
        if (obj == null)
        {
            return;
        }



        GameObject zidanObject=obj as GameObject;
        // obj is taken as the zidan's GameObject. Its transform tweens are killed without
        // completing and rotation and per-shot fields are reset. IDs 0, 1, 5, 6, 9, 11, 41 and 42
        // get their starting speed, damage or yundongState back, and the object is deactivated.
        if (zidan != null)
        {
            DOTween.Kill(zidanObject.transform, false);
            zidanObject.transform.rotation = Quaternion.identity;
            zidan.toushouMathFinished=false;
                            zidan.isPeng=false;
                            zidan.liveTime=1.001f;
                            zidan.deathTime=0;
                            zidan.isXiaopen=false;
                            zidan.randomX=false;
                            zidan.changeLine=false;
                            zidan.isHanshu=false;
                            zidan.isHanshu2=false;
                            zidan.waveTime=0;
                            zidan.jizhongcishu=0;
                            zidan.lockEuler=false;
            if(zidan.ID==1)
            {
                zidan.speed=-11.7888f;
            }
            if(zidan.ID==0)
            {
                zidan.yundongState=0;
                zidan.speed=6.666f;
                zidan.damage=20;
            }
            if(zidan.ID==9)
            {
                zidan.damage=20;
            }
            if(zidan.ID==11)
            {
                zidan.yundongState=0;
            }
            if(zidan.ID==5 || zidan.ID==41 || zidan.ID==42 || zidan.ID==6)
            {
                zidan.yundongState=3;
            }
            zidanObject.SetActive(false);
        }


        PoolInfo pool = null;
        // The mapping goes first, so recycling the same instance twice does nothing the second
        // time.
        if (objToPoolMap.TryGetValue(obj.GetInstanceID(), out pool))
        {
            if (pool != null)
            {
                objToPoolMap.Remove(obj.GetInstanceID());
                // If Reset dropped the pool or pooling is refused, a GameObject is destroyed
                // instead; the visible count drops either way.
                if (canRecycle(obj) && recycledObjPoolMap.ContainsValue(pool))
                {
                    if (obj is GameObject)
                    {
                        GameObject go = obj as GameObject;
                        GameObject parent = GetRecycleObjParent();
                        if (recycleSetPosition)
                        {
                            // An inactive former parent is switched on only for the reparent and
                            // move, then switched off again.
                            GameObject inactiveParent = null;
                            if (go.transform.parent != null)
                            {
                                if (go.transform.parent.gameObject.activeSelf == false)
                                {
                                    inactiveParent = go.transform.parent.gameObject;
                                    go.transform.parent.gameObject.SetActive(true);
                                }
                            }
                            go.transform.SetParent(parent.transform, false);
                            go.transform.position = recycledPosition;
                            if (inactiveParent != null)
                            {
                                inactiveParent.SetActive(false);
                            }
                        }
                        else
                        {
                            go.SetActive(false);
                            go.transform.SetParent(parent.transform, false);
                        }
                    }

                    pool.pool.Enqueue(obj);
                }
                else
                {
                    if (obj is GameObject)
                    {
                        Object.Destroy(obj); //Destroy
                    }
                }
                pool.SubVisibleNum();
            }
        }
    }
}
