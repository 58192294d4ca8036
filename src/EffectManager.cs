/*
 * Spawns particle effect prefabs either attached to a target or free in the world and schedules
 * the copies for destruction. It also lets callers check whether an effect with a given prefab
 * name sits under a target. The static fields hold only the most recently spawned copy and its
 * ParticleSystem, and every spawn overwrites them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class EffectManager
{    
    private static ParticleSystem currentEffect;
    private static GameObject currentEffectGO = null;

    public static float PlayEffect(GameObject effectPrefab, GameObject target, float time = 0f, bool loop = false)
    {
        currentEffectGO = GameObject.Instantiate(effectPrefab) as GameObject;
        // The copy takes the prefab's name without the (Clone) suffix, which is the name
        // IsEffectPlaying matches on.
        currentEffectGO.name = effectPrefab.name;
        currentEffectGO.transform.parent = target.transform;
        // The prefab's own world position serves as the local offset from the target.
        currentEffectGO.transform.localPosition = effectPrefab.transform.position;
        currentEffectGO.transform.localRotation = effectPrefab.transform.localRotation;

        return SetAndPlay(currentEffectGO, time, loop);
    }

    public static float PlayUnparentedEffect(GameObject effectPrefab, GameObject target)
    {
        currentEffectGO = GameObject.Instantiate(effectPrefab, target.transform.position, target.transform.rotation) as GameObject;
        // Here too the prefab's position acts as an offset, added to the spawn point.
        currentEffectGO.transform.position += effectPrefab.transform.position;
        currentEffectGO.name = effectPrefab.name;
        return SetAndPlay(currentEffectGO);        
    }

    public static float PlayUnparentedEffect(GameObject effectPrefab, Vector3 pos)
    {
        currentEffectGO = GameObject.Instantiate(effectPrefab, pos, effectPrefab.transform.rotation) as GameObject;
        currentEffectGO.transform.position += effectPrefab.transform.position;
        currentEffectGO.name = effectPrefab.name;
        return SetAndPlay(currentEffectGO);
    }


    /// <summary>
    /// Returns the particle duration, or 0 with nothing scheduled when the copy has no
    /// ParticleSystem. A non-looping copy is destroyed after time when it is nonzero and after the
    /// duration otherwise, while a looping copy is left alive.
    /// </summary>
    private static float SetAndPlay(GameObject currentEffectGO, float time = 0f, bool loop = false)
    {
        currentEffect = currentEffectGO.GetComponent<ParticleSystem>();

        if (currentEffect != null)
        {
            if (!loop)
            {
                if (time != 0)
                {
                    GameObject.Destroy(currentEffectGO, time);
                }
                else
                {
                    GameObject.Destroy(currentEffectGO, currentEffect.duration);
                }
            }
            return currentEffect.duration;
        }
        else
        {
            return 0f;
        }
    }

    /// <summary>
    /// Schedules both the copy and the given parent for destruction after the particle duration.
    /// </summary>
    private static float SetAndPlay(GameObject currentEffectGO, GameObject parentGO)
    {
        currentEffect = currentEffectGO.GetComponent<ParticleSystem>();

        if (currentEffect != null)
        {
            GameObject.Destroy(currentEffectGO, currentEffect.duration);
            GameObject.Destroy(parentGO, currentEffect.duration);
            return currentEffect.duration;
        }
        else
        {
            return 0f;
        }
    }

    public static bool IsEffectPlaying(GameObject prefab, GameObject target)
    {
        // Walks the target and all its descendants depth-first and returns true at the first
        // object whose name equals the prefab's.
        Stack<Transform> stack = new Stack<Transform>();
        stack.Push(target.transform);

        while (stack.Count != 0)
        {
            Transform current = stack.Pop();
            if (prefab.name == current.gameObject.name) return true;
            foreach (Transform childTransform in current)
            {
                stack.Push(childTransform);
            }
        }

        return false;
    }


}
