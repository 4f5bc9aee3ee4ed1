/*
 * Runs a coroutine from code that is not a MonoBehaviour by creating a temporary host object that
 * removes itself afterward.
 */
using System.Collections;
using UnityEngine;

public class Coroutiner
{
    public static CoroutinerInstance StartCoroutine(IEnumerator iterationResult)
    {
        var gameObject = new GameObject("Coroutiner");
        var coroutiner = gameObject.AddComponent(typeof(CoroutinerInstance)) as CoroutinerInstance;
        coroutiner.ProcessWork(iterationResult);

        return coroutiner;
    }
}
