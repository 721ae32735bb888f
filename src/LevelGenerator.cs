/*
 * Hides every counter on reset; generating shows each counter again and closes its gates by
 * activating them.
 */
using System;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public ScoreCounter[] counters;

    public void ResetLevel()
    {
        Array.ForEach(counters, counter => counter.gameObject.SetActive(false));
    }

    public void GenerateLevel()
    {
        foreach (ScoreCounter counter in counters)
        {
            counter.gameObject.SetActive(true);
            Array.ForEach(counter.gates, gate => gate.SetActive(true));
        }
    }
}
