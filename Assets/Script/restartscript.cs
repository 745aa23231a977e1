/*
 * Loads the scene named "game" as soon as this component's object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class restart : MonoBehaviour
{
    public virtual void Start ()
    {
        Application.LoadLevel("game");
    }

    public virtual void Update ()
    {
    }

    public virtual void Main ()
    {
    }
}
