/*
 * getCoin adds reward to game.coin, and remove deactivates this object.
 */
using UnityEngine;

public class ef_getCoin : MonoBehaviour
{
    public int reward;
    public AudioSource ac;
    
    public void getCoin()
    {
        game.coin += reward;
    }

    public void remove()
    {
        gameObject.SetActive(false);
    }
}
