/*
 * Reaching the counter records it as GameManager's last counter and adds one to the score;
 * OpenGates deactivates its gates.
 */
using System;
using UnityEngine;

public class ScoreCounter : MonoBehaviour
{
    public GameObject[] gates;

    private void OnTriggerEnter(Collider other)
    {
        GameManager.instance.lastCounter = this;
        GameManager.instance.Score++;
    }

    public void OpenGates()
    {
        Array.ForEach(gates, gate => gate.SetActive(false));
    }
}
