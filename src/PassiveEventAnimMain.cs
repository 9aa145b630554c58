/*
 * On awake, loads the passive event animation prefab and instantiates it. If the instance is a
 * GameObject, it is parented under this object and its "(Clone)" name suffix is removed; otherwise
 * nothing is attached.
 */
using System;
using UnityEngine;

public class PassiveEventAnimMain : SingletonBase<PassiveEventAnimMain>
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    protected override void OnSingletonAwake()
    {
        UnityEngine.Object loadObject = ResourceLoader.Load("Assets/Resources/Prefabs/Event/Passive/anim.prefab");
        GameObject newObject = UnityEngine.Object.Instantiate(loadObject) as GameObject;
        if (newObject != null)
        {
            newObject.name = newObject.name.Replace("(Clone)", string.Empty);
            newObject.transform.parent = transform;
        }
    }

    protected override void OnSingletonDestroy()
    {
    }
}
